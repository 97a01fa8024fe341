/*
 * Holds an int code and a list of string arguments, with static routines to read, write, clone,
 * compare and exchange them. The argument list is created empty with the instance and stays a list
 * of plain strings in every routine. Argument order is preserved throughout and counts in
 * equality.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 执行条件
    ///  	/// </summary>
    public class ConditionInfo
    {
        public int cond;
        public List<string> condArgs = new List<string>();

        #region TypeInfo
		public static object ReadConditionInfo(IDataReader reader)
		{
			ConditionInfo tmp_Value = new ConditionInfo();
			tmp_Value.cond = ObjectType.ReadInt32(reader.Node("cond"));
			// Arguments are appended in node order to the list created by the field initializer,
			// so no condArgs nodes means an empty list.
			foreach (var tmp_Node in reader.Nodes("condArgs"))
			{
				tmp_Value.condArgs.Add(ObjectType.ReadString(tmp_Node));
			}
			return tmp_Value;
		}
		public static void WriteConditionInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (ConditionInfo)value;
			if (tmp_Value == null) return;
			ObjectType.WriteInt32(writer.Node("cond"), tmp_Value.cond);
			// A null list is written as zero items, so it reads back as an empty list. A list of
			// two strings declares count 2 and writes two string items before Finish.
			if (tmp_Value.condArgs != null)
			{
				var tmp_Nodes = writer.Nodes("condArgs", tmp_Value.condArgs.Count);
				foreach (var tmp_Node in tmp_Value.condArgs)
				{
					ObjectType.WriteString(tmp_Nodes.Item(), tmp_Node);
				}
                tmp_Nodes.Finish();
			}
			else
			{
				writer.Nodes("condArgs", 0).Finish();
			}
		}
        public static object CloneConditionInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new ConditionInfo() : null;
			}

			ConditionInfo sourceValue = (ConditionInfo)source;
			ConditionInfo targetValue = target != null ? (ConditionInfo)target : new ConditionInfo();
			targetValue.cond = sourceValue.cond;
			// Clearing keeps a reused target from holding its old arguments ahead of the copied
			// ones. Strings are immutable, so copying their references is enough.
			targetValue.condArgs.Clear();
			foreach (var tmp_Node in sourceValue.condArgs)
			{
				targetValue.condArgs.Add(tmp_Node);
			}

			return targetValue;		}

		public static bool ObjectEqualsConditionInfo(object obj1, object obj2)
		{
			ConditionInfo tmpObj1 = (ConditionInfo)obj1;
			ConditionInfo tmpObj2 = (ConditionInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			if (tmpObj1.cond != tmpObj2.cond) return false;
			if (tmpObj1.condArgs.Count != tmpObj2.condArgs.Count) return false;
			// Arguments must match in count and by position, so the same strings in another order
			// are unequal.
			for(int i1 = 0; i1 < tmpObj1.condArgs.Count; i1++)
			{
				if(tmpObj1.condArgs[i1] != tmpObj2.condArgs[i1]) return false;
			}
			return true;
		}
        public static void ExchangeConditionInfo(object obj, IExchange ex)
		{
			ConditionInfo tmp_Value = (ConditionInfo)obj;
			if (tmp_Value == null) return;
			tmp_Value.cond = (int)ex.Exchange("cond", tmp_Value.cond);
			tmp_Value.condArgs = (List<string>)ex.Exchange("condArgs", tmp_Value.condArgs);
		}
		#endregion TypeInfo
	}



}
