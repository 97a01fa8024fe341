/*
 * Each Instance read searches the scene for a T, adding one to a new GameObject when none exists.
 */
using UnityEngine;

public class UIPanel<T> : MonoBehaviour where T : Component
{
    static T target;
 
    public static T Instance
    {
        get
        {
            target = FindObjectOfType(typeof(T)) as T;
            if (target == null)
            {
                target = new GameObject().AddComponent<T>();
            }
            return target;
        }
    }
}
