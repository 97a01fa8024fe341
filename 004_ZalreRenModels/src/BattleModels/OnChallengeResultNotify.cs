/*
 * Wraps a list of UnitHp entries and supplies read, write, clone, compare and exchange routines
 * that hand each element to BattleModelFormatter.UnitHpTypeInfo. The list is the only field, so
 * every routine comes down to walking it in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace  ZalreRen.Models.BattleModels
{
    public class OnChallengeResultNotify
    {
        /// <summary>
        /// Starts as an empty list so Read and Clone can add to it without a null check.
        /// </summary>
        public   System.Collections.Generic.List<UnitHp> UnitData = new   System.Collections.Generic.List<UnitHp>();

        
        /// <summary>
        /// Each UnitData item node is parsed by UnitHpTypeInfo and appended; an empty array yields
        /// an empty list.
        /// </summary>
        public static object ReadOnChallengeResultNotify(Melvitor.IDataReader reader)
        {
            OnChallengeResultNotify value = new OnChallengeResultNotify();
            foreach (var v in  reader.Nodes("UnitData"))
            {
                value.UnitData.Add((UnitHp)ZalreRen.Models.BattleModels.BattleModelFormatter.UnitHpTypeInfo.Read(v));
            }
            return value;
        }
        public static void WriteOnChallengeResultNotify(Melvitor.IDataWriter writer, object value)
        {
            OnChallengeResultNotify obj = (OnChallengeResultNotify)value;
            if (obj == null)
                return;
			// A null list is still written as a zero-length UnitData array, so readers always find
			// the node.
			if (obj.UnitData != null)
			{
				var arr = writer.Nodes("UnitData", obj.UnitData.Count);
				foreach (var v in obj.UnitData)
				{
					ZalreRen.Models.BattleModels.BattleModelFormatter.UnitHpTypeInfo.Write(arr.Item(), v);
				}
				arr.Finish();
			}
			else
			{
				writer.Nodes("UnitData", 0).Finish();
			}
        }
        /// <summary>
        /// A reused target has its list cleared before refilling; each entry is cloned through
        /// UnitHpTypeInfo with a null target, so the copy does not share UnitHp objects with the
        /// source.
        /// </summary>
        public static object CloneOnChallengeResultNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new OnChallengeResultNotify();
                else
                    return null;
            }
            OnChallengeResultNotify obj = (OnChallengeResultNotify)source;
            OnChallengeResultNotify value = target != null ? (OnChallengeResultNotify)target : new OnChallengeResultNotify();
			value.UnitData.Clear();
			foreach (var v in  obj.UnitData)
			{
				value.UnitData.Add((UnitHp)ZalreRen.Models.BattleModels.BattleModelFormatter.UnitHpTypeInfo.Clone(v, null, autoNew));
			}
            return value;
        }
        /// <summary>
        /// Lists must have the same length and each pair of entries at the same index must compare
        /// equal through UnitHpTypeInfo.
        /// </summary>
        public static bool ObjectEqualsOnChallengeResultNotify(object obj1, object obj2)
        {
            OnChallengeResultNotify o1 = (OnChallengeResultNotify)obj1;
            OnChallengeResultNotify o2 = (OnChallengeResultNotify)obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
			if (o1.UnitData.Count != o2.UnitData.Count)
				return false;
			for (int i = 0; i < o1.UnitData.Count; i++)
			{
				if (!ZalreRen.Models.BattleModels.BattleModelFormatter.UnitHpTypeInfo.ObjectEquals(o1.UnitData[i], o2.UnitData[i])) return false;
			}
            return true;
        }
        /// <summary>
        /// The whole list is replaced by whatever the exchanger returns under UnitData.
        /// </summary>
        public static void ExchangeOnChallengeResultNotify(object obj, Melvitor.IExchange ex)
        {
            OnChallengeResultNotify value = (OnChallengeResultNotify)obj;
            if (value == null)
                return;
            value.UnitData = (System.Collections.Generic.List<ZalreRen.Models.BattleModels.UnitHp>)ex.Exchange("UnitData", value.UnitData);
        }
    }
}
