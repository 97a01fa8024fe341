/*
 * Groups collect points under one set of areas. init stores the CollectContrl of each direct
 * child, and area names the areas the group belongs to.
 */
using System.Collections.Generic;
using UnityEngine;
using IxmeNo;

public class CollectPosGroupConfig : MonoBehaviour
{

    [Header("归属区域")]
    public List<string> area;
    [HideInInspector]
    public List<CollectContrl> collects;

    [HideInInspector] public string CurArea = "";

    public void init()
    {
        collects = new List<CollectContrl>();
        for (int i = 0; i < transform.childCount; i++)
        {
            collects.Add(transform.GetChild(i).GetComponent<CollectContrl>());
        }
    }

    public void RefreshCollect()
    {
        
    }


}
