/*
 * Holds Unity-serialized map point settings and converts them both ways between editor data and
 * two model families, LanneVel types and the ZalreRen runtime models. Constructors that take a
 * LanneVel object copy it into fresh config objects and lists. The paired Get methods build new
 * model objects on every call, with no caching. Conversion nests from point to key states, events
 * and NPC entries, then to MapLimitInfoConfig conditions, time ranges and single time values. At
 * every level, a null list or condition on the path makes the call throw.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The point-level IsObstable, IsUnClick, Icon, Light, Action and AnimCount are never read by this
/// class's own methods. Only Events, KeyState and NpcList go through the converters below.
/// </summary>
public class MapNormalPointConfig : MonoBehaviour
{
    [InspectorShow("是否阻碍")]
    public bool IsObstable;
    [InspectorShow("是否不激活")]
    public bool IsUnClick;
    [InspectorShow("图标")]
    public string Icon;
    [InspectorShow("灯光ID")]
    public string Light;
    [InspectorShow("动画资源前缀")]
    public string Action;
    [InspectorShow("动画资源数")]
    public int AnimCount;
    /// <summary>
    /// Button events for the point itself, converted by GetEvents and GetLanneVelEvents. Each key
    /// state carries its own separate list.
    /// </summary>
    public List<MapNormalEventInfoAttr> Events;
    /// <summary>
    /// Alternate states of the point, each with its own display fields, events and Key/Value pair.
    /// They are converted entry by entry in list order.
    /// </summary>
    public List<MapNormalKeyStateInfoAttr> KeyState;
    public List<MapNpcLocationInfo> NpcList;
    /// <summary>
    /// Converts the point's own events to the LanneVel format, one entry per event in list order.
    /// Throws if Events is null or an entry lacks either condition.
    /// </summary>
    public List<LanneVel.MapNormalEventInfo> GetLanneVelEvents()
    {
        // A new list is built on each call, so adding to or removing from the result never changes
        // Events.
        List<LanneVel.MapNormalEventInfo> lanneVelEvents = new List<LanneVel.MapNormalEventInfo>();
        foreach(MapNormalEventInfoAttr item in Events)
        {
            lanneVelEvents.Add(new LanneVel.MapNormalEventInfo()
            {
                Name = item.Name,
                Dialog = item.Dialog,
                ShowCondition = item.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetLanneVelMapLimitInfo()
            });
        }
        return lanneVelEvents;
    }
    /// <summary>
    /// Same conversion as GetLanneVelEvents but to the runtime model types; both must keep the same
    /// fields in step.
    /// </summary>
    public List<ZalreRen.Models.MapModels.MapNormalEventInfo> GetEvents()
    {
        // The local is named lanneVelEvents but holds ZalreRen runtime model objects.
        List<ZalreRen.Models.MapModels.MapNormalEventInfo> lanneVelEvents = new List<ZalreRen.Models.MapModels.MapNormalEventInfo>();
        foreach (MapNormalEventInfoAttr item in Events)
        {
            lanneVelEvents.Add(new ZalreRen.Models.MapModels.MapNormalEventInfo()
            {
                Name = item.Name,
                Dialog = item.Dialog,
                ShowCondition = item.ShowCondition.GetMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetMapLimitInfo()
            });
        }
        return lanneVelEvents;
    }

    /// <summary>
    /// Each state carries its own event list, converted through the state's GetLanneVelEvents, not the
    /// point-level Events.
    /// </summary>
    public List<LanneVel.MapNormalInfo> GetLanneVelState()
    {
        List<LanneVel.MapNormalInfo> xyMapstates = new List<LanneVel.MapNormalInfo>(); 
        foreach (MapNormalKeyStateInfoAttr item in KeyState)
        {
            xyMapstates.Add(new LanneVel.MapNormalInfo ()
            {
                IsObstable = item.IsObstable,
                IsUnClick = item.IsUnClick,
                Icon = item.Icon,
                Light = item.Light,
                Event = item.GetLanneVelEvents(),
                Action = item.Action,
                AnimResCount = item.AnimCount,
                KeyValue = new LanneVel.KeyValue()
                {
                    Key = item.Key,
                    Value = item.Value
                }
            });
        }
        return xyMapstates;
    }

    /// <summary>
    /// Runtime-model twin of GetLanneVelState; a field added to one should be added to the other.
    /// </summary>
    public List<ZalreRen.Models.MapModels.MapNormalInfo> GetState()
    {
        List<ZalreRen.Models.MapModels.MapNormalInfo> mapstates = new List<ZalreRen.Models.MapModels.MapNormalInfo>();
        foreach (MapNormalKeyStateInfoAttr item in KeyState)
        {
            mapstates.Add(new ZalreRen.Models.MapModels.MapNormalInfo()
            {
                IsObstable = item.IsObstable,
                IsUnClick = item.IsUnClick,
                Icon = item.Icon,
                Light = item.Light,
                Event = item.GetEvents(),
                Action = item.Action,
                AnimResCount = item.AnimCount,
                KeyValue = new ZalreRen.Models.CoreModels.KeyValue()
                {
                    Key = item.Key,
                    Value = item.Value
                }
            });
        }
        return mapstates;
    }

    /// <summary>
    /// One LanneVel entry per character, with both conditions converted; throws if NpcList is null.
    /// </summary>
    public List<LanneVel.MapNpcLocation> GetLanneVelNpcList()
    {
        List<LanneVel.MapNpcLocation> lanneVelNpcLists = new List<LanneVel.MapNpcLocation>();
        foreach (MapNpcLocationInfo item in NpcList)
        {
            lanneVelNpcLists.Add(new LanneVel.MapNpcLocation()
            {
                Npc = item.Npc,
                Light = item.Light,
                ShowCondition = item.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetLanneVelMapLimitInfo()
            });
        }
        return lanneVelNpcLists;
    }
    /// <summary>
    /// Runtime-model twin of GetLanneVelNpcList.
    /// </summary>
    public List<ZalreRen.Models.MapModels.MapNpcLocation> GetNpcList()
    {
        List<ZalreRen.Models.MapModels.MapNpcLocation> npcList = new List<ZalreRen.Models.MapModels.MapNpcLocation>();
        foreach (MapNpcLocationInfo item in NpcList)
        {
            npcList.Add(new ZalreRen.Models.MapModels.MapNpcLocation()
            {
                Npc = item.Npc,
                Light = item.Light,
                ShowCondition = item.ShowCondition.GetMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetMapLimitInfo()
            });
        }
        return npcList;
    }
}
/// <summary>
/// One clickable event entry with a button name, a dialog ID and two conditions. Both conditions
/// must be non-null before either Get method is called.
/// </summary>
[System.Serializable]
public class MapNormalEventInfoAttr
{
    [InspectorShow("按钮名")]
    public string Name;
    [InspectorShow("对话ID")]
    public string Dialog;
    [Header("出现条件")]
    public MapLimitInfoConfig ShowCondition;
    [Header("绝对不出现条件")]
    public MapLimitInfoConfig UnShowCondition;
    /// <summary>
    /// Leaves ShowCondition and UnShowCondition null, so converting an entry built this way throws
    /// until both are assigned.
    /// </summary>
    public MapNormalEventInfoAttr()
    {

    }
    /// <summary>
    /// Each condition is deep-copied through the MapLimitInfoConfig constructor, so a null
    /// condition on info throws.
    /// </summary>
    public MapNormalEventInfoAttr(LanneVel.MapNormalEventInfo info)
    {
        this.Name = info.Name;
        this.Dialog = info.Dialog;
        this.ShowCondition = new MapLimitInfoConfig(info.ShowCondition);
        this.UnShowCondition = new MapLimitInfoConfig(info.UnShowCondition);
    }
}
/// <summary>
/// Mirrors the point-level display fields and adds an event list and a Key/Value pair. Both state
/// converters copy that pair into the model's KeyValue.
/// </summary>
[System.Serializable]
public class MapNormalKeyStateInfoAttr
{
    [InspectorShow("是否阻碍")]
    public bool IsObstable;
    [InspectorShow("是否不激活")]
    public bool IsUnClick;
    [InspectorShow("图标")]
    public string Icon;
    [InspectorShow("灯光ID")]
    public string Light;
    [InspectorShow("动画资源前缀")]
    public string Action;
    [InspectorShow("动画资源数")]
    public int AnimCount;
    public List<MapNormalEventInfoAttr> Events;
    public int Value;
    /// <summary>
    /// A new state starts with Key "Default". The LanneVel constructor overwrites it with the
    /// source key.
    /// </summary>
    public string Key = "Default";

    public MapNormalKeyStateInfoAttr()
    {

    }
    /// <summary>
    /// Requires info.Event to be non-null. An empty event list gives an empty Events list.
    /// </summary>
    public MapNormalKeyStateInfoAttr(LanneVel.MapNormalInfo info)
    {
        this.IsObstable = info.IsObstable;
        this.IsUnClick = info.IsUnClick;
        this.Icon = info.Icon;
        this.Light = info.Light;
        this.Action = info.Action;
        this.AnimCount = info.AnimResCount;
        // Rebuilt from scratch so the config never shares its event list with the LanneVel source.
        this.Events = new List<MapNormalEventInfoAttr> ();
        // Each source event goes through the MapNormalEventInfoAttr constructor, so its conditions
        // are deep-copied as well.
        for(int i =0;i < info.Event.Count;i++)
        {
            this.Events.Add(new MapNormalEventInfoAttr( info.Event[i]));
        }
        this.Key = info.KeyValue.Key;
        this.Value=info.KeyValue.Value;
    }

    /// <summary>
    /// The same mapping as the point-level GetEvents, applied to this state's own Events. Both are
    /// called by the point's GetState and GetLanneVelState.
    /// </summary>
    public List<ZalreRen.Models.MapModels.MapNormalEventInfo> GetEvents()
    {
        List<ZalreRen.Models.MapModels.MapNormalEventInfo> lanneVelEvents = new List<ZalreRen.Models.MapModels.MapNormalEventInfo>();
        foreach (MapNormalEventInfoAttr item in Events)
        {
            lanneVelEvents.Add(new ZalreRen.Models.MapModels.MapNormalEventInfo()
            {
                Name = item.Name,
                Dialog = item.Dialog,
                ShowCondition = item.ShowCondition.GetMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetMapLimitInfo()
            });
        }
        return lanneVelEvents;
    }

    public List<LanneVel.MapNormalEventInfo> GetLanneVelEvents()
    {
        List<LanneVel.MapNormalEventInfo> lanneVelEvents = new List<LanneVel.MapNormalEventInfo>();
        foreach (MapNormalEventInfoAttr item in Events)
        {
            lanneVelEvents.Add(new LanneVel.MapNormalEventInfo()
            {
                Name = item.Name,
                Dialog = item.Dialog,
                ShowCondition = item.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = item.UnShowCondition.GetLanneVelMapLimitInfo()
            });
        }
        return lanneVelEvents;
    }
}
/// <summary>
/// One character placement on a point, with the same pair of conditions as an event entry.
/// </summary>
[System.Serializable]
public class MapNpcLocationInfo
{
    [InspectorShow("NpcID")]
    public string Npc;
    [InspectorShow("灯光ID")]
    public string Light;
    [Header("出现条件")]
    public MapLimitInfoConfig ShowCondition;
    [Header("绝对不出现条件")]
    public MapLimitInfoConfig UnShowCondition;
    public MapNpcLocationInfo()
    {

    }
    /// <summary>
    /// Converts from LanneVel; throws if either condition in the source is null.
    /// </summary>
    public MapNpcLocationInfo(LanneVel.MapNpcLocation info)
    {
        this.Npc = info.Npc;
        this.Light = info.Light;
        this.ShowCondition = new MapLimitInfoConfig(info.ShowCondition);
        this.UnShowCondition = new MapLimitInfoConfig(info.UnShowCondition);
    }
}

/// <summary>
/// Carries no conversion of its own. Its two conditions can be turned into model objects through
/// MapLimitInfoConfig.GetMapLimitInfo or GetLanneVelMapLimitInfo.
/// </summary>
public class MapNpclPointConfig : MonoBehaviour
{
    [InspectorShow("NpcID")]
    public string Npc;
    [InspectorShow("灯光ID")]
    public string Light;
    [Header("出现条件")]
    public MapLimitInfoConfig ShowCondition;
    [Header("绝对不出现条件")]
    public MapLimitInfoConfig UnShowCondition;
}

/// <summary>
/// A set of conditions made of time ranges, finished quests and quests in progress. No method here
/// evaluates them; they are only copied between forms.
/// </summary>
[System.Serializable]
public class MapLimitInfoConfig
{
    [Header("时间段")]
    public List<DuringApTimeConfig> Time;
    [Header("完成任务")]
    public List<string> FinishQuest;
    [Header("进行任务")]
    public List<string> InQuest;

    public MapLimitInfoConfig()
    {

    }

    /// <summary>
    /// Builds fresh lists from the LanneVel data, so later edits here never reach the source object.
    /// Throws if info or any of its three lists is null; an empty list gives an empty list.
    /// </summary>
    public MapLimitInfoConfig(LanneVel.MapLimitInfo info)
    {
        this.Time = new List<DuringApTimeConfig> ();
        for (int i = 0; i < info.Time.Count; i++)
        {
            this.Time.Add(new DuringApTimeConfig (info.Time [i]));
        }
        this.FinishQuest = new List<string> ();
        for (int i = 0; i < info.FinishQuest.Count; i++)
        {
            this.FinishQuest.Add(info.FinishQuest [i]);
        }
        this.InQuest = new List<string>();
        for (int i = 0; i < info.InQuest.Count; i++)
        {
            this.InQuest.Add( info.InQuest [i]);
        }
    }

    /// <summary>
    /// Every range is rebuilt through ApTimeInfoConfig.GetApTime. A null Time list, or a range with
    /// a null Start or End, throws.
    /// </summary>
    public List<ZalreRen.Models.CoreModels.DuringApTime> GetTime()
    {
        List<ZalreRen.Models.CoreModels.DuringApTime> times = new List<ZalreRen.Models.CoreModels.DuringApTime> ();
        foreach (DuringApTimeConfig item in Time)
        {
            times.Add(new ZalreRen.Models.CoreModels.DuringApTime()
            {
                Start = item.Start.GetApTime(),
                End = item.End.GetApTime(), 
                IsLoop = item.IsLoop
            });
        }
        return times;
    }
    public List<LanneVel.DuringApTime> GetLanneVelTime()
    {
        List<LanneVel.DuringApTime> times = new List<LanneVel.DuringApTime>();
        foreach (DuringApTimeConfig item in Time)
        {
            times.Add(new LanneVel.DuringApTime()
            {
                Start = item.Start.GetLanneVelApTime(),
                End = item.End.GetLanneVelApTime(),
                IsLoop = item.IsLoop
            });
        }
        return times;
    }
    /// <summary>
    /// Only Time is rebuilt. FinishQuest and InQuest are handed over as the same list instances, so
    /// if the result's FinishQuest gets "b" added to ["a"], this config's FinishQuest also becomes
    /// ["a","b"].
    /// </summary>
    public ZalreRen.Models.MapModels.MapLimitInfo GetMapLimitInfo()
    {
        return new ZalreRen.Models.MapModels.MapLimitInfo()
        {
            Time =GetTime(),
            FinishQuest=FinishQuest,
            InQuest=InQuest   
        };
    }
    /// <summary>
    /// Shares the quest lists in the same way as GetMapLimitInfo, while the LanneVel time ranges
    /// are newly built.
    /// </summary>
    public LanneVel.MapLimitInfo GetLanneVelMapLimitInfo()
    {
        return new LanneVel.MapLimitInfo()
        {
            Time = GetLanneVelTime(),
            FinishQuest = FinishQuest,
            InQuest = InQuest
        };
    }
}
/// <summary>
/// One time range given by a start and an end time. IsLoop is copied to both model forms unchanged.
/// </summary>
[System.Serializable]
public class DuringApTimeConfig
{
    [Header("起始时间")]
    public ApTimeInfoConfig Start;
    [Header("结束时间")]
    public ApTimeInfoConfig End;
    [InspectorShow("是否周期循环")]
    public bool IsLoop;
    public DuringApTimeConfig()
    {

    }
    /// <summary>
    /// Both ends are copied through ApTimeInfoConfig, so a null Start or End on the source throws.
    /// </summary>
    public DuringApTimeConfig(LanneVel.DuringApTime duringApTime)
    {
        this.Start = new ApTimeInfoConfig (duringApTime.Start);
        this.End = new ApTimeInfoConfig(duringApTime.End);
        this.IsLoop = duringApTime.IsLoop;
    }
}

/// <summary>
/// The six fields pass through every conversion unchanged, with no range check or normalisation.
/// For example, Hour 25 with Month 0 reaches both model types as 25 and 0.
/// </summary>
[System.Serializable]
public class ApTimeInfoConfig
{
    [InspectorShow("秒")]
    public int Sec;
    [InspectorShow("分")]
    public int Min;
    [InspectorShow("时")]
    public int Hour;
    [InspectorShow("天")]
    public int Day;
    [InspectorShow("月")]
    public int Month;
    [InspectorShow("年")]
    public int Year;
    public ApTimeInfoConfig()
    {

    }
    public ApTimeInfoConfig(LanneVel.ApTimeInfo info)
    {
        this.Sec = info.Sec;
        this.Min = info.Min;
        this.Hour = info.Hour;
        this.Day = info.Day;
        this.Month = info.Month;
        this.Year = info.Year;
    }

    public ZalreRen.Models.CoreModels.ApTimeInfo GetApTime()
    {
        return new ZalreRen.Models.CoreModels.ApTimeInfo()
        {
            Sec = Sec,
            Min=Min,
            Hour=Hour,
            Day=Day,
            Month=Month,
            Year=Year
        };
        
    }

    public LanneVel.ApTimeInfo GetLanneVelApTime()
    {
        return new LanneVel.ApTimeInfo()
        {
            Sec = Sec,
            Min = Min,
            Hour = Hour,
            Day = Day,
            Month = Month,
            Year = Year
        };

    }
}

/// <summary>
/// Links to a target map and key point. Its two conditions use the same MapLimitInfoConfig
/// converters as events and NPC entries.
/// </summary>
public class NextMapPointConfig : MonoBehaviour
{
    [InspectorShow("目标地图ID")]
    public string Map;
    [InspectorShow("目标Key点")]
    public string Key;
    [Header("出现条件")]
    public MapLimitInfoConfig ShowCondition;
    [Header("绝对不出现条件")]
    public MapLimitInfoConfig UnShowCondition;
}
