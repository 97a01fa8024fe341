/*
 * Mirrors SetMonsterLogbookActiveResult field for field: a single MonsterLogbook list of
 * PlayerMonsterLogbookItem, with static routines to read, write, clone, compare and exchange it.
 * Work on each item is passed to MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo, and every
 * routine keeps the list in order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetMonsterLogbookActive
    {
		public List<PlayerMonsterLogbookItem> MonsterLogbook = new List<PlayerMonsterLogbookItem>();
    }
    public partial class SetMonsterLogbookActive
    {
        public static object ReadSetMonsterLogbookActive(IDataReader reader)
        {
            var value = new SetMonsterLogbookActive();
			// The list starts empty from its initializer, so a stream with no MonsterLogbook items
			// gives an empty list, not null.
			foreach (var reader__MonsterLogbook in reader.Nodes("MonsterLogbook"))
			{
				value.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Read(reader__MonsterLogbook));
			}
            return value;
        }

        public static void WriteSetMonsterLogbookActive(IDataWriter writer, object value)
        {
            var csValue = (SetMonsterLogbookActive)value;
            if (csValue == null) return;
            if (csValue.MonsterLogbook != null)
			{
				// Nodes is given the count before any item is written. Item() supplies one slot
				// per element, and Finish is called after the last one.
				var MonsterLogbookWriter = writer.Nodes("MonsterLogbook", csValue.MonsterLogbook.Count);
				foreach (var MonsterLogbook__obj in csValue.MonsterLogbook)
				{
					MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Write(MonsterLogbookWriter.Item(), MonsterLogbook__obj);
				}
				MonsterLogbookWriter.Finish();
			}
			else
			{
				// A null list is written as a zero-count sequence, so after a round trip it
				// becomes an empty list.
				writer.Nodes("MonsterLogbook", 0).Finish();
			}
        }
    }

    public partial class SetMonsterLogbookActive
    {
        public static object CloneSetMonsterLogbookActive(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetMonsterLogbookActive() : null;
            }

            var src = (SetMonsterLogbookActive)source;
			var dest = (target != null) ? (SetMonsterLogbookActive)target : new SetMonsterLogbookActive();
			// The destination list is cleared so that a reused target holds only copies of the
			// source items. Each item is cloned with no target and the caller's autoNew.
			dest.MonsterLogbook.Clear();
			foreach (var MonsterLogbook__obj in src.MonsterLogbook)
			{
				dest.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Clone(MonsterLogbook__obj, null, autoNew));
			}
            return dest;
        }

        public static bool ObjectEqualsSetMonsterLogbookActive(object obj1, object obj2)
        {
            var set1 = (SetMonsterLogbookActive)obj1;
            var set2 = (SetMonsterLogbookActive)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// Comparison fails fast on a difference in length, then checks the items at matching
			// indexes.
			if (set1.MonsterLogbook.Count != set2.MonsterLogbook.Count) return false;
			for (int MonsterLogbook__i = 0; MonsterLogbook__i < set1.MonsterLogbook.Count; MonsterLogbook__i++)
			{
				if (!MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.ObjectEquals(set1.MonsterLogbook[MonsterLogbook__i], set2.MonsterLogbook[MonsterLogbook__i])) return false;
			}
		
            return true;
        }

        public static void ExchangeSetMonsterLogbookActive(object obj, IExchange ex)
        {
            var set = (SetMonsterLogbookActive)obj;
            if (set == null) return;
			// The list the exchange returns is stored back, replacing the field's reference.
			set.MonsterLogbook = (List<PlayerMonsterLogbookItem>)ex.Exchange(nameof(set.MonsterLogbook), set.MonsterLogbook);
		}
    }
}
