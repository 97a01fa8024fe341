/*
 * Wraps a list of KeyValue entries with the static routines used to read, write, clone, compare
 * and exchange it. Work on each entry goes to CoreModelFormatter.KeyValueTypeInfo, while these
 * methods handle the sequence itself under the node name Values. Reading starts from the empty
 * list made by the field initializer and appends entries in stream order, so the resulting list is
 * never null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetKeyValueResult
    {
		public List<KeyValue> Values = new List<KeyValue>();
    }
    public partial class SetKeyValueResult
    {
        public static object ReadSetKeyValueResult(IDataReader reader)
        {
            var value = new SetKeyValueResult();
			foreach (var reader__Values in reader.Nodes("Values"))
			{
				value.Values.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Read(reader__Values));
			}
            return value;
        }

        public static void WriteSetKeyValueResult(IDataWriter writer, object value)
        {
            var csValue = (SetKeyValueResult)value;
            if (csValue == null) return;
            if (csValue.Values != null)
			{
				// The count is passed to Nodes before any item is written. Each element gets its
				// own slot from Item(), and Finish is called once after the loop. A null list
				// takes the other branch and writes a zero-count sequence instead.
				var ValuesWriter = writer.Nodes("Values", csValue.Values.Count);
				foreach (var Values__obj in csValue.Values)
				{
					CoreModelFormatter.KeyValueTypeInfo.Write(ValuesWriter.Item(), Values__obj);
				}
				ValuesWriter.Finish();
			}
			else
			{
				writer.Nodes("Values", 0).Finish();
			}
        }
    }

    public partial class SetKeyValueResult
    {
        public static object CloneSetKeyValueResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetKeyValueResult() : null;
            }

            var src = (SetKeyValueResult)source;
			var dest = (target != null) ? (SetKeyValueResult)target : new SetKeyValueResult();
			// The target's list is emptied first, so cloning into a reused object does not leave
			// its old entries in front of the copied ones.
			dest.Values.Clear();
			foreach (var Values__obj in src.Values)
			{
				dest.Values.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Clone(Values__obj, null, autoNew));
			}
            return dest;
        }

        public static bool ObjectEqualsSetKeyValueResult(object obj1, object obj2)
        {
            var set1 = (SetKeyValueResult)obj1;
            var set2 = (SetKeyValueResult)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// Values are equal only when both lists have the same length and each pair at the same
			// index passes KeyValueTypeInfo.ObjectEquals.
			if (set1.Values.Count != set2.Values.Count) return false;
			for (int Values__i = 0; Values__i < set1.Values.Count; Values__i++)
			{
				if (!CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(set1.Values[Values__i], set2.Values[Values__i])) return false;
			}
		
            return true;
        }

        public static void ExchangeSetKeyValueResult(object obj, IExchange ex)
        {
            var set = (SetKeyValueResult)obj;
            if (set == null) return;
			set.Values = (List<KeyValue>)ex.Exchange(nameof(set.Values), set.Values);
		}
    }
}
