/*
 * Monster skill limits, logbook entries with their positions, and a player's logbook item are
 * defined here. Each has static read, write, clone, equality and exchange functions, which
 * MonsterModelFormatter registers. The key strings Skill, Monster, Map and Info are looked up in
 * DataStorage by each class's GetXObject method. MonsterLogbookInfo holds a list of
 * MonsterLogbookPosInfo and handles each element through
 * MonsterModelFormatter.MonsterLogbookPosInfoTypeInfo. That field is assigned in
 * MonsterModelFormatter.Initialize, so Initialize must run before any logbook entry is read,
 * written, cloned or compared.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.MapModels;

namespace ZalreRen.Models.MonsterModel
{
    /// <summary>
    /// Skill is a key looked up as SkillInfo by GetSkillObject, which gives null when the stored
    /// object has another type. MaxCount is stored, copied and compared as given, with no range
    /// check here.
    /// </summary>
    public class SkillUselimitInfo
    {
        public string Skill;
        public int MaxCount;

        public SkillInfo GetSkillObject() { return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo; }

        public static object ReadSkillUselimitInfo(IDataReader reader)
        {
            var info = new SkillUselimitInfo();
            info.Skill = ObjectType.ReadString(reader.Node("Skill"));
            info.MaxCount = ObjectType.ReadInt32(reader.Node("MaxCount"));
            return info;
        }

        public static void WriteSkillUselimitInfo(IDataWriter writer, object value)
        {
            var info = (SkillUselimitInfo)value;
            if (info == null) return;
            ObjectType.WriteString(writer.Node("Skill"), info.Skill);
            ObjectType.WriteInt32(writer.Node("MaxCount"), info.MaxCount);
        }

        /// <summary>
        /// Both fields are a string and an int, so the clone shares nothing that can be changed
        /// through the source.
        /// </summary>
        public static object CloneSkillUselimitInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new SkillUselimitInfo() : null;
            var from = (SkillUselimitInfo)source;
            var to = (SkillUselimitInfo)target ?? new SkillUselimitInfo();
            to.Skill = from.Skill;
            to.MaxCount = from.MaxCount;
            return to;
        }

        public static bool ObjectEqualsSkillUselimitInfo(object obj1, object obj2)
        {
            var left = (SkillUselimitInfo)obj1;
            var right = (SkillUselimitInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.Skill == right.Skill && left.MaxCount == right.MaxCount;
        }

        public static void ExchangeSkillUselimitInfo(object obj, IExchange ex)
        {
            var info = (SkillUselimitInfo)obj;
            if (info == null) return;
            info.Skill = (string)ex.Exchange("Skill", info.Skill);
            info.MaxCount = (int)ex.Exchange("MaxCount", info.MaxCount);
        }
    }

    /// <summary>
    /// PosList starts as an empty list, so Read can append to it and Clone can clear it on a fresh
    /// instance without creating one first.
    /// </summary>
    public class MonsterLogbookInfo
    {
        public string Monster;
        public int Weight;
        public string Icon;
        public string FeatureDesc;
        public string Desc;
        public List<MonsterLogbookPosInfo> PosList = new List<MonsterLogbookPosInfo>();
        public int EleType;

        /// <summary>
        /// The Monster key is looked up as a MapMonsterZoneInfo, so GetMonsterObject returns null
        /// when the object under that key has another type.
        /// </summary>
        public MapMonsterZoneInfo GetMonsterObject() { return DataStorage.GetObject(Monster, typeof(MapMonsterZoneInfo)) as MapMonsterZoneInfo; }

        public static object ReadMonsterLogbookInfo(IDataReader reader)
        {
            var info = new MonsterLogbookInfo();
            info.Monster = ObjectType.ReadString(reader.Node("Monster"));
            info.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
            info.Icon = ObjectType.ReadString(reader.Node("Icon"));
            info.FeatureDesc = ObjectType.ReadString(reader.Node("FeatureDesc"));
            info.Desc = ObjectType.ReadString(reader.Node("Desc"));
            // Each item under "PosList" is read by the registered position reader and appended to
            // the list in the order the reader yields the items.
            foreach (IDataReader posReader in reader.Nodes("PosList"))
            {
                info.PosList.Add((MonsterLogbookPosInfo)MonsterModelFormatter.MonsterLogbookPosInfoTypeInfo.Read(posReader));
            }
            info.EleType = ObjectType.ReadInt32(reader.Node("EleType"));
            return info;
        }

        public static void WriteMonsterLogbookInfo(IDataWriter writer, object value)
        {
            var info = (MonsterLogbookInfo)value;
            if (info == null) return;
            ObjectType.WriteString(writer.Node("Monster"), info.Monster);
            ObjectType.WriteInt32(writer.Node("Weight"), info.Weight);
            ObjectType.WriteString(writer.Node("Icon"), info.Icon);
            ObjectType.WriteString(writer.Node("FeatureDesc"), info.FeatureDesc);
            ObjectType.WriteString(writer.Node("Desc"), info.Desc);
            // A null PosList is still written, as an empty array, so the PosList node is always
            // present. Reading such output back gives an empty list, not null.
            if (info.PosList != null)
            {
                // The item count is declared before any item is written, and Finish is called
                // after the last item to close the array.
                IDataArrayWriter posWriter = writer.Nodes("PosList", info.PosList.Count);
                foreach (MonsterLogbookPosInfo pos in info.PosList)
                {
                    MonsterModelFormatter.MonsterLogbookPosInfoTypeInfo.Write(posWriter.Item(), pos);
                }
                posWriter.Finish();
            }
            else
            {
                writer.Nodes("PosList", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("EleType"), info.EleType);
        }

        public static object CloneMonsterLogbookInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MonsterLogbookInfo() : null;
            var from = (MonsterLogbookInfo)source;
            var to = (MonsterLogbookInfo)target ?? new MonsterLogbookInfo();
            to.Monster = from.Monster;
            to.Weight = from.Weight;
            to.Icon = from.Icon;
            to.FeatureDesc = from.FeatureDesc;
            to.Desc = from.Desc;
            // A passed target keeps its own list object, which is emptied and refilled, so anyone
            // holding that list sees the new contents. Clearing first stops the target's old
            // positions staying ahead of the copied ones.
            to.PosList.Clear();
            foreach (MonsterLogbookPosInfo pos in from.PosList)
            {
                // Each position is cloned with a null target, so the copy holds new position
                // objects, and later edits to the source's items do not show in it.
                to.PosList.Add((MonsterLogbookPosInfo)MonsterModelFormatter.MonsterLogbookPosInfoTypeInfo.Clone(pos, null, autoNew));
            }
            to.EleType = from.EleType;
            return to;
        }

        public static bool ObjectEqualsMonsterLogbookInfo(object obj1, object obj2)
        {
            var left = (MonsterLogbookInfo)obj1;
            var right = (MonsterLogbookInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            // Scalar fields and list lengths are checked first, so unequal lengths return false
            // before any indexing. Positions are then compared pairwise by index, so order
            // matters: [A, B] and [B, A] are unequal even with the same members.
            if (left.Monster != right.Monster || left.Weight != right.Weight || left.Icon != right.Icon
                || left.FeatureDesc != right.FeatureDesc || left.Desc != right.Desc
                || left.PosList.Count != right.PosList.Count)
            {
                return false;
            }
            for (int i = 0; i < left.PosList.Count; i++)
            {
                if (!MonsterModelFormatter.MonsterLogbookPosInfoTypeInfo.ObjectEquals(left.PosList[i], right.PosList[i])) return false;
            }
            // EleType is reached only after every position pair has matched.
            return left.EleType == right.EleType;
        }

        public static void ExchangeMonsterLogbookInfo(object obj, IExchange ex)
        {
            var info = (MonsterLogbookInfo)obj;
            if (info == null) return;
            info.Monster = (string)ex.Exchange("Monster", info.Monster);
            info.Weight = (int)ex.Exchange("Weight", info.Weight);
            info.Icon = (string)ex.Exchange("Icon", info.Icon);
            info.FeatureDesc = (string)ex.Exchange("FeatureDesc", info.FeatureDesc);
            info.Desc = (string)ex.Exchange("Desc", info.Desc);
            // The list is exchanged as one object: the reference ex returns replaces PosList, and
            // the items inside are not exchanged one by one here.
            info.PosList = (List<MonsterLogbookPosInfo>)ex.Exchange("PosList", info.PosList);
            info.EleType = (int)ex.Exchange("EleType", info.EleType);
        }
    }

    /// <summary>
    /// The Map key is looked up as a MapConfigInfo by GetMapObject. Index and PosTimeIndex are
    /// plain ints with no range check here.
    /// </summary>
    public class MonsterLogbookPosInfo
    {
        public string Map;
        public int Index;
        public string PosName;
        public int PosTimeIndex;

        public MapConfigInfo GetMapObject() { return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }

        public static object ReadMonsterLogbookPosInfo(IDataReader reader)
        {
            var pos = new MonsterLogbookPosInfo();
            pos.Map = ObjectType.ReadString(reader.Node("Map"));
            pos.Index = ObjectType.ReadInt32(reader.Node("Index"));
            pos.PosName = ObjectType.ReadString(reader.Node("PosName"));
            pos.PosTimeIndex = ObjectType.ReadInt32(reader.Node("PosTimeIndex"));
            return pos;
        }

        public static void WriteMonsterLogbookPosInfo(IDataWriter writer, object value)
        {
            var pos = (MonsterLogbookPosInfo)value;
            if (pos == null) return;
            ObjectType.WriteString(writer.Node("Map"), pos.Map);
            ObjectType.WriteInt32(writer.Node("Index"), pos.Index);
            ObjectType.WriteString(writer.Node("PosName"), pos.PosName);
            ObjectType.WriteInt32(writer.Node("PosTimeIndex"), pos.PosTimeIndex);
        }

        public static object CloneMonsterLogbookPosInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MonsterLogbookPosInfo() : null;
            var from = (MonsterLogbookPosInfo)source;
            var to = (MonsterLogbookPosInfo)target ?? new MonsterLogbookPosInfo();
            to.Map = from.Map;
            to.Index = from.Index;
            to.PosName = from.PosName;
            to.PosTimeIndex = from.PosTimeIndex;
            return to;
        }

        public static bool ObjectEqualsMonsterLogbookPosInfo(object obj1, object obj2)
        {
            var left = (MonsterLogbookPosInfo)obj1;
            var right = (MonsterLogbookPosInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            // All four fields must match; strings are compared by content.
            return left.Map == right.Map && left.Index == right.Index
                && left.PosName == right.PosName && left.PosTimeIndex == right.PosTimeIndex;
        }

        public static void ExchangeMonsterLogbookPosInfo(object obj, IExchange ex)
        {
            var pos = (MonsterLogbookPosInfo)obj;
            if (pos == null) return;
            pos.Map = (string)ex.Exchange("Map", pos.Map);
            pos.Index = (int)ex.Exchange("Index", pos.Index);
            pos.PosName = (string)ex.Exchange("PosName", pos.PosName);
            pos.PosTimeIndex = (int)ex.Exchange("PosTimeIndex", pos.PosTimeIndex);
        }
    }

    /// <summary>
    /// Info is a key looked up as a MonsterLogbookInfo by GetInfoObject. The two ints and the two
    /// flags are stored, copied and compared as given.
    /// </summary>
    public class PlayerMonsterLogbookItem
    {
        public string Info;
        public int ItemIndex;
        public int PosIndex;
        public bool IsActive;
        public bool IsFinish;

        public MonsterLogbookInfo GetInfoObject() { return DataStorage.GetObject(Info, typeof(MonsterLogbookInfo)) as MonsterLogbookInfo; }

        public static object ReadPlayerMonsterLogbookItem(IDataReader reader)
        {
            var item = new PlayerMonsterLogbookItem();
            item.Info = ObjectType.ReadString(reader.Node("Info"));
            item.ItemIndex = ObjectType.ReadInt32(reader.Node("ItemIndex"));
            item.PosIndex = ObjectType.ReadInt32(reader.Node("PosIndex"));
            item.IsActive = ObjectType.ReadBoolean(reader.Node("IsActive"));
            item.IsFinish = ObjectType.ReadBoolean(reader.Node("IsFinish"));
            return item;
        }

        public static void WritePlayerMonsterLogbookItem(IDataWriter writer, object value)
        {
            var item = (PlayerMonsterLogbookItem)value;
            if (item == null) return;
            ObjectType.WriteString(writer.Node("Info"), item.Info);
            ObjectType.WriteInt32(writer.Node("ItemIndex"), item.ItemIndex);
            ObjectType.WriteInt32(writer.Node("PosIndex"), item.PosIndex);
            ObjectType.WriteBoolean(writer.Node("IsActive"), item.IsActive);
            ObjectType.WriteBoolean(writer.Node("IsFinish"), item.IsFinish);
        }

        /// <summary>
        /// All five fields are strings or value types, so the filled target is fully separate from
        /// the source.
        /// </summary>
        public static object ClonePlayerMonsterLogbookItem(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new PlayerMonsterLogbookItem() : null;
            var from = (PlayerMonsterLogbookItem)source;
            var to = (PlayerMonsterLogbookItem)target ?? new PlayerMonsterLogbookItem();
            to.Info = from.Info;
            to.ItemIndex = from.ItemIndex;
            to.PosIndex = from.PosIndex;
            to.IsActive = from.IsActive;
            to.IsFinish = from.IsFinish;
            return to;
        }

        /// <summary>
        /// Equality needs all five fields to match, and checking stops at the first mismatch.
        /// </summary>
        public static bool ObjectEqualsPlayerMonsterLogbookItem(object obj1, object obj2)
        {
            var left = (PlayerMonsterLogbookItem)obj1;
            var right = (PlayerMonsterLogbookItem)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.Info == right.Info && left.ItemIndex == right.ItemIndex && left.PosIndex == right.PosIndex
                && left.IsActive == right.IsActive && left.IsFinish == right.IsFinish;
        }

        public static void ExchangePlayerMonsterLogbookItem(object obj, IExchange ex)
        {
            var item = (PlayerMonsterLogbookItem)obj;
            if (item == null) return;
            item.Info = (string)ex.Exchange("Info", item.Info);
            item.ItemIndex = (int)ex.Exchange("ItemIndex", item.ItemIndex);
            item.PosIndex = (int)ex.Exchange("PosIndex", item.PosIndex);
            // The (bool) unboxing needs ex to return a boxed bool, or it throws
            // InvalidCastException.
            item.IsActive = (bool)ex.Exchange("IsActive", item.IsActive);
            item.IsFinish = (bool)ex.Exchange("IsFinish", item.IsFinish);
        }
    }
}
