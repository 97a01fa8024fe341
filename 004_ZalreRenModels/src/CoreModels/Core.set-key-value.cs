/*
 * Carries a Values list of KeyValue entries, with the same layout and the same static read, write,
 * clone, equality and exchange routines as SetKeyValueResult. Each entry is handed to
 * CoreModelFormatter.KeyValueTypeInfo, and these methods only walk the list, keeping its order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetKeyValue
    {
		public List<KeyValue> Values = new List<KeyValue>();
    }
    public partial class SetKeyValue
    {
        public static object ReadSetKeyValue(IDataReader reader)
        {
            var value = new SetKeyValue();
			// Entries are appended in stream order to the list made by the field initializer, so
			// zero nodes leave it empty.
			foreach (var reader__Values in reader.Nodes("Values"))
			{
				value.Values.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Read(reader__Values));
			}
            return value;
        }

        public static void WriteSetKeyValue(IDataWriter writer, object value)
        {
            var csValue = (SetKeyValue)value;
            if (csValue == null) return;
            // A null list is written as an empty Values sequence, so a round trip turns null into
            // an empty list.
            if (csValue.Values != null)
			{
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

    public partial class SetKeyValue
    {
        public static object CloneSetKeyValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetKeyValue() : null;
            }

            var src = (SetKeyValue)source;
			var dest = (target != null) ? (SetKeyValue)target : new SetKeyValue();
			dest.Values.Clear();
			foreach (var Values__obj in src.Values)
			{
				// Each entry is cloned with no target of its own, and autoNew is passed on
				// unchanged.
				dest.Values.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Clone(Values__obj, null, autoNew));
			}
            return dest;
        }

        public static bool ObjectEqualsSetKeyValue(object obj1, object obj2)
        {
            var set1 = (SetKeyValue)obj1;
            var set2 = (SetKeyValue)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// A length mismatch returns false before any entry is compared. For [x] against [x,
			// y], no KeyValue comparison runs.
			if (set1.Values.Count != set2.Values.Count) return false;
			for (int Values__i = 0; Values__i < set1.Values.Count; Values__i++)
			{
				if (!CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(set1.Values[Values__i], set2.Values[Values__i])) return false;
			}
		
            return true;
        }

        public static void ExchangeSetKeyValue(object obj, IExchange ex)
        {
            var set = (SetKeyValue)obj;
            if (set == null) return;
			// Whatever the exchange returns becomes the field, which may be a different list from
			// the one passed in.
			set.Values = (List<KeyValue>)ex.Exchange(nameof(set.Values), set.Values);
		}
    }
}
