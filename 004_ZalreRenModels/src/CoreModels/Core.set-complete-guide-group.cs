/*
 * Holds a list of Int2 group ids, with static routines to read, write, clone, compare and exchange
 * it through IDataReader, IDataWriter and IExchange. Each element is handed to
 * CoreModelFormatter.Int2TypeInfo, so these methods deal only with the list's count and order
 * under the node name GroupId. Reading starts from the empty list set by the field initializer, so
 * a freshly read value never has a null list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetCompleteGuideGroup
    {
		public List<Int2> GroupId = new List<Int2>();
    }
    public partial class SetCompleteGuideGroup
    {
        public static object ReadSetCompleteGuideGroup(IDataReader reader)
        {
            var value = new SetCompleteGuideGroup();
			foreach (var reader__GroupId in reader.Nodes("GroupId"))
			{
				value.GroupId.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(reader__GroupId));
			}
            return value;
        }

        public static void WriteSetCompleteGuideGroup(IDataWriter writer, object value)
        {
            var csValue = (SetCompleteGuideGroup)value;
            if (csValue == null) return;
            // A null list is still written, as a sequence with zero items, so the node is never
            // absent. Reading it back gives an empty list rather than null.
            if (csValue.GroupId != null)
			{
				var GroupIdWriter = writer.Nodes("GroupId", csValue.GroupId.Count);
				foreach (var GroupId__obj in csValue.GroupId)
				{
					CoreModelFormatter.Int2TypeInfo.Write(GroupIdWriter.Item(), GroupId__obj);
				}
				GroupIdWriter.Finish();
			}
			else
			{
				writer.Nodes("GroupId", 0).Finish();
			}
        }
    }

    public partial class SetCompleteGuideGroup
    {
        public static object CloneSetCompleteGuideGroup(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetCompleteGuideGroup() : null;
            }

            var src = (SetCompleteGuideGroup)source;
			var dest = (target != null) ? (SetCompleteGuideGroup)target : new SetCompleteGuideGroup();
			// The target is cleared before copying, so a reused target ends with only the source's
			// elements. For example, a target holding [a, b] cloned from [c] ends as [c].
			dest.GroupId.Clear();
			foreach (var GroupId__obj in src.GroupId)
			{
				dest.GroupId.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(GroupId__obj, null, autoNew));
			}
            return dest;
        }

        public static bool ObjectEqualsSetCompleteGuideGroup(object obj1, object obj2)
        {
            var set1 = (SetCompleteGuideGroup)obj1;
            var set2 = (SetCompleteGuideGroup)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// Lists are compared first by length, then element by element in order through
			// Int2TypeInfo, so [a, b] and [b, a] are unequal.
			if (set1.GroupId.Count != set2.GroupId.Count) return false;
			for (int GroupId__i = 0; GroupId__i < set1.GroupId.Count; GroupId__i++)
			{
				if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(set1.GroupId[GroupId__i], set2.GroupId[GroupId__i])) return false;
			}
		
            return true;
        }

        public static void ExchangeSetCompleteGuideGroup(object obj, IExchange ex)
        {
            var set = (SetCompleteGuideGroup)obj;
            if (set == null) return;
			// The value returned by the exchange is assigned back to the field, so it can replace
			// the list instance.
			set.GroupId = (List<Int2>)ex.Exchange(nameof(set.GroupId), set.GroupId);
		}
    }
}
