/*
 * Holds one unit action record: the acting UnitProps, the SkillInfo and BuffInfo involved, a list
 * of target UnitProps, a SkillEffectActType and an integer ActPoint. Its static handlers read,
 * write, clone, compare and exchange an instance. Each handler visits the fields in the order
 * AtkUnit, Skill, Buff, TargetUnit, Type, ActPoint under matching node names. Nested objects go
 * through their own BattleModelFormatter type-info entries, while the enum and the integer use
 * ObjectType helpers.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.Helpers;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 单位行动信息
    /// </summary>
    public class UnitActInfoSort
    {
        /// <summary>
        /// △攻击单位
        /// </summary>
        public UnitProps AtkUnit;

        /// <summary>
        /// △释放技能
        /// </summary>
        public SkillInfo Skill;

        /// <summary>
        /// △释放效果
        /// </summary>
        public BuffInfo Buff;

        /// <summary>
        /// △目标单位
        /// </summary>
        public List<UnitProps> TargetUnit = new List<UnitProps>();

        /// <summary>
        /// 行动类型
        /// </summary>
        public SkillEffectActType Type;

        /// <summary>
        /// 行动点
        /// </summary>
        public int ActPoint;

        /// <summary>
        /// 数据读取函数
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadUnitActInfoSort(IDataReader reader)
        {
            // Skill and Buff are read the same way as AtkUnit, each from its own node through its
            // own type-info entry.
            UnitActInfoSort value = new UnitActInfoSort();
            value.AtkUnit = (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(reader.Node("AtkUnit"));
            value.Skill = (SkillInfo)BattleModelFormatter.SkillInfoTypeInfo.Read(reader.Node("Skill"));
            value.Buff = (BuffInfo)BattleModelFormatter.BuffInfoTypeInfo.Read(reader.Node("Buff"));
            // TargetUnit already exists from its field initializer, so each array item read here
            // is appended to an empty list.
            foreach(IDataReader arrReader in reader.Nodes("TargetUnit"))
            {
                value.TargetUnit.Add((UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(arrReader));
            }
            value.Type = (SkillEffectActType)ObjectType.ReadEnum(reader.Node("Type"), typeof(SkillEffectActType));
            // ActPoint is a plain Int32 node and needs no type-info entry.
            value.ActPoint = ObjectType.ReadInt32(reader.Node("ActPoint"));
            return value;
        }

        /// <summary>
        /// 数据写入函数
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteUnitActInfoSort(IDataWriter writer, object value)
        {
            UnitActInfoSort v = (UnitActInfoSort)value;
            // A null value writes nothing, so none of the six nodes appear for it.
            if (v == null)
                return;

            BattleModelFormatter.UnitPropsTypeInfo.Write(writer.Node("AtkUnit"), v.AtkUnit);
            BattleModelFormatter.SkillInfoTypeInfo.Write(writer.Node("Skill"), v.Skill);
            BattleModelFormatter.BuffInfoTypeInfo.Write(writer.Node("Buff"), v.Buff);
            // A null TargetUnit list is still written as an array node with zero items rather than
            // being left out.
            if (v.TargetUnit != null)
            {
                // The count is declared up front, each Item() gives the next element's slot, and
                // Finish closes the array.
                IDataArrayWriter arrWriter1 = writer.Nodes("TargetUnit", v.TargetUnit.Count);
                foreach(var item in v.TargetUnit)
                {
                	BattleModelFormatter.UnitPropsTypeInfo.Write(arrWriter1.Item(), item);
                }
                arrWriter1.Finish();
            }
            else
            {
                writer.Nodes("TargetUnit", 0).Finish();
            }
            ObjectType.WriteEnum(writer.Node("Type"), v.Type);
            ObjectType.WriteInt32(writer.Node("ActPoint"), v.ActPoint);
        }

        /// <summary>
        /// 数据克隆函数
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneUnitActInfoSort(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default instance and null, and the target
            // argument is not used.
            if (source == null)
            {
                if (autoNew)
                    return new UnitActInfoSort();
                else
                    return null;
            }

            UnitActInfoSort s = (UnitActInfoSort)source;
            // A given target is reused and returned, which lets callers refill one object
            // repeatedly; a target of another type fails the cast.
            UnitActInfoSort value = target != null ? (UnitActInfoSort)target : new UnitActInfoSort();
            // Each nested object goes through its own type-info Clone with a null target and the
            // same autoNew flag that this call received.
            value.AtkUnit = (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(s.AtkUnit, null, autoNew);
            value.Skill = (SkillInfo)BattleModelFormatter.SkillInfoTypeInfo.Clone(s.Skill, null, autoNew);
            value.Buff = (BuffInfo)BattleModelFormatter.BuffInfoTypeInfo.Clone(s.Buff, null, autoNew);
            // The reused target's old entries are cleared first. A target with 4 targets cloned
            // from a source with 2 ends with exactly those 2 clones.
            value.TargetUnit.Clear();
            foreach(var item in s.TargetUnit)
            {
                value.TargetUnit.Add((UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(item, null, autoNew));
            }
            // The enum and the int are value types, so plain assignment gives the clone its own
            // copies.
            value.Type = s.Type;
            value.ActPoint = s.ActPoint;
            return value;
        }

        /// <summary>
        /// 数据比较函数
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsUnitActInfoSort(object obj1, object obj2)
        {
            UnitActInfoSort v1 = (UnitActInfoSort)obj1;
            UnitActInfoSort v2 = (UnitActInfoSort)obj2;
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // Checks return at the first difference in field order. AtkUnit, Skill and Buff are
            // compared through their type-info entries rather than by reference.
            if (!BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(v1.AtkUnit, v2.AtkUnit))
            	return false;
            if (!BattleModelFormatter.SkillInfoTypeInfo.ObjectEquals(v1.Skill, v2.Skill))
            	return false;
            if (!BattleModelFormatter.BuffInfoTypeInfo.ObjectEquals(v1.Buff, v2.Buff))
            	return false;
            // The count check runs before the indexed loop, so v2.TargetUnit[i] is never read past
            // its end. Order matters: [a, b] against [b, a] is unequal.
            if (v1.TargetUnit.Count != v2.TargetUnit.Count)
            	return false;
            for(int i = 0; i < v1.TargetUnit.Count; i++)
            {
                if (!BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(v1.TargetUnit[i], v2.TargetUnit[i]))
            	    return false;
            }
            if (v1.Type != v2.Type)
            	return false;
            // ActPoint takes part in equality, so two actions that differ only in action points,
            // such as 3 and 4, are unequal.
            if (v1.ActPoint != v2.ActPoint)
            	return false;
            return true;
        }

        /// <summary>
        /// 数据同步函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeUnitActInfoSort(object obj, IExchange ex)
        {
            UnitActInfoSort v = (UnitActInfoSort)obj;
            if (v == null)
                return;

            // Each field is passed to the exchange by the same name used in Read and Write and
            // replaced by the returned object, including the whole TargetUnit list.
            v.AtkUnit = (UnitProps)ex.Exchange("AtkUnit", v.AtkUnit);
            v.Skill = (SkillInfo)ex.Exchange("Skill", v.Skill);
            v.Buff = (BuffInfo)ex.Exchange("Buff", v.Buff);
            v.TargetUnit = (List<UnitProps>)ex.Exchange("TargetUnit", v.TargetUnit);
            v.Type = (SkillEffectActType)ex.Exchange("Type", v.Type);
            // The int is boxed going into Exchange and unboxed from its result, so the exchange
            // has to return an int here or the cast throws.
            v.ActPoint = (int)ex.Exchange("ActPoint", v.ActPoint);
        }

    }
}
