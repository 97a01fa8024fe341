/*
 * Tracks the domain that is active in the current battle. SetDomanialInfo copies the strength, the
 * reduction amount and the two resolved damage types from a DomanialInfo. SetNeutralizeIndex
 * lowers the strength when an attack of the counter type lands, and IsInDomanial reports whether
 * the domain still holds. ResetData clears that state. The static Read, Write, Clone, ObjectEquals
 * and Exchange methods serve the data framework as DomanialInfo's do, but they store the damage
 * types as enums rather than integer codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
    public class DomanialSceneInfo
    {
        public string DomanialId;
        /// <summary>
        /// Remaining domain strength: it starts from DomanialInfo.DomanialMax and drops by
        /// NeutralizeVar on each matching hit.
        /// </summary>
        public int DomanialMax;
        public int NeutralizeVar;
        public SkillDamageType DomanialType;
        public SkillDamageType NeutralizeType;

        public List<AttrItem> LevelAttrs = new List<AttrItem>();

        /// <summary>
        /// 当前战斗中是否处于领域里
        /// </summary>
        public bool IsInDomanial()
        {
            // True only when the id is non-empty and the strength is above zero. Once hits bring
            // DomanialMax to 0 or below, the domain counts as gone.
            if (string.IsNullOrEmpty(DomanialId)) { return false; }
            return DomanialMax > 0;
        }

        /// <summary>
        /// 刷新领域值
        /// </summary>
        public void SetNeutralizeIndex(SkillDamageType AtkType)
        {
            // Only an attack whose type equals NeutralizeType lowers the value, and no floor keeps
            // it at zero. With DomanialMax 100 and NeutralizeVar 30, four matching hits give 70,
            // 40, 10 and then -20, and at that point IsInDomanial returns false.
            if (AtkType == NeutralizeType)
            {
                DomanialMax -= NeutralizeVar;
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public void SetDomanialInfo(string DomanialId)
        {
            // If the id is not found, the method returns early and leaves every field as it was,
            // so any earlier domain stays in place. DomanialId is taken from the found info, not
            // from the argument, and LevelAttrs is not touched.
            var info = Melvitor.DataStorage.GetObject<DomanialInfo>(DomanialId);
            if (info == null) { return; }
            this.DomanialId = info.Id;
            DomanialMax = info.DomanialMax;
            NeutralizeVar = info.NeutralizeVar;
            DomanialType = info.GetDomanialType();
            NeutralizeType = info.GetNeutralizeType();
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public void SetDomanialInfo(DomanialInfo info)
        {
            // Same copy as the id overload, for a caller that already holds the DomanialInfo; a
            // null argument changes nothing.
            if (info == null) { return; }
            DomanialId = info.Id;
            DomanialMax = info.DomanialMax;
            NeutralizeVar = info.NeutralizeVar;
            DomanialType = info.GetDomanialType();
            NeutralizeType = info.GetNeutralizeType();
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void ResetData()
        {
            // The empty id makes IsInDomanial false at once. Both types become AbnormalDamage, a
            // value ChangeSkillDamageType never produces. LevelAttrs keeps its items.
            DomanialId = "";
            DomanialMax = 0;
            NeutralizeVar = 0;
            DomanialType = SkillDamageType.AbnormalDamage;
            NeutralizeType = SkillDamageType.AbnormalDamage;
        }

        /// <summary>
        /// The damage types are read with ReadEnum for SkillDamageType and cast back through
        /// object. Node names match WriteDomanialSceneInfo.
        /// </summary>
        public static object ReadDomanialSceneInfo(Melvitor.IDataReader reader)
        {
            var info = new DomanialSceneInfo();
            info.DomanialId = Melvitor.ObjectType.ReadString(reader.Node("DomanialId"));
            info.DomanialMax = Melvitor.ObjectType.ReadInt32(reader.Node("DomanialMax"));
            info.NeutralizeVar = Melvitor.ObjectType.ReadInt32(reader.Node("NeutralizeVar"));
            info.DomanialType = (SkillDamageType)(object)Melvitor.ObjectType.ReadEnum(reader.Node("DomanialType"), typeof(SkillDamageType));
            info.NeutralizeType = (SkillDamageType)(object)Melvitor.ObjectType.ReadEnum(reader.Node("NeutralizeType"), typeof(SkillDamageType));
            foreach (Melvitor.IDataReader node in reader.Nodes("LevelAttrs"))
            {
                info.LevelAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            return info;
        }

        /// <summary>
        /// A null value writes nothing. A null LevelAttrs is written as an empty array, so reading
        /// it back gives an empty list.
        /// </summary>
        public static void WriteDomanialSceneInfo(Melvitor.IDataWriter writer, object value)
        {
            var info = (DomanialSceneInfo)value;
            if (info == null) { return; }
            Melvitor.ObjectType.WriteString(writer.Node("DomanialId"), info.DomanialId);
            Melvitor.ObjectType.WriteInt32(writer.Node("DomanialMax"), info.DomanialMax);
            Melvitor.ObjectType.WriteInt32(writer.Node("NeutralizeVar"), info.NeutralizeVar);
            Melvitor.ObjectType.WriteEnum(writer.Node("DomanialType"), info.DomanialType);
            Melvitor.ObjectType.WriteEnum(writer.Node("NeutralizeType"), info.NeutralizeType);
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
        /// Unlike DomanialInfo's clone, this one accepts a null LevelAttrs on either side: the
        /// target gets a new list if it has none, and a null source list leaves the target list
        /// empty. Items go through AttrItemTypeInfo.Clone with no target.
        /// </summary>
        public static object CloneDomanialSceneInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new DomanialSceneInfo() : null;
            }
            var from = (DomanialSceneInfo)source;
            var to = target != null ? (DomanialSceneInfo)target : new DomanialSceneInfo();
            to.DomanialId = from.DomanialId;
            to.DomanialMax = from.DomanialMax;
            to.NeutralizeVar = from.NeutralizeVar;
            to.DomanialType = from.DomanialType;
            to.NeutralizeType = from.NeutralizeType;
            if (to.LevelAttrs == null) { to.LevelAttrs = new List<AttrItem>(); }
            to.LevelAttrs.Clear();
            if (from.LevelAttrs != null)
            {
                foreach (var attr in from.LevelAttrs)
                {
                    to.LevelAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(attr, null, autoNew));
                }
            }
            return to;
        }

        /// <summary>
        /// The id and all four scalar values must match, and LevelAttrs must match item by item in
        /// order.
        /// </summary>
        public static bool ObjectEqualsDomanialSceneInfo(object obj1, object obj2)
        {
            var left = (DomanialSceneInfo)obj1;
            var right = (DomanialSceneInfo)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            if (left.DomanialId != right.DomanialId || left.DomanialMax != right.DomanialMax || left.NeutralizeVar != right.NeutralizeVar
                || left.DomanialType != right.DomanialType || left.NeutralizeType != right.NeutralizeType)
            {
                return false;
            }
            if (left.LevelAttrs.Count != right.LevelAttrs.Count) { return false; }
            for (int i = 0; i < left.LevelAttrs.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.LevelAttrs[i], right.LevelAttrs[i])) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Each field is exchanged under its own name and replaced by the returned value, cast to
        /// the field's type.
        /// </summary>
        public static void ExchangeDomanialSceneInfo(object obj, Melvitor.IExchange ex)
        {
            var info = (DomanialSceneInfo)obj;
            if (info == null) { return; }
            info.DomanialId = (string)ex.Exchange("DomanialId", info.DomanialId);
            info.DomanialMax = (int)ex.Exchange("DomanialMax", info.DomanialMax);
            info.NeutralizeVar = (int)ex.Exchange("NeutralizeVar", info.NeutralizeVar);
            info.DomanialType = (SkillDamageType)ex.Exchange("DomanialType", info.DomanialType);
            info.NeutralizeType = (SkillDamageType)ex.Exchange("NeutralizeType", info.NeutralizeType);
            info.LevelAttrs = (List<AttrItem>)ex.Exchange("LevelAttrs", info.LevelAttrs);
        }
    }
}
