/*
 * Carries per-unit battle state keyed by a string Id: the current Hp, three lists (Exp of
 * UnitUseSkillInfo, UseSkillData and UseSkillDrugData) and four integer counters. Its static
 * handlers read, write, clone, compare and exchange an instance. Each handler visits Id, Hp, the
 * three lists, and then ComboCount, AtkCount, SkillCount1 and SkillCount2, using the same node
 * names in Read, Write and Exchange. List elements go through the matching BattleModelFormatter
 * type-info entries, while strings and integers use ObjectType helpers. Every list is created by a
 * field initializer, so Read and Clone append to existing lists on instances they build.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.Helpers;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 单位血量数据
    /// </summary>
    public class UnitHp
    {
        /// <summary>
        /// #单位编号
        /// </summary>
        public string Id;

        /// <summary>
        /// #当前单位血量
        /// </summary>
        public int Hp;

        /// <summary>
        /// 当前效果经验值
        /// </summary>
        public List<UnitUseSkillInfo> Exp = new List<UnitUseSkillInfo>();

        /// <summary>
        /// △单位技能使用情况
        /// </summary>
        public List<UseSkillData> UseSkillData = new List<UseSkillData>();

        /// <summary>
        /// △单位使用道具的情况
        /// </summary>
        public List<UseSkillDrugData> UseSkillDrugData = new List<UseSkillDrugData>();

        /// <summary>
        /// #连击计数
        /// </summary>
        public int ComboCount;

        /// <summary>
        /// #攻击计数
        /// </summary>
        public int AtkCount;

        /// <summary>
        /// #技能计数1
        /// </summary>
        public int SkillCount1;

        /// <summary>
        /// #技能计数2
        /// </summary>
        public int SkillCount2;

        /// <summary>
        /// 数据读取函数
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadUnitHp(IDataReader reader)
        {
            // Every read builds a fresh instance, whose three lists start empty from their
            // initializers.
            UnitHp value = new UnitHp();
            value.Id = ObjectType.ReadString(reader.Node("Id"));
            value.Hp = ObjectType.ReadInt32(reader.Node("Hp"));
            // Each list is filled from its own array node. A node with no items leaves the list
            // empty rather than null.
            foreach(IDataReader arrReader in reader.Nodes("Exp"))
            {
                value.Exp.Add((UnitUseSkillInfo)BattleModelFormatter.UnitUseSkillInfoTypeInfo.Read(arrReader));
            }
            foreach(IDataReader arrReader in reader.Nodes("UseSkillData"))
            {
                value.UseSkillData.Add((UseSkillData)BattleModelFormatter.UseSkillDataTypeInfo.Read(arrReader));
            }
            foreach(IDataReader arrReader in reader.Nodes("UseSkillDrugData"))
            {
                value.UseSkillDrugData.Add((UseSkillDrugData)BattleModelFormatter.UseSkillDrugDataTypeInfo.Read(arrReader));
            }
            // The four counters are plain Int32 nodes read after the lists.
            value.ComboCount = ObjectType.ReadInt32(reader.Node("ComboCount"));
            value.AtkCount = ObjectType.ReadInt32(reader.Node("AtkCount"));
            value.SkillCount1 = ObjectType.ReadInt32(reader.Node("SkillCount1"));
            value.SkillCount2 = ObjectType.ReadInt32(reader.Node("SkillCount2"));
            return value;
        }

        /// <summary>
        /// 数据写入函数
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteUnitHp(IDataWriter writer, object value)
        {
            UnitHp v = (UnitHp)value;
            // A null value writes nothing, so none of the nodes for Id, Hp, the lists or the
            // counters appear.
            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("Id"), v.Id);
            ObjectType.WriteInt32(writer.Node("Hp"), v.Hp);
            // A null Exp list is still written as an array node with zero items rather than being
            // left out.
            if (v.Exp != null)
            {
                // The item count is declared up front, each Item() gives the next element's slot,
                // and Finish closes the array.
                IDataArrayWriter arrWriter1 = writer.Nodes("Exp", v.Exp.Count);
                foreach(var item in v.Exp)
                {
                	BattleModelFormatter.UnitUseSkillInfoTypeInfo.Write(arrWriter1.Item(), item);
                }
                arrWriter1.Finish();
            }
            else
            {
                writer.Nodes("Exp", 0).Finish();
            }
            // UseSkillData and UseSkillDrugData follow the same null-to-empty rule. Each has its
            // own array writer, which is finished before the next list's node is opened.
            if (v.UseSkillData != null)
            {
                IDataArrayWriter arrWriter2 = writer.Nodes("UseSkillData", v.UseSkillData.Count);
                foreach(var item in v.UseSkillData)
                {
                	BattleModelFormatter.UseSkillDataTypeInfo.Write(arrWriter2.Item(), item);
                }
                arrWriter2.Finish();
            }
            else
            {
                writer.Nodes("UseSkillData", 0).Finish();
            }
            if (v.UseSkillDrugData != null)
            {
                IDataArrayWriter arrWriter3 = writer.Nodes("UseSkillDrugData", v.UseSkillDrugData.Count);
                foreach(var item in v.UseSkillDrugData)
                {
                	BattleModelFormatter.UseSkillDrugDataTypeInfo.Write(arrWriter3.Item(), item);
                }
                arrWriter3.Finish();
            }
            else
            {
                writer.Nodes("UseSkillDrugData", 0).Finish();
            }
            // The counters are written after all three lists, in the same order Read takes them.
            ObjectType.WriteInt32(writer.Node("ComboCount"), v.ComboCount);
            ObjectType.WriteInt32(writer.Node("AtkCount"), v.AtkCount);
            ObjectType.WriteInt32(writer.Node("SkillCount1"), v.SkillCount1);
            ObjectType.WriteInt32(writer.Node("SkillCount2"), v.SkillCount2);
        }

        /// <summary>
        /// 数据克隆函数
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneUnitHp(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default instance with empty lists and
            // null, and the target is not used.
            if (source == null)
            {
                if (autoNew)
                    return new UnitHp();
                else
                    return null;
            }

            UnitHp s = (UnitHp)source;
            // A given target is overwritten in place and returned; otherwise a new instance is
            // made. A target of another type fails the cast.
            UnitHp value = target != null ? (UnitHp)target : new UnitHp();
            value.Id = s.Id;
            value.Hp = s.Hp;
            // Each target list is cleared before it is refilled with clones. A target holding 5
            // Exp entries, cloned from a source with 2, ends with those 2.
            value.Exp.Clear();
            foreach(var item in s.Exp)
            {
                // Each element is cloned through its type-info entry with a null target and the
                // caller's autoNew flag.
                value.Exp.Add((UnitUseSkillInfo)BattleModelFormatter.UnitUseSkillInfoTypeInfo.Clone(item, null, autoNew));
            }
            value.UseSkillData.Clear();
            foreach(var item in s.UseSkillData)
            {
                value.UseSkillData.Add((UseSkillData)BattleModelFormatter.UseSkillDataTypeInfo.Clone(item, null, autoNew));
            }
            value.UseSkillDrugData.Clear();
            foreach(var item in s.UseSkillDrugData)
            {
                value.UseSkillDrugData.Add((UseSkillDrugData)BattleModelFormatter.UseSkillDrugDataTypeInfo.Clone(item, null, autoNew));
            }
            // The counters are value types, so assignment alone gives the clone independent
            // copies.
            value.ComboCount = s.ComboCount;
            value.AtkCount = s.AtkCount;
            value.SkillCount1 = s.SkillCount1;
            value.SkillCount2 = s.SkillCount2;
            return value;
        }

        /// <summary>
        /// 数据比较函数
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsUnitHp(object obj1, object obj2)
        {
            UnitHp v1 = (UnitHp)obj1;
            UnitHp v2 = (UnitHp)obj2;
            // Two nulls count as equal and exactly one null as unequal, so the field checks below
            // only run on two real instances.
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // The string != compares Id by content, so two separate strings with the same
            // characters match.
            if (v1.Id != v2.Id)
            	return false;
            if (v1.Hp != v2.Hp)
            	return false;
            // Each list is checked by count before the indexed loop, so the loop never indexes
            // past the second list's end. Elements are matched by position, so [a, b] against [b,
            // a] is unequal.
            if (v1.Exp.Count != v2.Exp.Count)
            	return false;
            for(int i = 0; i < v1.Exp.Count; i++)
            {
                if (!BattleModelFormatter.UnitUseSkillInfoTypeInfo.ObjectEquals(v1.Exp[i], v2.Exp[i]))
            	    return false;
            }
            if (v1.UseSkillData.Count != v2.UseSkillData.Count)
            	return false;
            for(int i = 0; i < v1.UseSkillData.Count; i++)
            {
                if (!BattleModelFormatter.UseSkillDataTypeInfo.ObjectEquals(v1.UseSkillData[i], v2.UseSkillData[i]))
            	    return false;
            }
            if (v1.UseSkillDrugData.Count != v2.UseSkillDrugData.Count)
            	return false;
            for(int i = 0; i < v1.UseSkillDrugData.Count; i++)
            {
                if (!BattleModelFormatter.UseSkillDrugDataTypeInfo.ObjectEquals(v1.UseSkillDrugData[i], v2.UseSkillDrugData[i]))
            	    return false;
            }
            // Equality covers every field, including the four counters, so two states that differ
            // only in ComboCount, such as 2 versus 3, are unequal.
            if (v1.ComboCount != v2.ComboCount)
            	return false;
            if (v1.AtkCount != v2.AtkCount)
            	return false;
            if (v1.SkillCount1 != v2.SkillCount1)
            	return false;
            if (v1.SkillCount2 != v2.SkillCount2)
            	return false;
            return true;
        }

        /// <summary>
        /// 数据同步函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeUnitHp(object obj, IExchange ex)
        {
            UnitHp v = (UnitHp)obj;
            if (v == null)
                return;

            // Each field is passed to the exchange under the same name used in Read and Write and
            // replaced by the result. The three lists are swapped whole rather than merged.
            v.Id = (string)ex.Exchange("Id", v.Id);
            v.Hp = (int)ex.Exchange("Hp", v.Hp);
            v.Exp = (List<UnitUseSkillInfo>)ex.Exchange("Exp", v.Exp);
            v.UseSkillData = (List<UseSkillData>)ex.Exchange("UseSkillData", v.UseSkillData);
            v.UseSkillDrugData = (List<UseSkillDrugData>)ex.Exchange("UseSkillDrugData", v.UseSkillDrugData);
            // The counters are boxed going in and unboxed from the result, so the exchange must
            // return an int for each one or the cast throws.
            v.ComboCount = (int)ex.Exchange("ComboCount", v.ComboCount);
            v.AtkCount = (int)ex.Exchange("AtkCount", v.AtkCount);
            v.SkillCount1 = (int)ex.Exchange("SkillCount1", v.SkillCount1);
            v.SkillCount2 = (int)ex.Exchange("SkillCount2", v.SkillCount2);
        }

    }
}
