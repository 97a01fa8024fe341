/*
 * Assembles a MapConfigInfo from scene configuration components, with one setter or adder per part
 * of the map. Set methods overwrite a value or rebuild a whole list. Add methods create their list
 * on first use and append one entry per call, so adding the same config twice gives two entries.
 * Each entry copies the config component's fields at call time, and Info returns the instance
 * being built.
 */
using System.Collections.Generic;
using Melvitor;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.MapModels;
using IxmeNo;

/// <summary>
/// 地图组装类
/// </summary>
public class MapConfigObj
{
    /// <summary>
    /// Created together with this object, so Info is never null, but its lists stay null until the
    /// matching method is called.
    /// </summary>
    MapConfigInfo info = new MapConfigInfo();
    public MapConfigInfo Info => info;

    /// <summary>
    /// 设置地图名字
    /// </summary>
    /// <param name="mapName"></param>
    public void SetName(string mapName)
    {
        info.Name = mapName;
    }

    /// <summary>
    /// 设置地图区域
    /// </summary>
    /// <param name="areaTypes"></param>
    public void SetArea(List<LanneVel.MapAreaInfo> areaTypes)
    {
        // Replaces any earlier area list instead of appending to it.
        info.MapArea = new List<ZalreRen.Models.MapModels.MapAreaInfo>();
        for (int i = 0; i < areaTypes.Count; i++)
        {
            LanneVel.MapAreaInfo lineInfo = areaTypes[i];
            // The area type is converted by numeric value, so both enums must use the same
            // numbers. Enum.ToObject does not check the value, so a number without a matching
            // member is kept as is.
            ZalreRen.Models.MapModels.MapAreaInfo newLine = new ZalreRen.Models.MapModels.MapAreaInfo()
            {
                Type = (ZalreRen.Models.MapModels.MapAreaType)System.Enum.ToObject(typeof(ZalreRen.Models.MapModels.MapAreaType), (int)lineInfo.Type),
                HasChangeLight = lineInfo.HasChangeLight,
                SunLight = lineInfo.SunLight,
                MoonLight = lineInfo.MoonLight,
                IsPlayerLightMorningShow = lineInfo.IsPlayerLightMorningShow,
                PlayerLight = lineInfo.PlayerLight
            };
            info.MapArea.Add(newLine);
        }

    }

    /// <summary>
    /// 设置地图所属城区
    /// </summary>
    /// <param name="cityIDs"></param>
    public void SetCity(List<string> cityIDs)
    {
        // Replaces any earlier city entries; each ID becomes one CityAreaInfo holding just that
        // ID.
        info.CityArea = new List<ZalreRen.Models.MapModels.CityAreaInfo>();
        for (int i = 0; i < cityIDs.Count; i++)
        {
            ZalreRen.Models.MapModels.CityAreaInfo cityArea = new ZalreRen.Models.MapModels.CityAreaInfo()
            {
                City = cityIDs[i],
            };
            info.CityArea.Add(cityArea);
        }
    }

    /// <summary>
    /// 设置地图场景生成配置名字
    /// </summary>
    /// <param name="sceneName"></param>
    public void SetScene(string sceneName)
    {
        info.SceneName = sceneName;
    }

    /// <summary>
    /// 设置地图采集点Icon
    /// </summary>
    /// <param name="IconPath"></param>
    public void SetCollectPlace(string IconPath)
    {
        info.CollectPlace = IconPath;
    }

    /// <summary>
    /// 设置地图宽和高
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public void SetSize(int width, int height)
    {
        // Width and height are stored as given, without any check.
        info.Width = width;
        info.Height = height;
    }

