/*
 * Holds the designer-side data models for map areas: character placements, an obstacle type with
 * no fields yet, grid-position events, random spawn settings and pools, and gatherable item lists.
 * Each class pairs public attributed fields, which the editor shows, with static methods named
 * Read, Write, Clone, ObjectEquals and Exchange followed by the class name. These methods take
 * plain object arguments and all use the same node and key names as the field names. Nested
 * MapLimitInfo and MapTreasureItem values are never handled field by field here; they always go
 * through MapModelFormatter's type infos. Fields that name other objects store only key strings,
 * which the Get...Object methods resolve through DataStorage.GetObject when called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// Designer model for a character placed in an area, with optional show and hide conditions and
    /// an optional light override. Npc and Light hold object keys, which are resolved through
    /// DataStorage on demand.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域Npc出现位置",
        Name = "Npc",
        DisplayName = "Npc与位置",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapNpcLocationInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_NPC_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapNpcLocation
    {
        /// <summary>
        /// Stores only the key string of a character. Nothing in this class checks that the key
        /// names an existing object; a key that does not resolve only shows up later as a null from
        /// GetNpcObject.
        /// </summary>
        [DataMember]
        [DesignMember("姓名", Description = "对象名称")]
        [Config(typeof(string)), DesignIndex(1), DesignEditor("ObjectReference", typeof(CharacterInfo)), Required]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150), EditorSourcing("Obj_NpcInfo")]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX), DisplayKey(0)]
        public string Npc;

        /// <summary>
        /// Nested condition object. Every static method below hands it to
        /// MapModelFormatter.MapLimitInfoTypeInfo rather than touching its fields, so changes to
        /// MapLimitInfo need no edits here.
        /// </summary>
        [DataMember]
        [DesignMember("显示条件", Description = "可以不设置，则始终显示")]
        [Config(typeof(MapLimitInfo)), DesignIndex(2), DesignEditor("TableCell"), Required]
        public MapLimitInfo ShowCondition;

        /// <summary>
        /// Handled right after ShowCondition in every static method, and through the same type
        /// info, so the two conditions always appear in that order in stored data and exchanges.
        /// </summary>
        [DataMember]
        [DesignMember("不显示条件", Description = "可以不设置，则始终显示")]
        [Config(typeof(MapLimitInfo)), DesignIndex(3), DesignEditor("TableCell"), Required]
        public MapLimitInfo UnShowCondition;

        /// <summary>
        /// A second key string, resolved by GetLightObject. Like Npc, it is copied by reference and
        /// compared as text, never deep-copied.
        /// </summary>
        [DataMember]
        [DesignMember("光照设定", Description = "可以修改的区域光照配置")]
        [Config(typeof(string)), DesignIndex(4), DesignEditor("ObjectReference", typeof(LightConfigInfo)), Required]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150), EditorSourcing("Obj_Map_Light")]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX)]
        public string Light;

        /// <summary>
        /// Returns null when Npc names no object, or names one that is not a CharacterInfo, because
        /// the result goes through an "as" cast.
        /// </summary>
        public CharacterInfo GetNpcObject ()
        {
            return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo;
        }
        /// <summary>
        /// Resolves Light the way GetNpcObject resolves Npc. A result that is not a LightConfigInfo
        /// becomes null through the as cast instead of throwing.
        /// </summary>
        public LightConfigInfo GetLightObject()
        {
            return DataStorage.GetObject(Light, typeof(LightConfigInfo)) as LightConfigInfo;
        }

        /// <summary>
        /// Builds a fresh instance from the named nodes. The node names must match the ones
        /// WriteMapNpcLocation uses, or stored data will not round-trip.
        /// </summary>
        public static object ReadMapNpcLocation(IDataReader reader)
        {
            // A new instance is built on every call, so the returned model never aliases one that
            // already exists in memory.
            MapNpcLocation obj = new MapNpcLocation();

            // Nodes are found by name. The four names used here must stay in step with Write,
            // Clone, ObjectEquals and Exchange.
            obj.Npc = ObjectType.ReadString(reader.Node("Npc"));
            // The condition's own reader builds the nested object. This method does not check the
            // result for null before storing it.
            obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("ShowCondition"));
            obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("UnShowCondition"));
            obj.Light = ObjectType.ReadString(reader.Node("Light"));

            return obj;
        }

        /// <summary>
        /// A null value writes nothing, so the caller's node is left empty rather than holding
        /// default fields.
        /// </summary>
        public static void WriteMapNpcLocation(IDataWriter writer, object value)
        {
            // The cast runs before the null test. A null value passes the cast, but a value of any
            // other type throws InvalidCastException here, before anything is written.
            MapNpcLocation obj = (MapNpcLocation)value;
            if (obj == null)
                return;

            // Fields are written in the same order Read takes them: Npc, ShowCondition,
            // UnShowCondition, Light.
            ObjectType.WriteString(writer.Node("Npc"), obj.Npc);
            MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("ShowCondition"), obj.ShowCondition);
            MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("UnShowCondition"), obj.UnShowCondition);
            ObjectType.WriteString(writer.Node("Light"), obj.Light);
        }

        /// <summary>
        /// Copies into target when one is given, otherwise into a new instance. The two conditions
        /// are always cloned into fresh objects (null target), so the copy never shares them with
        /// the source. With a null source, autoNew decides between returning an empty instance and
        /// returning null.
        /// </summary>
        public static object CloneMapNpcLocation(object source, object target, bool autoNew)
        {
            // A null source ignores the target entirely. Clone(null, x, true) returns a new empty
            // instance and leaves x untouched, and Clone(null, x, false) returns null.
            if (source == null)
            {
                if (autoNew)
                    return new MapNpcLocation();

                return null;
            }

            MapNpcLocation src = (MapNpcLocation)source;

            // When a target is passed it is changed in place and also returned, so the caller's
            // reference and the return value are the same object.
            MapNpcLocation obj = target != null ? (MapNpcLocation)target : new MapNpcLocation();

            // Strings are immutable, so sharing the key instances with the source cannot let one
            // copy change the other.
            obj.Npc = src.Npc;
            // Passing null as the condition target means any condition object the target held
            // before is dropped, not overwritten. autoNew is passed on unchanged to the condition
            // clone.
            obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(src.ShowCondition, null, autoNew);
            obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(src.UnShowCondition, null, autoNew);
            obj.Light = src.Light;

            return obj;
        }

        /// <summary>
        /// Two nulls count as equal, and one null against a value does not. Strings compare by
        /// value, and the conditions compare through their own type info.
        /// </summary>
        public static bool ObjectEqualsMapNpcLocation(object obj1, object obj2)
        {
            // Both casts run before the null checks. A non-null argument of another type throws
            // InvalidCastException even when the other argument is null.
            MapNpcLocation v1 = (MapNpcLocation)obj1;
            MapNpcLocation v2 = (MapNpcLocation)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // C# string != compares contents, so keys built separately with the same text match,
            // and a null key equals only another null key.
            if (v1.Npc != v2.Npc) return false;
            // Checks follow field order and stop at the first difference. For example, equal Npc
            // keys with different ShowConditions return false here without looking at Light.
            if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(v1.ShowCondition, v2.ShowCondition)) return false;
            if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(v1.UnShowCondition, v2.UnShowCondition)) return false;
            if (v1.Light != v2.Light) return false;

            return true;
        }

        /// <summary>
        /// Every field goes through the exchange so that the sync framework can both read it and
        /// replace it. The key strings must stay equal to the field names used elsewhere.
        /// </summary>
        public static void ExchangeMapNpcLocation(object obj, IExchange ex)
        {
            // A null object is skipped, so the exchange sees none of this type's keys for it.
            MapNpcLocation SelfObj = (MapNpcLocation)obj;
            if (SelfObj == null)
                return;

            // Each value the exchange returns is cast back to the field's type. A returned object
            // of another type throws InvalidCastException and leaves the later fields not yet
            // exchanged.
            SelfObj.Npc = (string)ex.Exchange("Npc", SelfObj.Npc);
            SelfObj.ShowCondition = (MapLimitInfo)ex.Exchange("ShowCondition", SelfObj.ShowCondition);
            SelfObj.UnShowCondition = (MapLimitInfo)ex.Exchange("UnShowCondition", SelfObj.UnShowCondition);
            SelfObj.Light = (string)ex.Exchange("Light", SelfObj.Light);
        }
    }

    /// <summary>
    /// This obstacle model has no data members yet. Every operation therefore only handles the null
    /// case, and any two non-null instances compare as equal.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域障碍设定",
        Name = "Obstacle",
        DisplayName = "区域障碍",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapObstacleInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_OBSTACLE_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapObstacleInfo
    {
        /// <summary>
        /// Reads no nodes, so anything stored under the reader is ignored and the result is always
        /// a fresh empty instance.
        /// </summary>
        public static object ReadMapObstacleInfo(IDataReader reader)
        {
            MapObstacleInfo obj = new MapObstacleInfo();

            return obj;
        }

        /// <summary>
        /// Nothing is written for either a null or a non-null value, so the node stays empty in
        /// both cases.
        /// </summary>
        public static void WriteMapObstacleInfo(IDataWriter writer, object value)
        {
            MapObstacleInfo obj = (MapObstacleInfo)value;
            if (obj == null)
                return;
        }

        /// <summary>
        /// With a null source, autoNew alone picks between a new instance and null, the same rule
        /// every other clone method here follows.
        /// </summary>
        public static object CloneMapObstacleInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapObstacleInfo();

                return null;
            }

            // Target is returned as is because there are no fields to copy.
            MapObstacleInfo obj = target != null ? (MapObstacleInfo)target : new MapObstacleInfo();

            return obj;
        }

        /// <summary>
        /// For example, two separately created instances give true, and an instance compared
        /// against null gives false.
        /// </summary>
        public static bool ObjectEqualsMapObstacleInfo(object obj1, object obj2)
        {
            MapObstacleInfo v1 = (MapObstacleInfo)obj1;
            MapObstacleInfo v2 = (MapObstacleInfo)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            return true;
        }

        /// <summary>
        /// No Exchange call is made, so the sync framework never sees any keys for this type.
        /// </summary>
        public static void ExchangeMapObstacleInfo(object obj, IExchange ex)
        {
            MapObstacleInfo SelfObj = (MapObstacleInfo)obj;
            if (SelfObj == null)
                return;
        }
    }

    /// <summary>
    /// Binds a dialog to a grid position, with optional show and hide conditions. Pos is read-only
    /// in the editor and is shown as the row key.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域事件位置",
        Name = "PosEvent",
        DisplayName = "区域事件位置",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapPosEventInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_POSEVENT_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapPosEventInfo
    {
        /// <summary>
        /// The grid position is kept as a string. Nothing here parses it; it is read, copied and
        /// compared as text.
        /// </summary>
        [DataMember]
        [DesignMember("位置", Description = "事件位置", ReadOnly = true)]
        [Config(typeof(string)), DesignIndex(1), DesignEditor("Label"), Required]
        [DesignWidth(90), DesignHeight(120), EditorSourcing("Obj_GridIndex"), DisplayKey(0)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public string Pos;

        /// <summary>
        /// Key of a DialogBase, resolved by GetDialogObject. It is copied and compared as a plain
        /// string, like Pos.
        /// </summary>
        [DataMember]
        [DesignMember("对话", Description = "触发的对话配置信息")]
        [Config(typeof(string)), DesignIndex(2), DesignEditor("ObjectReference", typeof(DialogBase)), Required]
        [DesignWidth(280), DesignTableHeight(500), DesignHeight(150), EditorSourcing("Obj_Dialog_PosEvent")]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX)]
        public string Dialog;

        /// <summary>
        /// Handled only through MapLimitInfoTypeInfo, and always just after Dialog, in every static
        /// method.
        /// </summary>
        [DataMember]
        [DesignMember("显示条件", Description = "可以不设置，则始终显示")]
        [Config(typeof(MapLimitInfo)), DesignIndex(3), DesignEditor("TableCell"), Required]
        public MapLimitInfo ShowCondition;

        /// <summary>
        /// Follows ShowCondition in every method, matching the order used by MapNpcLocation.
        /// </summary>
        [DataMember]
        [DesignMember("不显示条件", Description = "可以不设置，则始终显示")]
        [Config(typeof(MapLimitInfo)), DesignIndex(4), DesignEditor("TableCell"), Required]
        public MapLimitInfo UnShowCondition;

        /// <summary>
        /// Returns null when Dialog does not resolve to a DialogBase.
        /// </summary>
        public DialogBase GetDialogObject()
        {
            return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
        }

        /// <summary>
        /// Builds a new instance from four named nodes. Pos comes first, in the same order Write
        /// uses.
        /// </summary>
        public static object ReadMapPosEventInfo(IDataReader reader)
        {
            MapPosEventInfo obj = new MapPosEventInfo();

            // Both keys go through ReadString, matching the WriteString calls in Write.
            obj.Pos = ObjectType.ReadString(reader.Node("Pos"));
            obj.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
            obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("ShowCondition"));
            obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("UnShowCondition"));

            return obj;
        }

        /// <summary>
        /// A null value writes no nodes. Otherwise the node names written here must equal the ones
        /// Read looks up.
        /// </summary>
        public static void WriteMapPosEventInfo(IDataWriter writer, object value)
        {
            MapPosEventInfo obj = (MapPosEventInfo)value;
            if (obj == null)
                return;

            // Pos is written even though the editor shows it read-only, so stored data always
            // carries the position.
            ObjectType.WriteString(writer.Node("Pos"), obj.Pos);
            ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
            MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("ShowCondition"), obj.ShowCondition);
            MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("UnShowCondition"), obj.UnShowCondition);
        }

        /// <summary>
        /// Same null-source rule as the other clone methods: autoNew picks a new instance or null,
        /// and the target is ignored.
        /// </summary>
        public static object CloneMapPosEventInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapPosEventInfo();

                return null;
            }

            MapPosEventInfo src = (MapPosEventInfo)source;

            // A given target is changed in place and returned, so it ends up holding the source's
            // keys and fresh condition objects.
            MapPosEventInfo obj = target != null ? (MapPosEventInfo)target : new MapPosEventInfo();

            obj.Pos = src.Pos;
            obj.Dialog = src.Dialog;
            // Conditions are deep-copied into new objects, while Pos and Dialog are copied as keys
            // only.
            obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(src.ShowCondition, null, autoNew);
            obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(src.UnShowCondition, null, autoNew);

            return obj;
        }

        /// <summary>
        /// Compares Pos, then Dialog, then both conditions, and returns false at the first
        /// mismatch. For example, equal positions with different dialog keys stop at the second
        /// check.
        /// </summary>
        public static bool ObjectEqualsMapPosEventInfo(object obj1, object obj2)
        {
            MapPosEventInfo v1 = (MapPosEventInfo)obj1;
            MapPosEventInfo v2 = (MapPosEventInfo)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // String != compares contents, and null equals only null.
            if (v1.Pos != v2.Pos) return false;
            if (v1.Dialog != v2.Dialog) return false;
            if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(v1.ShowCondition, v2.ShowCondition)) return false;
            if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(v1.UnShowCondition, v2.UnShowCondition)) return false;

            return true;
        }

        /// <summary>
        /// A null object is skipped, so no keys reach the exchange for it.
        /// </summary>
        public static void ExchangeMapPosEventInfo(object obj, IExchange ex)
        {
            MapPosEventInfo SelfObj = (MapPosEventInfo)obj;
            if (SelfObj == null)
                return;

            // Values the exchange returns are cast back. A non-string for Pos or Dialog, or a
            // non-MapLimitInfo for a condition, throws InvalidCastException.
            SelfObj.Pos = (string)ex.Exchange("Pos", SelfObj.Pos);
            SelfObj.Dialog = (string)ex.Exchange("Dialog", SelfObj.Dialog);
            SelfObj.ShowCondition = (MapLimitInfo)ex.Exchange("ShowCondition", SelfObj.ShowCondition);
            SelfObj.UnShowCondition = (MapLimitInfo)ex.Exchange("UnShowCondition", SelfObj.UnShowCondition);
        }
    }

    /// <summary>
    /// Says how many characters to spawn from one pool. Count is stored and copied without any
    /// range check.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域随机Npc出现",
        Name = "RandomNpc",
        DisplayName = "区域随机Npc出现",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapRandomNpcInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_RANDOM_NPC_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapRandomNpcInfo
    {
        /// <summary>
        /// A new instance starts with Count 0. Read replaces it with whatever Int32 is stored,
        /// including zero or negative values.
        /// </summary>
        [DataMember]
        [DesignMember("数量", Description = "出现的总数量")]
        [Config(typeof(int)), DesignIndex(1), DesignEditor("Label"), Required, DesignOrder(1)]
        [DesignWidth(40), DesignHeight(120)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public int Count;

        /// <summary>
        /// Key of an NpcPoolInfo, resolved by GetNpcPoolObject, and copied and compared as text.
        /// </summary>
        [DataMember]
        [DesignMember("Npc池", Description = "从哪个Npc池中刷新Npc")]
        [Config(typeof(string)), DesignIndex(2), DesignEditor("ObjectReference", typeof(NpcPoolInfo)), Required, DesignOrder(3)]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150)]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX)]
        public string NpcPool;

        /// <summary>
        /// Returns null when NpcPool does not resolve to an NpcPoolInfo.
        /// </summary>
        public NpcPoolInfo GetNpcPoolObject()
        {
            return DataStorage.GetObject(NpcPool, typeof(NpcPoolInfo)) as NpcPoolInfo;
        }

        /// <summary>
        /// Builds a new instance. Count is read as Int32 and NpcPool as a string, matching the
        /// WriteInt32 and WriteString calls in Write.
        /// </summary>
        public static object ReadMapRandomNpcInfo(IDataReader reader)
        {
            MapRandomNpcInfo obj = new MapRandomNpcInfo();

            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            obj.NpcPool = ObjectType.ReadString(reader.Node("NpcPool"));

            return obj;
        }

        /// <summary>
        /// A null value writes nothing. A non-null value writes Count, then NpcPool.
        /// </summary>
        public static void WriteMapRandomNpcInfo(IDataWriter writer, object value)
        {
            MapRandomNpcInfo obj = (MapRandomNpcInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
            ObjectType.WriteString(writer.Node("NpcPool"), obj.NpcPool);
        }

        /// <summary>
        /// Null source: autoNew picks a new instance or null, and the target is not touched.
        /// </summary>
        public static object CloneMapRandomNpcInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapRandomNpcInfo();

                return null;
            }

            MapRandomNpcInfo src = (MapRandomNpcInfo)source;

            MapRandomNpcInfo obj = target != null ? (MapRandomNpcInfo)target : new MapRandomNpcInfo();

            // Both fields are an int and an immutable string, so this plain assignment already
            // gives a copy that is fully separate from the source.
            obj.Count = src.Count;
            obj.NpcPool = src.NpcPool;

            return obj;
        }

        public static bool ObjectEqualsMapRandomNpcInfo(object obj1, object obj2)
        {
            MapRandomNpcInfo v1 = (MapRandomNpcInfo)obj1;
            MapRandomNpcInfo v2 = (MapRandomNpcInfo)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // Integer and string-content comparison. For example, Count 3 against Count 4 returns
            // false before NpcPool is checked.
            if (v1.Count != v2.Count) return false;
            if (v1.NpcPool != v2.NpcPool) return false;

            return true;
        }

        public static void ExchangeMapRandomNpcInfo(object obj, IExchange ex)
        {
            MapRandomNpcInfo SelfObj = (MapRandomNpcInfo)obj;
            if (SelfObj == null)
                return;

            // The returned value is unboxed with (int), so it must be a boxed int. A boxed long or
            // any other type throws InvalidCastException.
            SelfObj.Count = (int)ex.Exchange("Count", SelfObj.Count);
            SelfObj.NpcPool = (string)ex.Exchange("NpcPool", SelfObj.NpcPool);
        }
    }

    /// <summary>
    /// Maps an area number to a list of pool keys. The list is initialised inline so that read and
    /// clone can add to it without a null check.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域随机Npc出现配置表",
        Name = "RandomNpcSetup",
        DisplayName = "区域随机Npc出现配置表",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapRandomNpcLocationInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_RANDOM_NPC_LOCATION_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapRandomNpcLocation
    {
#pragma warning disable 0169

        /// <summary>
        /// Plain int area number. Nothing in this class ties it to an existing area or checks for
        /// duplicate areas across rows.
        /// </summary>
        [DataMember]
        [DesignMember("区域", Description = "区域")]
        [Config(typeof(int)), DesignIndex(2), DesignEditor("Label"), Required, DesignOrder(1)]
        [DesignWidth(65), DesignHeight(120), EditorSourcing("Obj_Map_Area"), DisplayKey(0)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public int Area;

        /// <summary>
        /// Each entry is an NpcPoolInfo key. Duplicates are allowed, and order is kept through
        /// read, write, clone and compare.
        /// </summary>
        [DataMember]
        [DesignMember("Npc池", Description = "Npc池列表")]
        [Config(typeof(string)), DesignIndex(1), DesignEditor("ObjectReference", typeof(NpcPoolInfo)), Required, DesignOrder(2)]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150), CollectionCountMember("EntryNum")]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX), DesignArray]
        public List<string> Pool = new List<string>();

#pragma warning restore 0169

        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is outside 0..Pool.Count-1. A key that
        /// does not resolve gives null.
        /// </summary>
        public NpcPoolInfo GetNpcPoolInfoObject(int index)
        {
            // For example, with Pool ["a","b"], index 1 resolves "b" and index 2 throws.
            return DataStorage.GetObject(Pool[index], typeof(NpcPoolInfo)) as NpcPoolInfo;
        }

        public static object ReadMapRandomNpcLocation(IDataReader reader)
        {
            // Starts from the inline empty list, so a stored group with no entries gives an empty
            // Pool rather than null.
            MapRandomNpcLocation obj = new MapRandomNpcLocation();

            // Nodes are appended onto the list created by the constructor, so a stored list of 3
            // keys yields Pool.Count == 3.
            foreach (var item in reader.Nodes("Pool"))
            {
                obj.Pool.Add(ObjectType.ReadString(item));
            }
            // Area is read after the list, in the order Write stores them; both are found by name.
            obj.Area = ObjectType.ReadInt32(reader.Node("Area"));

            return obj;
        }

        public static void WriteMapRandomNpcLocation(IDataWriter writer, object value)
        {
            MapRandomNpcLocation obj = (MapRandomNpcLocation)value;
            if (obj == null)
                return;

            // A null list is written as an empty node group, so a later read still finds the
            // "Pool" node and produces an empty list.
            if (obj.Pool != null)
            {
                // The writer gets the count up front. Each entry takes one Item(), and Finish runs
                // after the last one.
                var poolWriter = writer.Nodes("Pool", obj.Pool.Count);
                foreach (var item in obj.Pool)
                {
                    // Entries are written in list order, which is the order Read appends them back
                    // in.
                    ObjectType.WriteString(poolWriter.Item(), item);
                }
                poolWriter.Finish();
            }
            else
            {
                writer.Nodes("Pool", 0).Finish();
            }
            // Written after the Pool group, matching the read order.
            ObjectType.WriteInt32(writer.Node("Area"), obj.Area);
        }

        /// <summary>
        /// Null source: autoNew picks a new instance or null, and the target is ignored.
        /// </summary>
        public static object CloneMapRandomNpcLocation(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapRandomNpcLocation();

                return null;
            }

            MapRandomNpcLocation src = (MapRandomNpcLocation)source;

            MapRandomNpcLocation obj = target != null ? (MapRandomNpcLocation)target : new MapRandomNpcLocation();

            // The target's list is cleared and refilled rather than replaced, so anyone else
            // holding the target's list sees the new contents.
            obj.Pool.Clear();
            // Precondition: target must be a different instance from source. If both are the same
            // object, the Clear above empties the very list being iterated, and the result has no
            // entries.
            foreach (var item in src.Pool)
            {
                obj.Pool.Add(item);
            }
            // Area is an int, so a plain copy is enough.
            obj.Area = src.Area;

            return obj;
        }

        public static bool ObjectEqualsMapRandomNpcLocation(object obj1, object obj2)
        {
            MapRandomNpcLocation v1 = (MapRandomNpcLocation)obj1;
            MapRandomNpcLocation v2 = (MapRandomNpcLocation)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // Lists compare by order as well as content: ["a","b"] is not equal to ["b","a"].
            if (v1.Pool.Count != v2.Pool.Count) return false;
            // Walks both lists by index; the count check above guarantees v2 has an entry at every
            // index of v1.
            for (int i = 0; i < v1.Pool.Count; i++)
            {
                // Contents comparison, so ["a"] against a separately built ["a"] matches.
                if (v1.Pool[i] != v2.Pool[i]) return false;
            }
            if (v1.Area != v2.Area) return false;

            return true;
        }

        /// <summary>
        /// Unlike clone, this may replace the Pool reference, so code holding the old list keeps
        /// the old contents.
        /// </summary>
        public static void ExchangeMapRandomNpcLocation(object obj, IExchange ex)
        {
            MapRandomNpcLocation SelfObj = (MapRandomNpcLocation)obj;
            if (SelfObj == null)
                return;

            // The returned object must be a List<string>; any other type throws
            // InvalidCastException.
            SelfObj.Pool = (List<string>)ex.Exchange("Pool", SelfObj.Pool);
            SelfObj.Area = (int)ex.Exchange("Area", SelfObj.Area);
        }
    }

    /// <summary>
    /// Weighted candidate pool for one map. NpcWeights[i] is meant to pair with NpcList[i], and
    /// AiWeights[i] with AiList[i]. The code here never checks that the paired lists have the same
    /// length. A CheckTime of 0 means no respawn, according to the field's description.
    /// </summary>
    [DesignObject(
        TypeDesc = "随机Npc池",
        Name = "RandomNpcPool",
        DisplayName = "随机Npc池",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapRandomNpcPoolInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_RANDOM_NPC_POOL_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapRandomNpcPoolInfo
    {
#pragma warning disable 0169
        /// <summary>
        /// Key of a MapConfigInfo, resolved by GetMapIdObject. It is stored and compared as text.
        /// </summary>
        [DataMember]
        [DesignMember("地图", Description = "地图编号")]
        [Config(typeof(string)), DesignIndex(1), DesignEditor("ObjectReference", typeof(MapConfigInfo)), Required, DesignOrder(1)]
        [DesignWidth(230), DesignHeight(40), EditorSourcing("Obj_Map"), DisplayKey(0)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public string MapId;

        /// <summary>
        /// All four lists share the count member "EntryNum" in the editor, which shows them as one
        /// table.
        /// </summary>
        [DataMember]
        [DesignMember("Npc名单", Description = "候选Npc对象名单，可以添加多个")]
        [Config(typeof(string)), DesignIndex(2), DesignEditor("ObjectReference", typeof(CharacterInfo)), Required, DesignOrder(2)]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150), CollectionCountMember("EntryNum")]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public List<string> NpcList = new List<string>();

        /// <summary>
        /// Ints with no range check. Nothing here sums them or rejects zero or negative weights.
        /// </summary>
        [DataMember]
        [DesignMember("Npc权重", Description = "候选Npc对象名单对应的权重")]
        [Config(typeof(int)), DesignIndex(3), DesignEditor("Label"), Required, DesignOrder(3)]
        [DesignWidth(60), DesignHeight(140), DesignArray,
        CollectionCountMember("EntryNum")]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public List<int> NpcWeights = new List<int>();

        /// <summary>
        /// Number spawned at one time, per its description. It is stored, copied and compared as
        /// given.
        /// </summary>
        [DataMember]
        [DesignMember("数量", Description = "一次性刷新的Npc数量")]
        [Config(typeof(int)), DesignIndex(4), DesignEditor("Label"), Required, DesignOrder(4)]
        [DesignWidth(40), DesignHeight(140)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public int Count;

        /// <summary>
        /// Stored as given. No value, including 0, gets special treatment anywhere in this class.
        /// </summary>
        [DataMember]
        [DesignMember("刷新时间", Description = "Npc重新判定是否刷新的时间，0表示不会再重生")]
        [Config(typeof(int)), DesignIndex(5), DesignEditor("Label"), Required, DesignOrder(5)]
        [DesignWidth(50), DesignHeight(140)]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public int CheckTime;

        /// <summary>
        /// Key list of NpcAiInfo objects, copied and compared entry by entry as text.
        /// </summary>
        [DataMember]
        [DesignMember("Ai玩法列表", Description = "候选Ai玩法名单，可以添加多个")]
        [Config(typeof(string)), DesignIndex(6), DesignEditor("ObjectReference", typeof(NpcAiInfo)), Required, DesignOrder(6)]
        [DesignWidth(250), DesignTableHeight(500), DesignHeight(150), CollectionCountMember("EntryNum")]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public List<string> AiList = new List<string>();

        /// <summary>
        /// Each weight sits at the same index as its AiList entry. Removing an AI entry without
        /// removing its weight shifts every later pairing by one.
        /// </summary>
        [DataMember]
        [DesignMember("玩法权重", Description = "候选玩法名单对应的权重，对应的数量需要一致")]
        [Config(typeof(int)), DesignIndex(7), DesignEditor("Label"), Required, DesignOrder(7)]
        [DesignWidth(60), DesignHeight(140), DesignArray,
        CollectionCountMember("EntryNum")]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public List<int> AiWeights = new List<int>();
#pragma warning restore 0169

        /// <summary>
        /// Returns null when MapId does not resolve to a MapConfigInfo, through the as cast.
        /// </summary>
        public MapConfigInfo GetMapIdObject()
        {
            return DataStorage.GetObject(MapId, typeof(MapConfigInfo)) as MapConfigInfo;
        }

        /// <summary>
        /// Each list is appended from its own node group, so paired lists end up only as long as
        /// their stored groups.
        /// </summary>
        public static object ReadMapRandomNpcPoolInfo(IDataReader reader)
        {
            // For example, a stored NpcList group of 3 entries and an NpcWeights group of 2 give
            // lists of 3 and 2. Nothing pads or trims either one.
            MapRandomNpcPoolInfo obj = new MapRandomNpcPoolInfo();

            obj.MapId = ObjectType.ReadString(reader.Node("MapId"));
            foreach (var item in reader.Nodes("NpcList"))
            {
                obj.NpcList.Add(ObjectType.ReadString(item));
            }
            foreach (var item in reader.Nodes("NpcWeights"))
            {
                obj.NpcWeights.Add(ObjectType.ReadInt32(item));
            }
            // Scalar fields are read between the list groups, in the same order Write uses.
            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            obj.CheckTime = ObjectType.ReadInt32(reader.Node("CheckTime"));
            foreach (var item in reader.Nodes("AiList"))
            {
                obj.AiList.Add(ObjectType.ReadString(item));
            }
            foreach (var item in reader.Nodes("AiWeights"))
            {
                obj.AiWeights.Add(ObjectType.ReadInt32(item));
            }

            return obj;
        }

        /// <summary>
        /// Writes MapId, both NPC groups, Count, CheckTime, and then both AI groups, matching
        /// Read's order.
        /// </summary>
        public static void WriteMapRandomNpcPoolInfo(IDataWriter writer, object value)
        {
            MapRandomNpcPoolInfo obj = (MapRandomNpcPoolInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("MapId"), obj.MapId);
            // Each null list is written as an empty group, which keeps the node present for
            // reading.
            if (obj.NpcList != null)
            {
                // For example, NpcList ["x","y"] opens a group of 2 with one Item() per entry,
                // followed by Finish.
                var npcListWriter = writer.Nodes("NpcList", obj.NpcList.Count);
                foreach (var item in obj.NpcList)
                {
                    ObjectType.WriteString(npcListWriter.Item(), item);
                }
                npcListWriter.Finish();
            }
            else
            {
                writer.Nodes("NpcList", 0).Finish();
            }
            if (obj.NpcWeights != null)
            {
                var npcWeightsWriter = writer.Nodes("NpcWeights", obj.NpcWeights.Count);
                foreach (var item in obj.NpcWeights)
                {
                    ObjectType.WriteInt32(npcWeightsWriter.Item(), item);
                }
                npcWeightsWriter.Finish();
            }
            else
            {
                writer.Nodes("NpcWeights", 0).Finish();
            }
            // Count and CheckTime are written between the NPC and AI groups, the same place Read
            // expects them.
            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
            ObjectType.WriteInt32(writer.Node("CheckTime"), obj.CheckTime);
            if (obj.AiList != null)
            {
                var aiListWriter = writer.Nodes("AiList", obj.AiList.Count);
                foreach (var item in obj.AiList)
                {
                    ObjectType.WriteString(aiListWriter.Item(), item);
                }
                aiListWriter.Finish();
            }
            else
            {
                writer.Nodes("AiList", 0).Finish();
            }
            if (obj.AiWeights != null)
            {
                var aiWeightsWriter = writer.Nodes("AiWeights", obj.AiWeights.Count);
                foreach (var item in obj.AiWeights)
                {
                    ObjectType.WriteInt32(aiWeightsWriter.Item(), item);
                }
                aiWeightsWriter.Finish();
            }
            else
            {
                writer.Nodes("AiWeights", 0).Finish();
            }
        }

        /// <summary>
        /// All four lists are cleared and then refilled in place. The source lists must not be null
        /// here, because clone iterates them directly.
        /// </summary>
        public static object CloneMapRandomNpcPoolInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapRandomNpcPoolInfo();

                return null;
            }

            MapRandomNpcPoolInfo src = (MapRandomNpcPoolInfo)source;

            // A given target is changed in place. Its lists are refilled, not replaced, so
            // references held to them stay valid.
            MapRandomNpcPoolInfo obj = target != null ? (MapRandomNpcPoolInfo)target : new MapRandomNpcPoolInfo();

            obj.MapId = src.MapId;
            // Precondition: target must not be the source itself. Otherwise each Clear empties the
            // list that the next loop reads from, and all four lists end empty.
            obj.NpcList.Clear();
            foreach (var item in src.NpcList)
            {
                obj.NpcList.Add(item);
            }
            obj.NpcWeights.Clear();
            foreach (var item in src.NpcWeights)
            {
                obj.NpcWeights.Add(item);
            }
            // Ints and a string key, so plain assignment gives a separate copy.
            obj.Count = src.Count;
            obj.CheckTime = src.CheckTime;
            obj.AiList.Clear();
            foreach (var item in src.AiList)
            {
                obj.AiList.Add(item);
            }
            obj.AiWeights.Clear();
            foreach (var item in src.AiWeights)
            {
                obj.AiWeights.Add(item);
            }

            return obj;
        }

        /// <summary>
        /// Paired lists are compared one at a time and in order. A difference in any single weight
        /// makes the pools unequal.
        /// </summary>
        public static bool ObjectEqualsMapRandomNpcPoolInfo(object obj1, object obj2)
        {
            MapRandomNpcPoolInfo v1 = (MapRandomNpcPoolInfo)obj1;
            MapRandomNpcPoolInfo v2 = (MapRandomNpcPoolInfo)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // MapId is checked first, so pools for different maps return false before any list is
            // compared.
            if (v1.MapId != v2.MapId) return false;
            if (v1.NpcList.Count != v2.NpcList.Count) return false;
            for (int i = 0; i < v1.NpcList.Count; i++)
            {
                if (v1.NpcList[i] != v2.NpcList[i]) return false;
            }
            // Weights are checked apart from the names. Equal names with weights [5,1] against
            // [1,5] return false.
            if (v1.NpcWeights.Count != v2.NpcWeights.Count) return false;
            for (int i = 0; i < v1.NpcWeights.Count; i++)
            {
                if (v1.NpcWeights[i] != v2.NpcWeights[i]) return false;
            }
            // Count and CheckTime are compared between the NPC and AI lists, in field order.
            if (v1.Count != v2.Count) return false;
            if (v1.CheckTime != v2.CheckTime) return false;
            if (v1.AiList.Count != v2.AiList.Count) return false;
            for (int i = 0; i < v1.AiList.Count; i++)
            {
                if (v1.AiList[i] != v2.AiList[i]) return false;
            }
            if (v1.AiWeights.Count != v2.AiWeights.Count) return false;
            for (int i = 0; i < v1.AiWeights.Count; i++)
            {
                if (v1.AiWeights[i] != v2.AiWeights[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// The exchange may swap in whole new list instances, unlike clone, which refills the
        /// existing ones.
        /// </summary>
        public static void ExchangeMapRandomNpcPoolInfo(object obj, IExchange ex)
        {
            MapRandomNpcPoolInfo SelfObj = (MapRandomNpcPoolInfo)obj;
            if (SelfObj == null)
                return;

            SelfObj.MapId = (string)ex.Exchange("MapId", SelfObj.MapId);
            // Each list cast needs the matching List type back from the exchange. A List<string>
            // returned for a weights field throws InvalidCastException.
            SelfObj.NpcList = (List<string>)ex.Exchange("NpcList", SelfObj.NpcList);
            SelfObj.NpcWeights = (List<int>)ex.Exchange("NpcWeights", SelfObj.NpcWeights);
            SelfObj.Count = (int)ex.Exchange("Count", SelfObj.Count);
            SelfObj.CheckTime = (int)ex.Exchange("CheckTime", SelfObj.CheckTime);
            SelfObj.AiList = (List<string>)ex.Exchange("AiList", SelfObj.AiList);
            SelfObj.AiWeights = (List<int>)ex.Exchange("AiWeights", SelfObj.AiWeights);
        }
    }

    /// <summary>
    /// Container for the gatherable items of an area. Each item is read, written, cloned and
    /// compared through MapTreasureItemTypeInfo.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域采集品",
        Name = "Treasures",
        DisplayName = "区域采集品",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapTreasureInfo",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_TREASURE_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapTreasureInfo
    {
        /// <summary>
        /// Holds MapTreasureItem objects themselves, not keys. Each item carries its own Treasure
        /// key and Rate.
        /// </summary>
        [DataMember]
        [DesignMember("采集品列表", Description = "")]
        [Config(typeof(MapTreasureItem)), DesignIndex(1), DesignEditor("TableCell"), Required]
        [DesignWidth(250), DesignHeight(150), CollectionCountMember("EntryNum"), DesignArray]
        [DesignMemberConfig(ConfigConst.OBJECT_LIST_EX)]
        public List<MapTreasureItem> Treasures = new List<MapTreasureItem>();

        /// <summary>
        /// Starts from the inline empty list, so an empty stored group gives an empty Treasures
        /// list.
        /// </summary>
        public static object ReadMapTreasureInfo(IDataReader reader)
        {
            MapTreasureInfo obj = new MapTreasureInfo();

            foreach (var item in reader.Nodes("Treasures"))
            {
                // One item is built per stored node, and the list keeps the order in which the
                // reader yields them.
                obj.Treasures.Add((MapTreasureItem)MapModelFormatter.MapTreasureItemTypeInfo.Read(item));
            }

            return obj;
        }

        public static void WriteMapTreasureInfo(IDataWriter writer, object value)
        {
            MapTreasureInfo obj = (MapTreasureInfo)value;
            if (obj == null)
                return;

            if (obj.Treasures != null)
            {
                // The group is opened with the item count, filled with one Item() per treasure,
                // then closed with Finish.
                var treasuresWriter = writer.Nodes("Treasures", obj.Treasures.Count);
                foreach (var item in obj.Treasures)
                {
                    // Each item is written by its type info into its own item node, so an item's
                    // fields never mix with this container's nodes.
                    MapModelFormatter.MapTreasureItemTypeInfo.Write(treasuresWriter.Item(), item);
                }
                treasuresWriter.Finish();
            }
            else
            {
                writer.Nodes("Treasures", 0).Finish();
            }
        }

        public static object CloneMapTreasureInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapTreasureInfo();

                return null;
            }

            MapTreasureInfo src = (MapTreasureInfo)source;

            // A given target is changed in place and returned. Its list is cleared and refilled,
            // not replaced.
            MapTreasureInfo obj = target != null ? (MapTreasureInfo)target : new MapTreasureInfo();

            // Precondition: target must differ from source, or this Clear empties the list the
            // loop below reads.
            obj.Treasures.Clear();
            // Each item is cloned into a new object, so the copy holds no item references shared
            // with the source.
            foreach (var item in src.Treasures)
            {
                obj.Treasures.Add((MapTreasureItem)MapModelFormatter.MapTreasureItemTypeInfo.Clone(item, null, autoNew));
            }

            return obj;
        }

        public static bool ObjectEqualsMapTreasureInfo(object obj1, object obj2)
        {
            MapTreasureInfo v1 = (MapTreasureInfo)obj1;
            MapTreasureInfo v2 = (MapTreasureInfo)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // Counts are compared first, so a shorter list returns false before any items are
            // compared.
            if (v1.Treasures.Count != v2.Treasures.Count) return false;
            for (int i = 0; i < v1.Treasures.Count; i++)
            {
                // Items are paired by position, not by Treasure key, so the same items in a
                // different order give false.
                if (!MapModelFormatter.MapTreasureItemTypeInfo.ObjectEquals(v1.Treasures[i], v2.Treasures[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// A null object is skipped, so no key reaches the exchange for it.
        /// </summary>
        public static void ExchangeMapTreasureInfo(object obj, IExchange ex)
        {
            MapTreasureInfo SelfObj = (MapTreasureInfo)obj;
            if (SelfObj == null)
                return;

            // May replace the whole list reference, unlike clone. The returned object must be a
            // List<MapTreasureItem>, or the cast throws.
            SelfObj.Treasures = (List<MapTreasureItem>)ex.Exchange("Treasures", SelfObj.Treasures);
        }
    }

    /// <summary>
    /// One gatherable item and its drop rate. It shares its storage name with MapTreasureInfo.
    /// </summary>
    [DesignObject(
        TypeDesc = "区域采集品",
        Name = "TreasureItem",
        DisplayName = "区域采集品",
        IconName = DesignerTypes.NpcInfo,
        DefaultValueMethod = "DefaultMapTreasureItem",
        DataSource = ConfigConst.MAP_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_TREASURE_WMG,
        DataFilter = ConfigConst.MAP_DATAFILTER,
        DataCategory = ConfigConst.MAP_CATEGORY,
        TableGroup = DataTableGroups.MapGroup,
        ObjectNamePattern = ConfigConst.NPC_NAME_PATTERN
        )]
    public class MapTreasureItem
    {
        /// <summary>
        /// Key of a TreasureInfo, resolved by GetTreasureObject, and copied and compared as text.
        /// </summary>
        [DataMember]
        [DesignMember("采集品", Description = "采集品")]
        [Config(typeof(string)), DesignIndex(1), DesignEditor("ObjectReference", typeof(TreasureInfo)), Required, DesignOrder(1)]
        [DesignWidth(250), DesignHeight(150), EditorSourcing("Obj_Treasure"), DisplayKey(0)]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX)]
        public string Treasure;

        /// <summary>
        /// The rate is stored as a float with no range check here.
        /// </summary>
        [DataMember]
        [DesignMember("概率", Description = "获得概率")]
        [Config(typeof(float)), DesignIndex(2), DesignEditor("Label"), Required, DesignOrder(2)]
        [DesignWidth(60), DesignHeight(150)]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX)]
        public float Rate;

        /// <summary>
        /// Returns null when Treasure does not resolve to a TreasureInfo, through the as cast.
        /// </summary>
        public TreasureInfo GetTreasureObject()
        {
            return DataStorage.GetObject(Treasure, typeof(TreasureInfo)) as TreasureInfo;
        }

        /// <summary>
        /// Builds a new item from two named nodes, which must match the names Write uses.
        /// </summary>
        public static object ReadMapTreasureItem(IDataReader reader)
        {
            MapTreasureItem obj = new MapTreasureItem();

            obj.Treasure = ObjectType.ReadString(reader.Node("Treasure"));
            // ReadSingle pairs with WriteSingle in Write, so the rate keeps float precision across
            // storage.
            obj.Rate = ObjectType.ReadSingle(reader.Node("Rate"));

            return obj;
        }

        /// <summary>
        /// A null item writes nothing, which leaves the item node empty inside the container's
        /// group.
        /// </summary>
        public static void WriteMapTreasureItem(IDataWriter writer, object value)
        {
            MapTreasureItem obj = (MapTreasureItem)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Treasure"), obj.Treasure);
            ObjectType.WriteSingle(writer.Node("Rate"), obj.Rate);
        }

        /// <summary>
        /// Null source: autoNew picks a new item or null. MapTreasureInfo's clone calls this with a
        /// null target, so each copied item is new.
        /// </summary>
        public static object CloneMapTreasureItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MapTreasureItem();

                return null;
            }

            MapTreasureItem src = (MapTreasureItem)source;

            MapTreasureItem obj = target != null ? (MapTreasureItem)target : new MapTreasureItem();

            // A string key and a float, so plain assignment gives a fully separate copy.
            obj.Treasure = src.Treasure;
            obj.Rate = src.Rate;

            return obj;
        }

        public static bool ObjectEqualsMapTreasureItem(object obj1, object obj2)
        {
            MapTreasureItem v1 = (MapTreasureItem)obj1;
            MapTreasureItem v2 = (MapTreasureItem)obj2;

            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // String contents comparison. The key is checked before the rate.
            if (v1.Treasure != v2.Treasure) return false;
            // Uses exact float equality, so NaN rates never compare equal, and 0.1f is not equal
            // to a rate computed as 0.3f-0.2f.
            if (!(v1.Rate == v2.Rate)) return false;

            return true;
        }

        /// <summary>
        /// A null object is skipped, so no keys reach the exchange for it.
        /// </summary>
        public static void ExchangeMapTreasureItem(object obj, IExchange ex)
        {
            MapTreasureItem SelfObj = (MapTreasureItem)obj;
            if (SelfObj == null)
                return;

            SelfObj.Treasure = (string)ex.Exchange("Treasure", SelfObj.Treasure);
            // Unboxing with (float) needs a boxed float. A boxed double, even one holding the same
            // value, throws InvalidCastException.
            SelfObj.Rate = (float)ex.Exchange("Rate", SelfObj.Rate);
        }
    }
}
