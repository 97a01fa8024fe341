/*
 * Keeps the objects that stand for demonized map blocks in step with the current map data.
 * UpdateItems first passes each demonized entry's extra info to UpdateMapBlock. It then deletes
 * any collect or monster control whose location type and index no longer appear in the data.
 * UpdateMapBlock picks the prefab by the kind of the after-state info and reuses an existing
 * control for that location when one exists. Otherwise it creates a new control at the world
 * position of the block it replaced. GetMapContrl is the lookup that decides reuse versus
 * creation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using Melvitor.UnityRex;

using IxmeNo;

public class DemonizationPosManager : RexBehaviour
{
    public GameObject CollectObj;
    public GameObject MonsterObj;
    [HideInInspector]
    public List<CollectContrl> collectContrls = new List<CollectContrl>();
    [HideInInspector]
    public List<MonsterMapBlockContrl> monsterContrls = new List<MonsterMapBlockContrl>();
    
    public void UpdateItems()
    {
        var demonItems = Get<DataManager>().dataCache.CurrentMapData.DemonizationMapBlocks;
        //更新
        for(int i = 0; i < demonItems.Count; i++)
        {
            // If the cast fails it yields null, and UpdateMapBlock then does nothing for that
            // entry.
            UpdateMapBlock(demonItems[i].ExInfo as MapBlockDemExInfo);
        }
        //移除原本地图有而现在已经消失的
        for (int i = collectContrls.Count - 1; i >= 0; i--)
        {
            var targetInfo = collectContrls[i];
            if (demonItems.Find(o => o.LocationType == targetInfo.BlockInfo.LocationType 
                && o.LocationIndex == targetInfo.BlockInfo.LocationIndex) == null)
            {
                // The control is taken out of the list and its game object is destroyed.
                Destroy(targetInfo.gameObject);
                collectContrls.RemoveAt(i);
            }
        }
        for (int i = monsterContrls.Count - 1; i >= 0; i--)
        {
            var targetInfo = monsterContrls[i];
            if (demonItems.Find(o => o.LocationType == targetInfo.BlockInfo.LocationType
                && o.LocationIndex == targetInfo.BlockInfo.LocationIndex) == null)
            {
                Destroy(targetInfo.gameObject);
                monsterContrls.RemoveAt(i);
            }
        }
    }

    public void UpdateMapBlock(MapBlockDemExInfo mapBlockExInfo)
    {
        var beforeMapBlockInfo = mapBlockExInfo?.BeforeMapBlockInfo;
        var mapBlockInfo = mapBlockExInfo?.AfterMapBlockInfo;
        // A null extra info or after-state leaves the scene unchanged.
        if(mapBlockInfo != null)
        {
            if (mapBlockInfo.ExInfo is MapBlockMonsterExInfo)
            {
                // The lookup uses the after-state location, so a block already demonized is
                // updated in place instead of getting a second object.
                MonsterMapBlockContrl mapBlockContrl = GetMapContrl(mapBlockInfo.LocationType, mapBlockInfo.LocationIndex) as MonsterMapBlockContrl;
                if (mapBlockContrl != null)
                {
                    mapBlockContrl.SetMapBlock(mapBlockInfo);
                    return;
                }
                GameObject obj = Instantiate(MonsterObj, this.transform, false);
                // The new object takes the world position of the before-state block. A collect
                // block is fetched through the map manager, and a monster block is matched by
                // LocationIndex in the monster position manager. Any other location type leaves
                // the position that Instantiate gave it.
                switch (beforeMapBlockInfo.LocationType)
                {
                    case MapLocationType.Material:
                        var MapBlockWalk = Get<DataManager>().Map.currMapManager.GetMapBlock<CollectContrl, CollectInfo>(beforeMapBlockInfo.LocationType, beforeMapBlockInfo.LocationIndex);
                        if(MapBlockWalk == null)
                        {
                            // The freshly instantiated object is destroyed before returning.
                            Destroy(obj);
                            return;
                        }
                        obj.transform.position = MapBlockWalk.transform.position;
                        break;
                    case MapLocationType.Monster:
                        var MonsterBlockWalk = Get<DataManager>().Map.currMapManager.monsterPosManager.MapBlocks.Where(o => o.LocationIndex == beforeMapBlockInfo.LocationIndex).FirstOrDefault();
                        if(MonsterBlockWalk == null)
                        {
                            Destroy(obj);
                            return;
                        }
                        obj.transform.position = MonsterBlockWalk.transform.position;
                        break;
                }
                var monsterContrl = obj.GetComponent<MonsterMapBlockContrl>();
                monsterContrl.SetMapBlock(mapBlockInfo);
                monsterContrls.Add(monsterContrl);
                LogHelperClient.Log("魔化:" + monsterContrl.mapPos);
            }
            else if (mapBlockInfo.ExInfo is MapBlockMaterialExInfo)
            {
                // Same flow as the monster branch, but with the collect prefab and the collect
                // list.
                CollectContrl mapBlockContrl = GetMapContrl(mapBlockInfo.LocationType, mapBlockInfo.LocationIndex) as CollectContrl;
                if (mapBlockContrl != null)
                {
                    mapBlockContrl.SetMapBlock(mapBlockInfo);
                    return;
                }
                GameObject obj = Instantiate(CollectObj, this.transform, false);
                switch (beforeMapBlockInfo.LocationType)
                {
                    case MapLocationType.Material:
                        var MapBlockWalk = Get<DataManager>().Map.currMapManager.GetMapBlock<CollectContrl, CollectInfo>(beforeMapBlockInfo.LocationType, beforeMapBlockInfo.LocationIndex);
                        if (MapBlockWalk == null)
                        {
                            Destroy(obj);
                            return;
                        }
                        obj.transform.position = MapBlockWalk.transform.position;
                        break;
                    case MapLocationType.Monster:
                        var MonsterBlockWalk = Get<DataManager>().Map.currMapManager.monsterPosManager.MapBlocks.Where(o => o.LocationIndex == beforeMapBlockInfo.LocationIndex).FirstOrDefault();
                        if (MonsterBlockWalk == null)
                        {
                            Destroy(obj);
                            return;
                        }
                        obj.transform.position = MonsterBlockWalk.transform.position;
                        break;
                }
                var collectContrl = obj.GetComponent<CollectContrl>();
                collectContrl.SetMapBlock(mapBlockInfo);
                collectContrls.Add(collectContrl);
                LogHelperClient.Log("魔化:" + collectContrl.mapPos);
            }
        }
    }

    /// <summary>
    /// 获得物体
    /// </summary>
    public BaseMapContrl GetMapContrl(MapLocationType type, int index)
    {
        // Both lists are searched. A collect match is returned ahead of a monster match, and null
        // means neither list holds that location.
        var collect = collectContrls.Find(o => o.BlockInfo.LocationType == type && o.BlockInfo.LocationIndex == index);
        var monster = monsterContrls.Find(o => o.BlockInfo.LocationType == type && o.BlockInfo.LocationIndex == index);
        if (collect != null) return collect;
        if (monster != null) return monster;
        return null;
    }
}