    /// <summary>
    /// 添加采集点位置信息
    /// </summary>
    /// <param name="config"></param>
    public void AddMaterialLocation(CollectPosGroupConfig config)
    {
        // Lazy creation keeps earlier locations when several groups are added.
        if (info.MaterialLocations == null)
        {
            info.MaterialLocations = new List<MapMaterialLocation>();
        }
        // PointCount counts the direct children, the same children CollectPosGroupConfig.init
        // reads. The area list is assigned by reference, so later changes to config.area also
        // appear here.
        MapMaterialLocation collectLocation = new MapMaterialLocation()
        {
            MaterialArea = config.area,
            PointCount = config.transform.childCount,
        };
        info.MaterialLocations.Add(collectLocation);
    }

    /// <summary>
    /// 添加普通格子位置信息
    /// </summary>
    /// <param name="config"></param>
    public void AddMapNormalLocation(MapNormalPointConfig config)
    {
        if (info.MapNormalLocation == null)
        {
            info.MapNormalLocation = new List<MapNormalLocation>();
        }
        // Events, key state and the NPC list come from the config's getter methods at this moment,
        // so later changes to the config do not appear.
        MapNormalLocation Mapnormal = new MapNormalLocation()
        {
            IsObstable = config.IsObstable,
            IsUnClick = config.IsUnClick,
            Icon = config.Icon,
            Light = config.Light,
            Event = config.GetEvents(),
            Action = config.Action,
            AnimResCount = config.AnimCount,
            KeyState = config.GetState(),
            NpcList = config.GetNpcList()
        };
        info.MapNormalLocation.Add(Mapnormal);
    }


    /// <summary>
    /// 添加Npc位置信息
    /// </summary>
    /// <param name="config"></param>
    public void AddMapNpcLocation(MapNpclPointConfig config)
    {
        if (info.MapNpcLocation == null)
        {
            info.MapNpcLocation = new List<MapNpcLocation>();
        }

        // Both conditions are converted from their config form, so ShowCondition and
        // UnShowCondition must be set on the config component.
        MapNpcLocation Npc = new MapNpcLocation()
        {
            Npc = config.Npc,
            Light = config.Light,
            ShowCondition = config.ShowCondition.GetMapLimitInfo(),
            UnShowCondition = config.UnShowCondition.GetMapLimitInfo(),
        };
        info.MapNpcLocation.Add(Npc);
    }

    /// <summary>
    /// 添加对应地图怪物出现位置
    /// </summary>
    /// <param name="config"></param>
    public void AddMonsterLocation(MapMonsterConfig config)
    {
        if (info.MapMonterLocation == null)
        {
            info.MapMonterLocation = new List<MapMonsterInfo>();
        }
        // Monsters use the same pair of show and never-show conditions as NPCs.
        MapMonsterInfo monster = new MapMonsterInfo()
        {
            Monster = config.Monster,
            Light = config.Light,
            ShowCondition = config.ShowCondition.GetMapLimitInfo(),
            UnShowCondition = config.UnShowCondition.GetMapLimitInfo(),
        };
        info.MapMonterLocation.Add(monster);
    }

    /// <summary>
    /// 设置地图的传送口
    /// </summary>
    /// <param name="nextMapPointConfig"></param>
    public void AddMapNextPoint(NextMapPointConfig nextMapPointConfig)
    {
        if (info.MapNextMapPointLocations == null)
        {
            info.MapNextMapPointLocations = new List<MapNextMapPointLocation>();
        }
        // Records only the target map and key of the portal config.
        MapNextMapPointLocation NextMap = new MapNextMapPointLocation()
        {
            Map = nextMapPointConfig.Map,
            Key = nextMapPointConfig.Key,
        };
        info.MapNextMapPointLocations.Add(NextMap);
    }

    /// <summary>
    /// 设置地图战斗钥匙的显示位置
    /// </summary>
    /// <param name="posInfo"></param>
    public void AddMapKeyPoint(IxmeNo.MapKeyPosInfo posInfo)
    {
        if (info.MapKeyLocations == null)
            info.MapKeyLocations = new List<MapKeyLocation>();

        // Only the key is copied from the position info.
        MapKeyLocation mapKey = new MapKeyLocation()
        {
            Key = posInfo.Key,
        };
        info.MapKeyLocations.Add(mapKey);
    }
}
