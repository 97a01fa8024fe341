/*
 * Holds the stored definition of a domain: text and resource ids, a strength value, how much one
 * counter hit removes, two integer element codes, and lists of skill ids and level attributes.
 * GetDomanialType and GetNeutralizeType turn the integer codes into SkillDamageType through
 * ChangeSkillDamageType. GetDomanialEffectGroup looks up the skill ids in DataStorage and caches
 * the effect group names it finds. The five static methods let the data framework read, write,
 * clone, compare and exchange the fields by node name. Read, Write and Exchange use the same
 * names, so a renamed or added field has to be changed in all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
    public class DomanialInfo
    {
        public string Id;
        public string Name;
        public string Desc;
        public string BgRes;
        /// <summary>
        /// Starting strength; DomanialSceneInfo copies it and lowers its copy by NeutralizeVar on
        /// each counter hit.
        /// </summary>
        public int DomanialMax;
        public int NeutralizeVar;
        /// <summary>
        /// Integer element code from data, turned into a SkillDamageType by ChangeSkillDamageType;
        /// NeutralizeType below works the same way.
        /// </summary>
        public int DomanialType;
        public int NeutralizeType;
        /// <summary>
        /// Skill ids that GetDomanialEffectGroup looks up in DataStorage; order is kept, and
        /// equality compares them position by position.
        /// </summary>
        public List<string> DomanialSkills = new List<string>();
        public List<AttrItem> LevelAttrs = new List<AttrItem>();

        //战斗技能组
        private List<string> EffectGroup = null;

        /// <summary>
        /// Builds the list on the first call and returns that same list object on every later call.
        /// Later edits to DomanialSkills therefore do not show up, and a caller that changes the
        /// returned list changes it for all callers. A skill whose SkillInfo is not found, or whose
        /// EffectGroup is empty, adds nothing, and repeated groups are kept. For skills a, b and c
        /// where b has no SkillInfo, the result holds only the groups of a and c.
        /// </summary>
        public List<string> GetDomanialEffectGroup()
        {
            if (EffectGroup == null)
            {
                EffectGroup = new List<string>();
                foreach (var item in DomanialSkills)
                {
                    var SKillInfo = Melvitor.DataStorage.GetObject<SkillInfo>(item);
                    if (SKillInfo != null && !string.IsNullOrEmpty(SKillInfo.EffectGroup))
                    {
                        EffectGroup.Add(SKillInfo.EffectGroup);
                    }
                }
            }
            return EffectGroup;
        }

        /// <summary>
        /// 获得领域类型
        /// </summary>
        public SkillDamageType GetDomanialType()
        {
            return ChangeSkillDamageType(DomanialType);
        }

        /// <summary>
        /// 获得领域克属类型
        /// </summary>
        public SkillDamageType GetNeutralizeType()
        {
            return ChangeSkillDamageType(NeutralizeType);
        }

        /// <summary>
        /// Codes 1 to 5 map to the five element harm types. Every other value, including 0,
        /// negative numbers and anything above 5, falls to the default and gives AtkDamage. For
        /// example, 3 gives WaterHarm and 7 gives AtkDamage.
        /// </summary>
        public SkillDamageType ChangeSkillDamageType(int index)
        {
            switch (index)
            {
                default:
                    return SkillDamageType.AtkDamage;
                case 1:
                    return SkillDamageType.GoldHarm;
                case 2:
                    return SkillDamageType.WoodHarm;
                case 3:
                    return SkillDamageType.WaterHarm;
                case 4:
                    return SkillDamageType.FireHarm;
                case 5:
                    return SkillDamageType.SoilHarm;
            }
        }

        /// <summary>
        /// Builds a new instance from the same node names WriteDomanialInfo uses. List items are
        /// appended in stored order, and each AttrItem is read through AttrItemTypeInfo.
        /// </summary>
        public static object ReadDomanialInfo(Melvitor.IDataReader reader)
        {
            var info = new DomanialInfo();
            info.Id = Melvitor.ObjectType.ReadString(reader.Node("Id"));
            info.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
            info.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
            info.BgRes = Melvitor.ObjectType.ReadString(reader.Node("BgRes"));
            info.DomanialMax = Melvitor.ObjectType.ReadInt32(reader.Node("DomanialMax"));
            info.NeutralizeVar = Melvitor.ObjectType.ReadInt32(reader.Node("NeutralizeVar"));
            info.DomanialType = Melvitor.ObjectType.ReadInt32(reader.Node("DomanialType"));
            info.NeutralizeType = Melvitor.ObjectType.ReadInt32(reader.Node("NeutralizeType"));
            foreach (Melvitor.IDataReader node in reader.Nodes("DomanialSkills"))
            {
                info.DomanialSkills.Add(Melvitor.ObjectType.ReadString(node));
            }
            foreach (Melvitor.IDataReader node in reader.Nodes("LevelAttrs"))
            {
                info.LevelAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            return info;
        }

        /// <summary>
        /// A null value writes no nodes. A null list is written as an empty array, so reading it
        /// back gives an empty list, not null.
        /// </summary>
        public static void WriteDomanialInfo(Melvitor.IDataWriter writer, object value)
        {
            var info = (DomanialInfo)value;
            if (info == null) { return; }
            Melvitor.ObjectType.WriteString(writer.Node("Id"), info.Id);
            Melvitor.ObjectType.WriteString(writer.Node("Name"), info.Name);
            Melvitor.ObjectType.WriteString(writer.Node("Desc"), info.Desc);
            Melvitor.ObjectType.WriteString(writer.Node("BgRes"), info.BgRes);
            Melvitor.ObjectType.WriteInt32(writer.Node("DomanialMax"), info.DomanialMax);
            Melvitor.ObjectType.WriteInt32(writer.Node("NeutralizeVar"), info.NeutralizeVar);
            Melvitor.ObjectType.WriteInt32(writer.Node("DomanialType"), info.DomanialType);
            Melvitor.ObjectType.WriteInt32(writer.Node("NeutralizeType"), info.NeutralizeType);
            if (info.DomanialSkills != null)
            {
                Melvitor.IDataArrayWriter skillsWriter = writer.Nodes("DomanialSkills", info.DomanialSkills.Count);
                foreach (var skill in info.DomanialSkills)
                {
                    Melvitor.ObjectType.WriteString(skillsWriter.Item(), skill);
                }
                skillsWriter.Finish();
            }
            else
            {
                writer.Nodes("DomanialSkills", 0).Finish();
            }
            if (info.LevelAttrs != null)
            {
                Melvitor.IDataArrayWriter attrsWriter = writer.Nodes("LevelAttrs", info.LevelAttrs.Count);
                foreach (var attr in info.LevelAttrs)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(attrsWriter.Item(), attr);
                }
                attrsWriter.Finish();
            }
            else
            {
                writer.Nodes("LevelAttrs", 0).Finish();
            }
        }

        /// <summary>
        /// With no source, autoNew decides between a new empty instance and null. A given target is
        /// filled in place: its lists are cleared and refilled, so the items it held before are
        /// dropped. Skill ids are copied as strings, while each AttrItem goes through
        /// AttrItemTypeInfo.Clone with no target.
        /// </summary>
        public static object CloneDomanialInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new DomanialInfo() : null;
            }
            var from = (DomanialInfo)source;
            var to = target != null ? (DomanialInfo)target : new DomanialInfo();
            to.Id = from.Id;
            to.Name = from.Name;
            to.Desc = from.Desc;
            to.BgRes = from.BgRes;
            to.DomanialMax = from.DomanialMax;
            to.NeutralizeVar = from.NeutralizeVar;
            to.DomanialType = from.DomanialType;
            to.NeutralizeType = from.NeutralizeType;
            to.DomanialSkills.Clear();
            foreach (var skill in from.DomanialSkills)
            {
                to.DomanialSkills.Add(skill);
            }
            to.LevelAttrs.Clear();
            foreach (var attr in from.LevelAttrs)
            {
                to.LevelAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(attr, null, autoNew));
            }
            return to;
        }

        /// <summary>
        /// Two nulls are equal; one null is not. Strings are compared with ==, which is ordinal in
        /// C#. Both lists must match item by item in the same order, so skills a, b and skills b, a
        /// differ.
        /// </summary>
        public static bool ObjectEqualsDomanialInfo(object obj1, object obj2)
        {
            var left = (DomanialInfo)obj1;
            var right = (DomanialInfo)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            if (left.Id != right.Id || left.Name != right.Name || left.Desc != right.Desc || left.BgRes != right.BgRes)
            {
                return false;
            }
            if (left.DomanialMax != right.DomanialMax || left.NeutralizeVar != right.NeutralizeVar
                || left.DomanialType != right.DomanialType || left.NeutralizeType != right.NeutralizeType)
            {
                return false;
            }
            if (left.DomanialSkills.Count != right.DomanialSkills.Count) { return false; }
            for (int i = 0; i < left.DomanialSkills.Count; i++)
            {
                if (left.DomanialSkills[i] != right.DomanialSkills[i]) { return false; }
            }
            if (left.LevelAttrs.Count != right.LevelAttrs.Count) { return false; }
            for (int i = 0; i < left.LevelAttrs.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.LevelAttrs[i], right.LevelAttrs[i])) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Each field is handed to the exchanger under its own name and replaced by the returned
        /// value, cast to the field's type. The lists may come back as different list objects.
        /// </summary>
        public static void ExchangeDomanialInfo(object obj, Melvitor.IExchange ex)
        {
            var info = (DomanialInfo)obj;
            if (info == null) { return; }
            info.Id = (string)ex.Exchange("Id", info.Id);
            info.Name = (string)ex.Exchange("Name", info.Name);
            info.Desc = (string)ex.Exchange("Desc", info.Desc);
            info.BgRes = (string)ex.Exchange("BgRes", info.BgRes);
            info.DomanialMax = (int)ex.Exchange("DomanialMax", info.DomanialMax);
            info.NeutralizeVar = (int)ex.Exchange("NeutralizeVar", info.NeutralizeVar);
            info.DomanialType = (int)ex.Exchange("DomanialType", info.DomanialType);
            info.NeutralizeType = (int)ex.Exchange("NeutralizeType", info.NeutralizeType);
            info.DomanialSkills = (List<string>)ex.Exchange("DomanialSkills", info.DomanialSkills);
            info.LevelAttrs = (List<AttrItem>)ex.Exchange("LevelAttrs", info.LevelAttrs);
        }
    }
}
