/*
 * Indexes the map's collection points and finds the nearest usable one for a material. Init reads
 * a CollectPosGroupConfig from each child and records it under every area key it lists. It gathers
 * the group's collect controls into MapBlocks, then gives each control a Material location whose
 * index is its place in that list. The nearest-point search filters MapBlocks by material and
 * measures straight-line distance from the player's map position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;

using Melvitor.Helpers;

using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;

using IxmeNo;

public class CollectPointManager : MapBlockManageBase<CollectContrl, CollectInfo>
{
    private Dictionary<string, List<CollectPosGroupConfig>> collectPosDic;//材料到采集点的索引数组
    public override void Init()
    {
        //初始化数据表
        collectPosDic = new Dictionary<string, List<CollectPosGroupConfig>>();

        int count = transform.childCount;
        if (MapBlocks == null)
        {
            MapBlocks = new List<CollectContrl>();
        }
        else
        {
            MapBlocks.Clear();
        }
        for (int i = 0; i < count; i++)
        {
            var collect = transform.GetChild(i).GetComponent<CollectPosGroupConfig>();
            for(int j = 0;j < collect.area.Count; j++)
            {
                string areaKey = collect.area[j];
                if (!collectPosDic.ContainsKey(areaKey))
                {
                    collectPosDic.Add(areaKey, new List<CollectPosGroupConfig>());
                }
                collectPosDic[areaKey].Add(collect);

                collect.init();
                MapBlocks.AddRange(collect.collects);
            }
        }
        // LocationIndex is a control's position in MapBlocks after all groups are appended, so it
        // depends on child order under this transform.
        for (int i = 0; i < MapBlocks.Count; i++)
        {
            MapBlocks[i].SetMapBlockInit(new MapBlockInfo()
            {
                LocationType = MapLocationType.Material,
                LocationIndex = i,
            });
        }
    }
    /// <summary>
    /// 获取目标材料的最近采集点
    /// </summary>
    /// <param name="TargetMaterial"></param>
    /// <returns></returns>
    public Vector3Int GetTargetMaterialShortestPos(string TargetMaterial)
    {
        var dataManager = Get<DataManager>();

        var targetCollectPoints = MapBlocks.FindAll(o => o.BlockInfo.ExInfo != null
        && o.BlockInfo.ExInfo.GetAreaObject() != null
        && o.BlockInfo.ExInfo.GetAreaObject().Material.Equals(TargetMaterial));

        // Vector3Int.forward is the "nothing found" result here and at the end, so callers compare
        // against it rather than against null.
        if (targetCollectPoints.Count <= 0) return Vector3Int.forward;

        Vector3Int position = dataManager.Map.currMapManager.Player.GetComponent<PlayerContrl>().mapPos;
        // Every candidate is filtered by CanCollect and Area before it can become the best.
        CollectContrl resultPos = null;
        for (int i = 0; i < targetCollectPoints.Count; i++)
        {
            // A candidate must also have CanCollect above zero and a non-null Area, so a material
            // match alone is not enough.
            if (targetCollectPoints[i].BlockInfo.CanCollect > 0 
                && targetCollectPoints[i].BlockInfo.ExInfo != null 
                && targetCollectPoints[i].BlockInfo.ExInfo.Area != null)
            {
                float d1 = resultPos == null ? float.MaxValue : Vector3Int.Distance(resultPos.mapPos, position);
                float d2 = Vector3Int.Distance(targetCollectPoints[i].mapPos, position);
                // The comparison is strict, so on equal distances the earlier candidate in
                // MapBlocks is kept. Distance is Euclidean over cells: (3,4,0) is 5 from the
                // origin.
                if (d2 < d1)
                {
                    resultPos = targetCollectPoints[i];
                }
            }
        }
        return resultPos == null ? Vector3Int.forward : resultPos.mapPos;
    }
}
