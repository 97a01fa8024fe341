/*
 * Pairs a buff id string with an int count and provides static routines that read, write, clone,
 * compare and exchange the two values. Read and Write both use the node names BuffId and Count, so
 * renaming a field means changing both.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Linq;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// buff和层数组合，可用于触发
    ///  	/// </summary>
    public class BuffCondInfo
    {
        public string BuffId;
        public int Count;

        #region TypeInfo
		public static object ReadBuffCondInfo(IDataReader reader)
		{
			BuffCondInfo tmp_Value = new BuffCondInfo();
			tmp_Value.BuffId = ObjectType.ReadString(reader.Node("BuffId"));
			tmp_Value.Count = ObjectType.ReadInt32(reader.Node("Count"));
			return tmp_Value;
		}
		public static void WriteBuffCondInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (BuffCondInfo)value;
			if (tmp_Value == null) return;
			ObjectType.WriteString(writer.Node("BuffId"), tmp_Value.BuffId);
			ObjectType.WriteInt32(writer.Node("Count"), tmp_Value.Count);
		}
        /// <summary>
        /// A null source yields a blank instance when autoNew is true, and null otherwise. For any
        /// other source, both fields are copied onto the given target or a new instance, which is
        /// returned.
        /// </summary>
        public static object CloneBuffCondInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new BuffCondInfo() : null;
			}

			BuffCondInfo sourceValue = (BuffCondInfo)source;
			BuffCondInfo targetValue = target != null ? (BuffCondInfo)target : new BuffCondInfo();
			targetValue.BuffId = sourceValue.BuffId;
			targetValue.Count = sourceValue.Count;
			return targetValue;		}

		public static bool ObjectEqualsBuffCondInfo(object obj1, object obj2)
		{
			BuffCondInfo tmpObj1 = (BuffCondInfo)obj1;
			BuffCondInfo tmpObj2 = (BuffCondInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			// String != compares contents, so equal ids in different string objects count as
			// equal.
			if (tmpObj1.BuffId != tmpObj2.BuffId) return false;
			if (tmpObj1.Count != tmpObj2.Count) return false;
			return true;
		}
        public static void ExchangeBuffCondInfo(object obj, IExchange ex)
		{
			BuffCondInfo tmp_Value = (BuffCondInfo)obj;
			if (tmp_Value == null) return;
			// Each field is replaced by what Exchange returns for its name. The int cast unboxes,
			// so that result must be a boxed int.
			tmp_Value.BuffId = (string)ex.Exchange("BuffId", tmp_Value.BuffId);
			tmp_Value.Count = (int)ex.Exchange("Count", tmp_Value.Count);
		}
		#endregion TypeInfo
	}



}
