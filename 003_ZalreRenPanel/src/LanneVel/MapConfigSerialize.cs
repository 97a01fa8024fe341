/*
 * Defines the serializable data model for per-map configuration, stored in a ScriptableObject
 * asset with one MapConfigInfo per map. Each map entry nests lists of placed things: next-map
 * points, key locations, monsters, NPCs, normal objects, material areas and area settings. Many of
 * these carry a ShowCondition and UnShowCondition pair of MapLimitInfo, which is built from time
 * windows and quest-name lists. The types contain no behaviour, and Unity's serializer reads and
 * writes their public fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace LanneVel
{
    /// <summary>
    /// Asset holding one MapConfigInfo per map, created from the LanneVel/Serialize menu.
    /// </summary>
    [CreateAssetMenu(fileName = "MapExcelData", menuName = "LanneVel/Serialize/MapExcelConfigSerialize")]
    public class MapExcelConfigSerialize : ScriptableObject
    {
        /// <summary>
        /// The asset holds one entry per map, and the list starts empty rather than null, so code
        /// can add to it straight after the asset is created.
        /// </summary>
        [SerializeField] public List<MapConfigInfo> Data = new List<MapConfigInfo>();
    }

    [Serializable]
    public class MapConfigInfo
    {
        public string Name;
        public int MapID;
        public string MapKey;
        public int Height;
        public int Width;
        public string FogOpenFunc;
        public string CollectPlace;
        /// <summary>
        /// None of MapConfigInfo's lists has an initializer, so they stay null on an instance made
        /// with new in code until something assigns them.
        /// </summary>
        public List<CityAreaInfo> CityArea;

        public List<MapNextMapPointLocation> MapNextMapPointLocations;
        public List<MapKeyLocation> MapKeyLocations;
        public List<MapMonsterInfo> MapMonterLocation;
        public List<MapAreaInfo> MapArea;
        public List<MapNpcLocation> MapNpcLocation;
        public List<MapNormalLocation> MapNormalLocation;

        public List<MapMaterialLocation> MaterialLocations;
    }

    [Serializable]
    public class CityAreaInfo
    {
        public string City;
    }

    [Serializable]
    public class MapNextMapPointLocation
    {
        public string Map;
        public string Key;
        /// <summary>
        /// The show and hide conditions are stored side by side, and nothing in these types
        /// evaluates them or decides which one wins.
        /// </summary>
        public MapLimitInfo ShowCondition;
        public MapLimitInfo UnShowCondition;
    }

    [Serializable]
    public class MapKeyLocation
    {
        public string Key;
    }

    [Serializable]
    public class MapMonsterInfo
    {
        public string Monster;
        public MapLimitInfo ShowCondition;
        public MapLimitInfo UnShowCondition;
        public string Light;
    }

    [Serializable]
    public class MapNpcLocation
    {
        public string Npc;
        public MapLimitInfo ShowCondition;
        public MapLimitInfo UnShowCondition;
        public string Light;
    }

    [Serializable]
    public class MapNormalLocation
    {
        /// <summary>
        /// The fields here are the same as those in MapNormalInfo, and KeyState holds further
        /// MapNormalInfo entries that each add a KeyValue pair.
        /// </summary>
        public bool IsObstable;
        public bool IsUnClick;
        public string Icon;
        public List<MapNormalEventInfo> Event;
        public string Action;
        public int AnimResCount;
        public List<MapNormalInfo> KeyState;
        public string Light;
        public List<MapNpcLocation> NpcList;
    }

    [Serializable]
    public class MapMaterialLocation
    {
        /// <summary>
        /// The material area is a list of strings and PointCount is a plain int, and neither is
        /// checked against the other.
        /// </summary>
        public List<string> MaterialArea;

        public int PointCount;
    }

    [Serializable]
    public class MapNormalEventInfo
    {
        public string Name;
        public string Dialog;
        public MapLimitInfo ShowCondition;
        public MapLimitInfo UnShowCondition;
    }

    [Serializable]
    public class MapNormalInfo
    {
        public bool IsObstable;
        public bool IsUnClick;
        public string Icon;
        public List<MapNormalEventInfo> Event;
        public string Action;
        public int AnimResCount;
        public KeyValue KeyValue;
        public string Light;
    }

    [Serializable]
    public class KeyValue
    {
        public string Key;
        public int Value;
    }

    /// <summary>
    /// A time window is a start and an end ApTimeInfo plus the IsLoop flag, all stored as given.
    /// </summary>
    [Serializable]
    public class DuringApTime
    {
        public ApTimeInfo Start;
        public ApTimeInfo End;
        public bool IsLoop;
    }

    [Serializable]
    public class ApTimeInfo
    {
        /// <summary>
        /// Each date and time part is a separate int with no range check, so for example Month 13
        /// or Sec 75 would be kept as written.
        /// </summary>
        public int Sec;
        public int Min;
        public int Hour;
        public int Day;
        public int Month;
        public int Year;
    }

    [Serializable]
    public class MapLimitInfo
    {
        /// <summary>
        /// The three lists of a limit are kept separately, and each may be null or empty, as
        /// nothing here fills them.
        /// </summary>
        public List<DuringApTime> Time;
        public List<string> FinishQuest;
        public List<string> InQuest;
    }

    [Serializable]
    public class MapAreaInfo
    {
        /// <summary>
        /// Light settings for an area are stored as strings next to the area Type, and
        /// HasChangeLight is a separate flag.
        /// </summary>
        public MapAreaType Type;
        public bool HasChangeLight;
        public string SunLight;
        public string MoonLight;
        public bool IsPlayerLightMorningShow;
        public string PlayerLight;
    }
}
