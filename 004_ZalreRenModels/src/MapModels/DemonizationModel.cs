/*
 * Holds map-related data records and, for each one, the same five static hooks. Read builds a new
 * object from named reader nodes. Write emits the same node names in the same order. Clone copies
 * into a given target or a new instance. ObjectEquals compares field by field. Exchange passes
 * each field through an IExchange and stores the value it returns. Fields of these nested model
 * types go through the TypeInfo entries on MapModelFormatter instead of direct calls. String
 * fields that have a Get...Object method are keys, resolved through Melvitor.DataStorage each time
 * the method is called.
 */
namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// Groups one DemonizationAfterInfoItem per level. Any slot may be null, for example after
    /// cloning a null slot with autoNew false.
    /// </summary>
    public class DemonizationAfterInfo
    {
        public DemonizationAfterInfoItem Lv1;
        public DemonizationAfterInfoItem Lv2;
        public DemonizationAfterInfoItem Lv3;
        /// <summary>
        /// Maps a DemonizationLevelType to its slot. Any other enum value returns null, and so does
        /// an empty slot, so callers must null-check the result whichever way they got here.
        /// </summary>
        public DemonizationAfterInfoItem GetItem(DemonizationLevelType type)
        {
            switch (type)
            {
                case DemonizationLevelType.Lv1: return Lv1;
                case DemonizationLevelType.Lv2: return Lv2;
                case DemonizationLevelType.Lv3: return Lv3;
                default: return null;
            }
        }

        /// <summary>
        /// Reads the Lv1, Lv2 and Lv3 nodes in that order, each through the registered item
        /// TypeInfo. The item's node layout is therefore decided by that TypeInfo, not here.
        /// </summary>
        public static object ReadDemonizationAfterInfo(Melvitor.IDataReader reader)
        {
            DemonizationAfterInfo info = new DemonizationAfterInfo();
            info.Lv1 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Read(reader.Node("Lv1"));
            info.Lv2 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Read(reader.Node("Lv2"));
            info.Lv3 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Read(reader.Node("Lv3"));
            return info;
        }

        /// <summary>
        /// The cast runs before the null check, so a non-null object of another type throws
        /// InvalidCastException. A null value writes nothing at all, not even empty Lv nodes.
        /// </summary>
        public static void WriteDemonizationAfterInfo(Melvitor.IDataWriter writer, object value)
        {
            DemonizationAfterInfo info = (DemonizationAfterInfo)value;
            if (info == null) return;
            MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Write(writer.Node("Lv1"), info.Lv1);
            MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Write(writer.Node("Lv2"), info.Lv2);
            MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Write(writer.Node("Lv3"), info.Lv3);
        }

        /// <summary>
        /// If source is null, autoNew decides between a fresh empty object and null. Otherwise
        /// target is filled in place when one is given. Each level is cloned with a null target, so
        /// the item objects already in the target are replaced, not updated. Example: source.Lv2 is
        /// null, autoNew is false and target.Lv2 is set; target.Lv2 ends up null.
        /// </summary>
        public static object CloneDemonizationAfterInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DemonizationAfterInfo() : null;
            DemonizationAfterInfo from = (DemonizationAfterInfo)source;
            DemonizationAfterInfo to = target != null ? (DemonizationAfterInfo)target : new DemonizationAfterInfo();
            to.Lv1 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Clone(from.Lv1, null, autoNew);
            to.Lv2 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Clone(from.Lv2, null, autoNew);
            to.Lv3 = (DemonizationAfterInfoItem)MapModelFormatter.DemonizationAfterInfoItemTypeInfo.Clone(from.Lv3, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two nulls are equal and one null against a value is unequal. Otherwise all three levels
        /// must match under the item TypeInfo's equality, and the &amp;&amp; chain stops at the
        /// first level that differs.
        /// </summary>
        public static bool ObjectEqualsDemonizationAfterInfo(object obj1, object obj2)
        {
            DemonizationAfterInfo left = (DemonizationAfterInfo)obj1;
            DemonizationAfterInfo right = (DemonizationAfterInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            return MapModelFormatter.DemonizationAfterInfoItemTypeInfo.ObjectEquals(left.Lv1, right.Lv1)
                && MapModelFormatter.DemonizationAfterInfoItemTypeInfo.ObjectEquals(left.Lv2, right.Lv2)
                && MapModelFormatter.DemonizationAfterInfoItemTypeInfo.ObjectEquals(left.Lv3, right.Lv3);
        }

        /// <summary>
        /// Each level is handed to the exchange under its node name and replaced by what comes
        /// back. The cast means the exchange must return a DemonizationAfterInfoItem or null for
        /// these keys.
        /// </summary>
        public static void ExchangeDemonizationAfterInfo(object obj, Melvitor.IExchange ex)
        {
            DemonizationAfterInfo info = (DemonizationAfterInfo)obj;
            if (info == null) return;
            info.Lv1 = (DemonizationAfterInfoItem)ex.Exchange("Lv1", info.Lv1);
            info.Lv2 = (DemonizationAfterInfoItem)ex.Exchange("Lv2", info.Lv2);
            info.Lv3 = (DemonizationAfterInfoItem)ex.Exchange("Lv3", info.Lv3);
        }
    }

    /// <summary>
    /// AfterMaterial and AfterMonster are keys into Melvitor.DataStorage, not the objects themselves.
    /// Clone and equality work on the keys only.
    /// </summary>
    public class DemonizationAfterInfoItem
    {
        public string AfterMaterial;
        public string AfterMonster;
        /// <summary>
        /// Looks the key up on every call with no caching. The as cast turns an object of another
        /// type into null instead of throwing.
        /// </summary>
        public ZalreRen.Models.CoreModels.MaterialAreaInfo GetAfterMaterialObject() { return Melvitor.DataStorage.GetObject(AfterMaterial, typeof(ZalreRen.Models.CoreModels.MaterialAreaInfo)) as ZalreRen.Models.CoreModels.MaterialAreaInfo; }
        public ZalreRen.Models.ZoneModel.ZoneInfo GetAfterMonsterObject() { return Melvitor.DataStorage.GetObject(AfterMonster, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo; }

        /// <summary>
        /// Node names here must stay identical to the ones in WriteDemonizationAfterInfoItem, or
        /// saved data will not read back.
        /// </summary>
        public static object ReadDemonizationAfterInfoItem(Melvitor.IDataReader reader)
        {
            DemonizationAfterInfoItem item = new DemonizationAfterInfoItem();
            item.AfterMaterial = Melvitor.ObjectType.ReadString(reader.Node("AfterMaterial"));
            item.AfterMonster = Melvitor.ObjectType.ReadString(reader.Node("AfterMonster"));
            return item;
        }

        public static void WriteDemonizationAfterInfoItem(Melvitor.IDataWriter writer, object value)
        {
            DemonizationAfterInfoItem item = (DemonizationAfterInfoItem)value;
            if (item == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("AfterMaterial"), item.AfterMaterial);
            Melvitor.ObjectType.WriteString(writer.Node("AfterMonster"), item.AfterMonster);
        }

        /// <summary>
        /// Strings are immutable, so copying the two references gives a full copy. A given target
        /// is overwritten in place.
        /// </summary>
        public static object CloneDemonizationAfterInfoItem(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DemonizationAfterInfoItem() : null;
            DemonizationAfterInfoItem from = (DemonizationAfterInfoItem)source;
            DemonizationAfterInfoItem to = target != null ? (DemonizationAfterInfoItem)target : new DemonizationAfterInfoItem();
            to.AfterMaterial = from.AfterMaterial;
            to.AfterMonster = from.AfterMonster;
            return to;
        }

        /// <summary>
        /// String == compares contents, so equal keys from different instances match, and null
        /// matches only null.
        /// </summary>
        public static bool ObjectEqualsDemonizationAfterInfoItem(object obj1, object obj2)
        {
            DemonizationAfterInfoItem left = (DemonizationAfterInfoItem)obj1;
            DemonizationAfterInfoItem right = (DemonizationAfterInfoItem)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.AfterMaterial == right.AfterMaterial && left.AfterMonster == right.AfterMonster;
        }

        public static void ExchangeDemonizationAfterInfoItem(object obj, Melvitor.IExchange ex)
        {
            DemonizationAfterInfoItem item = (DemonizationAfterInfoItem)obj;
            if (item == null) return;
            item.AfterMaterial = (string)ex.Exchange("AfterMaterial", item.AfterMaterial);
            item.AfterMonster = (string)ex.Exchange("AfterMonster", item.AfterMonster);
        }
    }

    /// <summary>
    /// Per-map record: a map key, several integer counters, and an ordered message log. MsgLog
    /// starts as an empty list, so Read and Clone can Add to it straight away. Exchange can replace
    /// it with whatever list the exchange returns.
    /// </summary>
    public class DemonizationInfo
    {
        public string Map;
        public int sortID;
        public int MaterialCount;
        public int MonsterCount;
        public int Day;
        public int LimitNum;
        /// <summary>
        /// Resolves Map through DataStorage on each call and gives null when the stored object is
        /// not a MapConfigInfo.
        /// </summary>
        public MapConfigInfo GetMapObject() { return Melvitor.DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }
        public System.Collections.Generic.List<DemonizationMsgLogInfo> MsgLog = new System.Collections.Generic.List<DemonizationMsgLogInfo>();

        /// <summary>
        /// Reads the scalar nodes in the same order Write emits them, then appends one log entry
        /// per MsgLog array node. The list comes from the field initializer and starts empty, so
        /// entries are never duplicated.
        /// </summary>
        public static object ReadDemonizationInfo(Melvitor.IDataReader reader)
        {
            DemonizationInfo info = new DemonizationInfo();
            info.Map = Melvitor.ObjectType.ReadString(reader.Node("Map"));
            info.sortID = Melvitor.ObjectType.ReadInt32(reader.Node("sortID"));
            info.MaterialCount = Melvitor.ObjectType.ReadInt32(reader.Node("MaterialCount"));
            info.MonsterCount = Melvitor.ObjectType.ReadInt32(reader.Node("MonsterCount"));
            info.Day = Melvitor.ObjectType.ReadInt32(reader.Node("Day"));
            info.LimitNum = Melvitor.ObjectType.ReadInt32(reader.Node("LimitNum"));
            // The number of entries is whatever the reader's node sequence yields. Zero nodes
            // leaves MsgLog as an empty list.
            foreach (Melvitor.IDataReader node in reader.Nodes("MsgLog"))
            {
                info.MsgLog.Add((DemonizationMsgLogInfo)MapModelFormatter.DemonizationMsgLogInfoTypeInfo.Read(node));
            }
            return info;
        }

        public static void WriteDemonizationInfo(Melvitor.IDataWriter writer, object value)
        {
            DemonizationInfo info = (DemonizationInfo)value;
            if (info == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("Map"), info.Map);
            Melvitor.ObjectType.WriteInt32(writer.Node("sortID"), info.sortID);
            Melvitor.ObjectType.WriteInt32(writer.Node("MaterialCount"), info.MaterialCount);
            Melvitor.ObjectType.WriteInt32(writer.Node("MonsterCount"), info.MonsterCount);
            Melvitor.ObjectType.WriteInt32(writer.Node("Day"), info.Day);
            Melvitor.ObjectType.WriteInt32(writer.Node("LimitNum"), info.LimitNum);
            // A null list still writes a MsgLog array of length 0. Null and empty therefore
            // produce the same output, and Read turns both into an empty list.
            if (info.MsgLog != null)
            {
                // The element count is declared before any item is written, and the loop then
                // writes exactly that many items before the array is closed.
                Melvitor.IDataArrayWriter array = writer.Nodes("MsgLog", info.MsgLog.Count);
                foreach (DemonizationMsgLogInfo log in info.MsgLog)
                {
                    MapModelFormatter.DemonizationMsgLogInfoTypeInfo.Write(array.Item(), log);
                }
                // Finish closes the array. It must come after the last Item call and before any
                // later sibling node is written.
                array.Finish();
            }
            else
            {
                writer.Nodes("MsgLog", 0).Finish();
            }
        }

        /// <summary>
        /// Scalars are copied directly. The log is rebuilt entry by entry, each entry cloned with a
        /// null target, so the copy never shares entry objects with the source.
        /// </summary>
        public static object CloneDemonizationInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DemonizationInfo() : null;
            DemonizationInfo from = (DemonizationInfo)source;
            DemonizationInfo to = target != null ? (DemonizationInfo)target : new DemonizationInfo();
            to.Map = from.Map;
            to.sortID = from.sortID;
            to.MaterialCount = from.MaterialCount;
            to.MonsterCount = from.MonsterCount;
            to.Day = from.Day;
            to.LimitNum = from.LimitNum;
            // Clearing first keeps a reused target from keeping its old entries. Example: a target
            // with 2 entries cloned from a source with 3 ends with 3 entries, not 5.
            to.MsgLog.Clear();
            foreach (DemonizationMsgLogInfo log in from.MsgLog)
            {
                to.MsgLog.Add((DemonizationMsgLogInfo)MapModelFormatter.DemonizationMsgLogInfoTypeInfo.Clone(log, null, autoNew));
            }
            return to;
        }

        /// <summary>
        /// Scalars and log lengths are compared first, so a mismatch returns false before any entry
        /// comparison runs.
        /// </summary>
        public static bool ObjectEqualsDemonizationInfo(object obj1, object obj2)
        {
            DemonizationInfo left = (DemonizationInfo)obj1;
            DemonizationInfo right = (DemonizationInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            if (left.Map != right.Map || left.sortID != right.sortID || left.MaterialCount != right.MaterialCount
                || left.MonsterCount != right.MonsterCount || left.Day != right.Day || left.LimitNum != right.LimitNum
                || left.MsgLog.Count != right.MsgLog.Count)
            {
                return false;
            }
            // Entries are compared pairwise by index, so the same entries in a different order
            // make the two records unequal.
            for (int i = 0; i < left.MsgLog.Count; i++)
            {
                if (!MapModelFormatter.DemonizationMsgLogInfoTypeInfo.ObjectEquals(left.MsgLog[i], right.MsgLog[i])) return false;
            }
            return true;
        }

        public static void ExchangeDemonizationInfo(object obj, Melvitor.IExchange ex)
        {
            DemonizationInfo info = (DemonizationInfo)obj;
            if (info == null) return;
            info.Map = (string)ex.Exchange("Map", info.Map);
            info.sortID = (int)ex.Exchange("sortID", info.sortID);
            info.MaterialCount = (int)ex.Exchange("MaterialCount", info.MaterialCount);
            info.MonsterCount = (int)ex.Exchange("MonsterCount", info.MonsterCount);
            info.Day = (int)ex.Exchange("Day", info.Day);
            info.LimitNum = (int)ex.Exchange("LimitNum", info.LimitNum);
            // The list is exchanged as one value, not element by element, and the returned list
            // replaces the field as a whole.
            info.MsgLog = (System.Collections.Generic.List<DemonizationMsgLogInfo>)ex.Exchange("MsgLog", info.MsgLog);
        }
    }

    /// <summary>
    /// One log line: a number, a message key resolved to MsgTipLogInfo by GetMsgObject, and a
    /// ViewEffType value.
    /// </summary>
    public class DemonizationMsgLogInfo
    {
        public int Num;
        public string Msg;
        public ZalreRen.Models.ViewModels.ViewEffType Eff;
        public ZalreRen.Models.ViewModels.MsgTipLogInfo GetMsgObject() { return Melvitor.DataStorage.GetObject(Msg, typeof(ZalreRen.Models.ViewModels.MsgTipLogInfo)) as ZalreRen.Models.ViewModels.MsgTipLogInfo; }

        public static object ReadDemonizationMsgLogInfo(Melvitor.IDataReader reader)
        {
            DemonizationMsgLogInfo log = new DemonizationMsgLogInfo();
            log.Num = Melvitor.ObjectType.ReadInt32(reader.Node("Num"));
            log.Msg = Melvitor.ObjectType.ReadString(reader.Node("Msg"));
            // ReadEnum takes the target enum type and returns a boxed value, which this cast
            // unboxes to ViewEffType.
            log.Eff = (ZalreRen.Models.ViewModels.ViewEffType)Melvitor.ObjectType.ReadEnum(reader.Node("Eff"), typeof(ZalreRen.Models.ViewModels.ViewEffType));
            return log;
        }

        public static void WriteDemonizationMsgLogInfo(Melvitor.IDataWriter writer, object value)
        {
            DemonizationMsgLogInfo log = (DemonizationMsgLogInfo)value;
            if (log == null) return;
            Melvitor.ObjectType.WriteInt32(writer.Node("Num"), log.Num);
            Melvitor.ObjectType.WriteString(writer.Node("Msg"), log.Msg);
            Melvitor.ObjectType.WriteEnum(writer.Node("Eff"), log.Eff);
        }

        /// <summary>
        /// All three fields are value types or immutable strings, so copying them directly gives an
        /// independent clone.
        /// </summary>
        public static object CloneDemonizationMsgLogInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DemonizationMsgLogInfo() : null;
            DemonizationMsgLogInfo from = (DemonizationMsgLogInfo)source;
            DemonizationMsgLogInfo to = target != null ? (DemonizationMsgLogInfo)target : new DemonizationMsgLogInfo();
            to.Num = from.Num;
            to.Msg = from.Msg;
            to.Eff = from.Eff;
            return to;
        }

        public static bool ObjectEqualsDemonizationMsgLogInfo(object obj1, object obj2)
        {
            DemonizationMsgLogInfo left = (DemonizationMsgLogInfo)obj1;
            DemonizationMsgLogInfo right = (DemonizationMsgLogInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Eff is compared as an enum value and Msg by string contents, so two separately read
            // log lines with the same data are equal.
            return left.Num == right.Num && left.Msg == right.Msg && left.Eff == right.Eff;
        }

        public static void ExchangeDemonizationMsgLogInfo(object obj, Melvitor.IExchange ex)
        {
            DemonizationMsgLogInfo log = (DemonizationMsgLogInfo)obj;
            if (log == null) return;
            log.Num = (int)ex.Exchange("Num", log.Num);
            log.Msg = (string)ex.Exchange("Msg", log.Msg);
            log.Eff = (ZalreRen.Models.ViewModels.ViewEffType)ex.Exchange("Eff", log.Eff);
        }
    }

    /// <summary>
    /// Holds a level, an integer weight, a list of plain strings and an info string. Skills starts
    /// as an empty list, so Read and Clone can Add to it straight away.
    /// </summary>
    public class DemonizationSkillInfo
    {
        public DemonizationLevelType Lv;
        public int Weight;
        public System.Collections.Generic.List<string> Skills = new System.Collections.Generic.List<string>();
        public string Info;

        /// <summary>
        /// Reads in the order Lv, Weight, Skills, Info, which is the same order Write emits. Any
        /// reordering must change both methods together.
        /// </summary>
        public static object ReadDemonizationSkillInfo(Melvitor.IDataReader reader)
        {
            DemonizationSkillInfo skill = new DemonizationSkillInfo();
            skill.Lv = (DemonizationLevelType)Melvitor.ObjectType.ReadEnum(reader.Node("Lv"), typeof(DemonizationLevelType));
            skill.Weight = Melvitor.ObjectType.ReadInt32(reader.Node("Weight"));
            // Each array node is read as a plain string, with no TypeInfo involved. An empty array
            // leaves Skills empty.
            foreach (Melvitor.IDataReader node in reader.Nodes("Skills"))
            {
                skill.Skills.Add(Melvitor.ObjectType.ReadString(node));
            }
            skill.Info = Melvitor.ObjectType.ReadString(reader.Node("Info"));
            return skill;
        }

        public static void WriteDemonizationSkillInfo(Melvitor.IDataWriter writer, object value)
        {
            DemonizationSkillInfo skill = (DemonizationSkillInfo)value;
            if (skill == null) return;
            Melvitor.ObjectType.WriteEnum(writer.Node("Lv"), skill.Lv);
            Melvitor.ObjectType.WriteInt32(writer.Node("Weight"), skill.Weight);
            // A null list is written as a Skills array of length 0, so it reads back as an empty
            // list, not as null.
            if (skill.Skills != null)
            {
                Melvitor.IDataArrayWriter array = writer.Nodes("Skills", skill.Skills.Count);
                foreach (string name in skill.Skills)
                {
                    Melvitor.ObjectType.WriteString(array.Item(), name);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Skills", 0).Finish();
            }
            // Info is written after the Skills array has been finished, which keeps the node order
            // Read expects.
            Melvitor.ObjectType.WriteString(writer.Node("Info"), skill.Info);
        }

        /// <summary>
        /// Skills is cleared and then refilled with the source's strings. A reused target drops its
        /// old entries, and the two lists share no list object.
        /// </summary>
        public static object CloneDemonizationSkillInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DemonizationSkillInfo() : null;
            DemonizationSkillInfo from = (DemonizationSkillInfo)source;
            DemonizationSkillInfo to = target != null ? (DemonizationSkillInfo)target : new DemonizationSkillInfo();
            to.Lv = from.Lv;
            to.Weight = from.Weight;
            to.Skills.Clear();
            foreach (string name in from.Skills)
            {
                to.Skills.Add(name);
            }
            to.Info = from.Info;
            return to;
        }

        public static bool ObjectEqualsDemonizationSkillInfo(object obj1, object obj2)
        {
            DemonizationSkillInfo left = (DemonizationSkillInfo)obj1;
            DemonizationSkillInfo right = (DemonizationSkillInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Level, weight and list length are checked first. The loop then compares names by
            // index, so order matters, and Info is only compared once every name has matched.
            if (left.Lv != right.Lv || left.Weight != right.Weight || left.Skills.Count != right.Skills.Count) return false;
            for (int i = 0; i < left.Skills.Count; i++)
            {
                if (left.Skills[i] != right.Skills[i]) return false;
            }
            return left.Info == right.Info;
        }

        public static void ExchangeDemonizationSkillInfo(object obj, Melvitor.IExchange ex)
        {
            DemonizationSkillInfo skill = (DemonizationSkillInfo)obj;
            if (skill == null) return;
            skill.Lv = (DemonizationLevelType)ex.Exchange("Lv", skill.Lv);
            skill.Weight = (int)ex.Exchange("Weight", skill.Weight);
            // The whole list is exchanged as one value, and the returned list replaces the field.
            skill.Skills = (System.Collections.Generic.List<string>)ex.Exchange("Skills", skill.Skills);
            skill.Info = (string)ex.Exchange("Info", skill.Info);
        }
    }

    /// <summary>
    /// Pairs two before-keys, resolved to MaterialAreaInfo and ZoneInfo on demand, with a nested
    /// DemonizationAfterInfo that holds per-level after-keys.
    /// </summary>
    public class DevItemInfo
    {
        public string BeforeMaterial;
        public string BeforeMonster;
        public DemonizationAfterInfo After;
        public ZalreRen.Models.CoreModels.MaterialAreaInfo GetBeforeMaterialObject() { return Melvitor.DataStorage.GetObject(BeforeMaterial, typeof(ZalreRen.Models.CoreModels.MaterialAreaInfo)) as ZalreRen.Models.CoreModels.MaterialAreaInfo; }
        public ZalreRen.Models.ZoneModel.ZoneInfo GetBeforeMonsterObject() { return Melvitor.DataStorage.GetObject(BeforeMonster, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo; }

        public static object ReadDevItemInfo(Melvitor.IDataReader reader)
        {
            DevItemInfo item = new DevItemInfo();
            item.BeforeMaterial = Melvitor.ObjectType.ReadString(reader.Node("BeforeMaterial"));
            item.BeforeMonster = Melvitor.ObjectType.ReadString(reader.Node("BeforeMonster"));
            // The nested After node is read through the registered DemonizationAfterInfo TypeInfo,
            // so its inner layout is decided there.
            item.After = (DemonizationAfterInfo)MapModelFormatter.DemonizationAfterInfoTypeInfo.Read(reader.Node("After"));
            return item;
        }

        public static void WriteDevItemInfo(Melvitor.IDataWriter writer, object value)
        {
            DevItemInfo item = (DevItemInfo)value;
            if (item == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("BeforeMaterial"), item.BeforeMaterial);
            Melvitor.ObjectType.WriteString(writer.Node("BeforeMonster"), item.BeforeMonster);
            // When After is null, the registered TypeInfo's Write receives null. What it emits in
            // that case is decided by that TypeInfo.
            MapModelFormatter.DemonizationAfterInfoTypeInfo.Write(writer.Node("After"), item.After);
        }

        public static object CloneDevItemInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new DevItemInfo() : null;
            DevItemInfo from = (DevItemInfo)source;
            DevItemInfo to = target != null ? (DevItemInfo)target : new DevItemInfo();
            to.BeforeMaterial = from.BeforeMaterial;
            to.BeforeMonster = from.BeforeMonster;
            // After is cloned through its TypeInfo with a null target, so the result's After is a
            // separate object, or null when the source's After is null and autoNew is false.
            to.After = (DemonizationAfterInfo)MapModelFormatter.DemonizationAfterInfoTypeInfo.Clone(from.After, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDevItemInfo(object obj1, object obj2)
        {
            DevItemInfo left = (DevItemInfo)obj1;
            DevItemInfo right = (DevItemInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            // The cheap key comparisons run first, and the nested After comparison only runs when
            // both keys match.
            return left.BeforeMaterial == right.BeforeMaterial
                && left.BeforeMonster == right.BeforeMonster
                && MapModelFormatter.DemonizationAfterInfoTypeInfo.ObjectEquals(left.After, right.After);
        }

        public static void ExchangeDevItemInfo(object obj, Melvitor.IExchange ex)
        {
            DevItemInfo item = (DevItemInfo)obj;
            if (item == null) return;
            item.BeforeMaterial = (string)ex.Exchange("BeforeMaterial", item.BeforeMaterial);
            item.BeforeMonster = (string)ex.Exchange("BeforeMonster", item.BeforeMonster);
            // The returned value is cast to DemonizationAfterInfo, so the exchange must hand back
            // that type or null for the After key.
            item.After = (DemonizationAfterInfo)ex.Exchange("After", item.After);
        }
    }

    /// <summary>
    /// Holds a map key and an integer area index. Neither value is range-checked here, so any int
    /// round-trips unchanged.
    /// </summary>
    public class EnterPoisonCloud
    {
        public string Map;
        public int AreaIndex;
        public MapConfigInfo GetMapObject() { return Melvitor.DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }

        public static object ReadEnterPoisonCloud(Melvitor.IDataReader reader)
        {
            EnterPoisonCloud request = new EnterPoisonCloud();
            request.Map = Melvitor.ObjectType.ReadString(reader.Node("Map"));
            request.AreaIndex = Melvitor.ObjectType.ReadInt32(reader.Node("AreaIndex"));
            return request;
        }

        public static void WriteEnterPoisonCloud(Melvitor.IDataWriter writer, object value)
        {
            EnterPoisonCloud request = (EnterPoisonCloud)value;
            if (request == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("Map"), request.Map);
            Melvitor.ObjectType.WriteInt32(writer.Node("AreaIndex"), request.AreaIndex);
        }

        public static object CloneEnterPoisonCloud(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new EnterPoisonCloud() : null;
            EnterPoisonCloud from = (EnterPoisonCloud)source;
            EnterPoisonCloud to = target != null ? (EnterPoisonCloud)target : new EnterPoisonCloud();
            to.Map = from.Map;
            to.AreaIndex = from.AreaIndex;
            return to;
        }

        public static bool ObjectEqualsEnterPoisonCloud(object obj1, object obj2)
        {
            EnterPoisonCloud left = (EnterPoisonCloud)obj1;
            EnterPoisonCloud right = (EnterPoisonCloud)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Equal only when the map keys match by contents and the indexes are identical.
            return left.Map == right.Map && left.AreaIndex == right.AreaIndex;
        }

        public static void ExchangeEnterPoisonCloud(object obj, Melvitor.IExchange ex)
        {
            EnterPoisonCloud request = (EnterPoisonCloud)obj;
            if (request == null) return;
            request.Map = (string)ex.Exchange("Map", request.Map);
            request.AreaIndex = (int)ex.Exchange("AreaIndex", request.AreaIndex);
        }
    }

    /// <summary>
    /// Has no fields. Read ignores the reader and returns a new instance, and any two non-null
    /// instances are equal.
    /// </summary>
    public class EnterPoisonCloudResult
    {
        public static object ReadEnterPoisonCloudResult(Melvitor.IDataReader reader)
        {
            return new EnterPoisonCloudResult();
        }

        public static void WriteEnterPoisonCloudResult(Melvitor.IDataWriter writer, object value)
        {
            // The cast still runs, so a non-null object of another type throws even though nothing
            // is written.
            EnterPoisonCloudResult result = (EnterPoisonCloudResult)value;
        }

        public static object CloneEnterPoisonCloudResult(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new EnterPoisonCloudResult() : null;
            EnterPoisonCloudResult from = (EnterPoisonCloudResult)source;
            // With no fields to copy, returns the given target unchanged, or else a new instance.
            return target != null ? (EnterPoisonCloudResult)target : new EnterPoisonCloudResult();
        }

        public static bool ObjectEqualsEnterPoisonCloudResult(object obj1, object obj2)
        {
            EnterPoisonCloudResult left = (EnterPoisonCloudResult)obj1;
            EnterPoisonCloudResult right = (EnterPoisonCloudResult)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Past the null check there is no data to compare, so any two instances are equal.
            return true;
        }

        public static void ExchangeEnterPoisonCloudResult(object obj, Melvitor.IExchange ex)
        {
            // The cast still runs, so passing a non-null object of another type throws even though
            // nothing is exchanged.
            EnterPoisonCloudResult result = (EnterPoisonCloudResult)obj;
        }
    }

    /// <summary>
    /// Holds a single map key, resolved to MapConfigInfo through DataStorage by GetMapObject.
    /// </summary>
    public class GenMap
    {
        public string Map;
        public MapConfigInfo GetMapObject() { return Melvitor.DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }

        public static object ReadGenMap(Melvitor.IDataReader reader)
        {
            GenMap request = new GenMap();
            request.Map = Melvitor.ObjectType.ReadString(reader.Node("Map"));
            return request;
        }

        public static void WriteGenMap(Melvitor.IDataWriter writer, object value)
        {
            GenMap request = (GenMap)value;
            if (request == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("Map"), request.Map);
        }

        public static object CloneGenMap(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new GenMap() : null;
            GenMap from = (GenMap)source;
            GenMap to = target != null ? (GenMap)target : new GenMap();
            to.Map = from.Map;
            return to;
        }

        public static bool ObjectEqualsGenMap(object obj1, object obj2)
        {
            GenMap left = (GenMap)obj1;
            GenMap right = (GenMap)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Compared by key contents only, never by the MapConfigInfo the key resolves to.
            return left.Map == right.Map;
        }

        public static void ExchangeGenMap(object obj, Melvitor.IExchange ex)
        {
            GenMap request = (GenMap)obj;
            if (request == null) return;
            request.Map = (string)ex.Exchange("Map", request.Map);
        }
    }

    /// <summary>
    /// Wraps a PlayerMapData, which is read, written, cloned and compared only through
    /// PlayerMapDataTypeInfo.
    /// </summary>
    public class GenMapResult
    {
        public PlayerMapData MapData;

        public static object ReadGenMapResult(Melvitor.IDataReader reader)
        {
            GenMapResult result = new GenMapResult();
            // Reads the MapData node through the registered TypeInfo, so PlayerMapData's own
            // layout is decided there.
            result.MapData = (PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Read(reader.Node("MapData"));
            return result;
        }

        public static void WriteGenMapResult(Melvitor.IDataWriter writer, object value)
        {
            GenMapResult result = (GenMapResult)value;
            if (result == null) return;
            MapModelFormatter.PlayerMapDataTypeInfo.Write(writer.Node("MapData"), result.MapData);
        }

        public static object CloneGenMapResult(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new GenMapResult() : null;
            GenMapResult from = (GenMapResult)source;
            GenMapResult to = target != null ? (GenMapResult)target : new GenMapResult();
            // MapData is cloned with a null target, so a reused GenMapResult gets a new MapData
            // object rather than an update of its old one.
            to.MapData = (PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Clone(from.MapData, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsGenMapResult(object obj1, object obj2)
        {
            GenMapResult left = (GenMapResult)obj1;
            GenMapResult right = (GenMapResult)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Equality is delegated entirely to the PlayerMapData TypeInfo, including what it does
            // when either MapData is null.
            return MapModelFormatter.PlayerMapDataTypeInfo.ObjectEquals(left.MapData, right.MapData);
        }

        public static void ExchangeGenMapResult(object obj, Melvitor.IExchange ex)
        {
            GenMapResult result = (GenMapResult)obj;
            if (result == null) return;
            // The exchanged value replaces MapData and must be a PlayerMapData or null, or the
            // cast throws.
            result.MapData = (PlayerMapData)ex.Exchange("MapData", result.MapData);
        }
    }
}
