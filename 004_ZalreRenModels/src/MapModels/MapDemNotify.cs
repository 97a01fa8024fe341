/*
 * Holds one map's demonization state: a map identifier, a skill identifier, two lists of map
 * blocks, two counters, a time value and a level. The static Read and Write methods mirror each
 * other and visit the same named nodes in the same order. Each MapBlockInfo is handed to
 * MapModelFormatter.MapBlockInfoTypeInfo. Clone fills a given or new object and copies the block
 * lists entry by entry through that formatter. ObjectEquals compares every field, and compares the
 * lists in order, element by element. Exchange passes each field through an IExchange under its
 * field name and stores what comes back. The two Get methods resolve the stored string identifiers
 * through DataStorage.
 */
namespace ZalreRen.Models.MapModels
{
    using System.Collections.Generic;
    using Melvitor;

    public class MapDemNotify
    {
        /// <summary>
        /// 地图
        /// </summary>
        public string Map;
        /// <summary>
        /// Both block lists start empty rather than null. Clone and ObjectEquals read their Count
        /// and items directly, so they need non-null lists on both objects.
        /// </summary>
        public List<MapBlockInfo> DemonizationLocations = new List<MapBlockInfo>();
        public int DemonizationSortId;
        public int DemonizationNum;
        /// <summary>
        /// 妖化区域
        /// </summary>
        public List<MapBlockInfo> DemonizationMapBlocks = new List<MapBlockInfo>();
        /// <summary>
        /// 开启地图机会的时间
        /// </summary>
        public int LastDemonizationTime;
        /// <summary>
        /// 妖化等级
        /// </summary>
        public DemonizationLevelType DemonizationLv;
        /// <summary>
        /// 妖化技能
        /// </summary>
        public string DemonizationSkill;
    /// <summary>
    /// 获取 Map 对象
    /// </summary>
    public MapConfigInfo GetMapObject()
        {
            // Treats Map as the identifier of a MapConfigInfo. The as cast gives null, not an
            // exception, when the stored object is of another type.
            return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo;
        }
    /// <summary>
    /// 获取 DemonizationSkill 对象
    /// </summary>
    public DemonizationSkillInfo GetDemonizationSkillObject()
        {
            // Same lookup for DemonizationSkill. A result of another type also comes back as null.
            return DataStorage.GetObject(DemonizationSkill, typeof(DemonizationSkillInfo)) as DemonizationSkillInfo;
        }
    /// <summary>
    /// MapDemNotify读取
    /// </summary>
    public static object ReadMapDemNotify(IDataReader reader)
        {
            MapDemNotify obj = new MapDemNotify();
            // Each scalar comes from the child node of the same name, in the same order that Write
            // emits them.
            obj.Map = ObjectType.ReadString(reader.Node("Map"));
            obj.DemonizationSortId = ObjectType.ReadInt32(reader.Node("DemonizationSortId"));
            // One MapBlockInfo is appended per child node, so stored order is kept. With no
            // children the list stays as the empty list from the field initializer.
            foreach (var child in reader.Nodes("DemonizationLocations"))
            {
                obj.DemonizationLocations.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(child));
            }
            // DemonizationNum sits between the two lists here, matching its position in Write.
            obj.DemonizationNum = ObjectType.ReadInt32(reader.Node("DemonizationNum"));
            foreach (var child in reader.Nodes("DemonizationMapBlocks"))
            {
                obj.DemonizationMapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(child));
            }
            obj.LastDemonizationTime = ObjectType.ReadInt32(reader.Node("LastDemonizationTime"));
            // ReadEnum returns object, so the value is cast back to DemonizationLevelType.
            obj.DemonizationLv = (DemonizationLevelType)ObjectType.ReadEnum(reader.Node("DemonizationLv"), typeof(DemonizationLevelType));
            obj.DemonizationSkill = ObjectType.ReadString(reader.Node("DemonizationSkill"));
            return obj;
        }
    /// <summary>
    /// MapDemNotify写入
    /// </summary>
    public static void WriteMapDemNotify(IDataWriter writer, object value)
        {
            MapDemNotify obj = (MapDemNotify)value;
            // A null value writes nothing at all, not even empty nodes. A value of another type
            // has already failed at the cast above with InvalidCastException.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Map"), obj.Map);
            ObjectType.WriteInt32(writer.Node("DemonizationSortId"), obj.DemonizationSortId);
            // A null list is written as a zero-length array, the same as an empty one. The read
            // loop then adds nothing, so both come back as an empty list.
            if (obj.DemonizationLocations != null)
            {
                // The element count is declared before any Item is taken. One Item is requested
                // per element, and Finish closes the array after the last one.
                var arr = writer.Nodes("DemonizationLocations", obj.DemonizationLocations.Count);
                foreach (var item in obj.DemonizationLocations)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("DemonizationLocations", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("DemonizationNum"), obj.DemonizationNum);
            if (obj.DemonizationMapBlocks != null)
            {
                var arr = writer.Nodes("DemonizationMapBlocks", obj.DemonizationMapBlocks.Count);
                foreach (var item in obj.DemonizationMapBlocks)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("DemonizationMapBlocks", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("LastDemonizationTime"), obj.LastDemonizationTime);
            ObjectType.WriteEnum(writer.Node("DemonizationLv"), obj.DemonizationLv);
            ObjectType.WriteString(writer.Node("DemonizationSkill"), obj.DemonizationSkill);
        }
    /// <summary>
    /// 克隆MapDemNotify
    /// </summary>
    public static object CloneMapDemNotify(object source, object target, bool autoNew)
        {
            // With no source, autoNew picks between a fresh default object and null. Any target
            // passed in is ignored and left unchanged.
            if (source == null) return autoNew ? new MapDemNotify() : null;
            MapDemNotify sourceObj = (MapDemNotify)source;
            // A supplied target is filled in place and returned. Otherwise a new object is built.
            MapDemNotify targetObj = target != null ? (MapDemNotify)target : new MapDemNotify();
            
            // Strings are immutable in .NET, so copying the references of Map and
            // DemonizationSkill is a full copy.
            targetObj.Map = sourceObj.Map;
            targetObj.DemonizationSortId = sourceObj.DemonizationSortId;
            // Clearing first makes the target hold exactly the source's blocks. A target with 3
            // old blocks cloned from a source with 2 ends with 2, not 5. Each block goes through
            // the formatter's Clone with a null target instead of being added by reference.
            targetObj.DemonizationLocations.Clear();
            foreach (var srcItem in sourceObj.DemonizationLocations)
            {
                targetObj.DemonizationLocations.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(srcItem, null, autoNew));
            }
            targetObj.DemonizationNum = sourceObj.DemonizationNum;
            targetObj.DemonizationMapBlocks.Clear();
            foreach (var srcItem in sourceObj.DemonizationMapBlocks)
            {
                targetObj.DemonizationMapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(srcItem, null, autoNew));
            }
            targetObj.LastDemonizationTime = sourceObj.LastDemonizationTime;
            targetObj.DemonizationLv = sourceObj.DemonizationLv;
            targetObj.DemonizationSkill = sourceObj.DemonizationSkill;
            return targetObj;
        }
    /// <summary>
    /// 检测MapDemNotify是否匹配
    /// </summary>
    public static bool ObjectEqualsMapDemNotify(object obj1, object obj2)
        {
            MapDemNotify source = (MapDemNotify)obj1;
            MapDemNotify target = (MapDemNotify)obj2;
            // Two nulls count as equal and a single null as unequal. Past this point both objects'
            // lists are read without null checks.
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            // String != compares contents ordinally, and two null strings compare equal.
            if (source.Map != target.Map) return false;
            if (source.DemonizationSortId != target.DemonizationSortId) return false;
            // The count check runs before the loop, so indexing the target by source positions
            // stays in range. Comparison is by position, so the same blocks in a different order
            // give false.
            if (source.DemonizationLocations.Count != target.DemonizationLocations.Count) return false;
            for (int i = 0; i < source.DemonizationLocations.Count; i++)
            {
                if (!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(source.DemonizationLocations[i], target.DemonizationLocations[i])) return false;
            }
            if (source.DemonizationNum != target.DemonizationNum) return false;
            if (source.DemonizationMapBlocks.Count != target.DemonizationMapBlocks.Count) return false;
            for (int i = 0; i < source.DemonizationMapBlocks.Count; i++)
            {
                if (!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(source.DemonizationMapBlocks[i], target.DemonizationMapBlocks[i])) return false;
            }
            if (source.LastDemonizationTime != target.LastDemonizationTime) return false;
            if (source.DemonizationLv != target.DemonizationLv) return false;
            if (source.DemonizationSkill != target.DemonizationSkill) return false;
            return true;
        }
    /// <summary>
    /// 交换MapDemNotify
    /// </summary>
    public static void ExchangeMapDemNotify(object obj, IExchange ex)
        {
            MapDemNotify val = (MapDemNotify)obj;
            // A null object is skipped. Otherwise every field is replaced by what ex.Exchange
            // returns under its name, including both list references.
            if (val == null) return;
            val.Map = (string)ex.Exchange("Map", val.Map);
            // Value-type fields are boxed on the way in and unboxed on the way out. Exchange must
            // therefore return a boxed int here; a boxed long, for example, fails the unboxing
            // cast.
            val.DemonizationSortId = (int)ex.Exchange("DemonizationSortId", val.DemonizationSortId);
            // The explicit cast requires a List<MapBlockInfo> or null back and throws
            // InvalidCastException for any other type.
            val.DemonizationLocations = (List<MapBlockInfo>)ex.Exchange("DemonizationLocations", val.DemonizationLocations);
            val.DemonizationNum = (int)ex.Exchange("DemonizationNum", val.DemonizationNum);
            val.DemonizationMapBlocks = (List<MapBlockInfo>)ex.Exchange("DemonizationMapBlocks", val.DemonizationMapBlocks);
            val.LastDemonizationTime = (int)ex.Exchange("LastDemonizationTime", val.LastDemonizationTime);
            val.DemonizationLv = (DemonizationLevelType)ex.Exchange("DemonizationLv", val.DemonizationLv);
            val.DemonizationSkill = (string)ex.Exchange("DemonizationSkill", val.DemonizationSkill);
        }
    }
}
