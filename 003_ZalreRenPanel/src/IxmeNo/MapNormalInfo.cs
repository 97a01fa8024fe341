/*
 * Block data for a normal map block, exposing its extra info as MapBlockNormalExInfo.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MapNormalInfo : MonoMapBlockInfo
    {
        public MapBlockNormalExInfo ExInfo
        {
            get { return _ExInfo as MapBlockNormalExInfo; }
        }
    }
}
