/*
 * A Unity component that only carries one string Key, labelled in the inspector.
 */
using UnityEngine;

namespace MapPoint
{
    public class MapPointConfig : MonoBehaviour
    {
        [InspectorShow("大地图表索引")] public string Key;
    }
}
