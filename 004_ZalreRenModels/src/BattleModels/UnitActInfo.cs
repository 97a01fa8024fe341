/*
 * Holds one unit action: an acting UnitActExInfo, a list of target UnitActExInfo entries and a
 * UnitActType. Its static handlers read, write, clone, compare and exchange an instance. Each
 * handler visits the fields in the same order (AtkUnit, TargetUnit, Type) under the same node
 * names. Nested UnitActExInfo values go through BattleModelFormatter.UnitActExInfoTypeInfo, and
 * the enum goes through ObjectType's enum helpers.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.Helpers;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// △单位行动信息
    /// </summary>
    public class UnitActInfo
    {
        /// <summary>
        /// △攻击单位
        /// </summary>
        public UnitActExInfo AtkUnit;

        /// <summary>
        /// △目标单位
        /// </summary>
        public List<UnitActExInfo> TargetUnit = new List<UnitActExInfo>();

        /// <summary>
        /// #行动类型
        /// </summary>
        public UnitActType Type;

        /// <summary>
        /// 数据读取函数
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadUnitActInfo(IDataReader reader)
        {
            // Every read builds a fresh instance. TargetUnit already exists from its field
            // initializer, so the loop below only appends to an empty list.
            UnitActInfo value = new UnitActInfo();
            value.AtkUnit = (UnitActExInfo)BattleModelFormatter.UnitActExInfoTypeInfo.Read(reader.Node("AtkUnit"));
            foreach(IDataReader arrReader in reader.Nodes("TargetUnit"))
            {
                value.TargetUnit.Add((UnitActExInfo)BattleModelFormatter.UnitActExInfoTypeInfo.Read(arrReader));
            }
            // ReadEnum is given the enum type so it can build the value, and the result is then
            // cast back to UnitActType.
            value.Type = (UnitActType)ObjectType.ReadEnum(reader.Node("Type"), typeof(UnitActType));
            return value;
        }

        /// <summary>
        /// 数据写入函数
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteUnitActInfo(IDataWriter writer, object value)
        {
            UnitActInfo v = (UnitActInfo)value;
            // A null value writes nothing at all, not even the AtkUnit node.
            if (v == null)
                return;

            BattleModelFormatter.UnitActExInfoTypeInfo.Write(writer.Node("AtkUnit"), v.AtkUnit);
            // A null list is still written as a TargetUnit array with zero items, so the node is
            // present in both cases.
            if (v.TargetUnit != null)
            {
                // The array writer is told the item count up front. Each Item() call then gives
                // the slot for the next element, and Finish closes the array after the last one.
                IDataArrayWriter arrWriter1 = writer.Nodes("TargetUnit", v.TargetUnit.Count);
                foreach(var item in v.TargetUnit)
                {
                	BattleModelFormatter.UnitActExInfoTypeInfo.Write(arrWriter1.Item(), item);
                }
                arrWriter1.Finish();
            }
            else
            {
                writer.Nodes("TargetUnit", 0).Finish();
            }
            ObjectType.WriteEnum(writer.Node("Type"), v.Type);
        }

        /// <summary>
        /// 数据克隆函数
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneUnitActInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default instance and null, and any target
            // passed in is ignored.
            if (source == null)
            {
                if (autoNew)
                    return new UnitActInfo();
                else
                    return null;
            }

            UnitActInfo s = (UnitActInfo)source;
            // An existing target is filled in place and returned; otherwise a new instance is
            // made. A target of another type fails this cast with an InvalidCastException.
            UnitActInfo value = target != null ? (UnitActInfo)target : new UnitActInfo();
            value.AtkUnit = (UnitActExInfo)BattleModelFormatter.UnitActExInfoTypeInfo.Clone(s.AtkUnit, null, autoNew);
            // Clearing first stops a reused target from keeping old entries. For example, a target
            // holding 3 targets, cloned from a source holding 1, ends with 1.
            value.TargetUnit.Clear();
            foreach(var item in s.TargetUnit)
            {
                value.TargetUnit.Add((UnitActExInfo)BattleModelFormatter.UnitActExInfoTypeInfo.Clone(item, null, autoNew));
            }
            value.Type = s.Type;
            return value;
        }

        /// <summary>
        /// 数据比较函数
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsUnitActInfo(object obj1, object obj2)
        {
            UnitActInfo v1 = (UnitActInfo)obj1;
            UnitActInfo v2 = (UnitActInfo)obj2;
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            if (!BattleModelFormatter.UnitActExInfoTypeInfo.ObjectEquals(v1.AtkUnit, v2.AtkUnit))
            	return false;
            // After the count check, the lists are compared position by position, so the same
            // units in a different order are unequal: [a, b] against [b, a] returns false.
            if (v1.TargetUnit.Count != v2.TargetUnit.Count)
            	return false;
            for(int i = 0; i < v1.TargetUnit.Count; i++)
            {
                if (!BattleModelFormatter.UnitActExInfoTypeInfo.ObjectEquals(v1.TargetUnit[i], v2.TargetUnit[i]))
            	    return false;
            }
            if (v1.Type != v2.Type)
            	return false;
            return true;
        }

        /// <summary>
        /// 数据同步函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeUnitActInfo(object obj, IExchange ex)
        {
            UnitActInfo v = (UnitActInfo)obj;
            if (v == null)
                return;

            // Each field is handed to the exchange under the name used by Read and Write and
            // replaced by whatever comes back. The TargetUnit list is swapped as a whole, not
            // merged.
            v.AtkUnit = (UnitActExInfo)ex.Exchange("AtkUnit", v.AtkUnit);
            v.TargetUnit = (List<UnitActExInfo>)ex.Exchange("TargetUnit", v.TargetUnit);
            v.Type = (UnitActType)ex.Exchange("Type", v.Type);
        }

    }
}
