/*
 * Inspector-set description of one map: its name, area lighting settings, city IDs and the
 * resource name of its collect-point icon, matching the inputs of MapConfigObj's setters.
 */
using System.Collections.Generic;
using Melvitor;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.MapModels;
using IxmeNo;

/// <summary>
/// 地图管理类
/// </summary>
public class MapBaseInfoConfig : MonoBehaviour
{
    [InspectorShow("地图名")] public string Name;
    public List<LanneVel.MapAreaInfo> Areas;
    [InspectorShow("城市区域")] public List<string> CityIDs;
    [InspectorShow("地图Icon")] public string CollectPlace; //采集点图标资源名
}
