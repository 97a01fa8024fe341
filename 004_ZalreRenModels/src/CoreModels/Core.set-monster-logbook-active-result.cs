/*
 * Holds a list of PlayerMonsterLogbookItem records from the monster model and gives it the static
 * read, write, clone, equality and exchange routines used by the formatters. Every item goes
 * through MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo, so that type decides how an item
 * is stored or compared. These methods handle only the list, under the node name MonsterLogbook.
 * Write and read use the same node name and order, so a written value reads back with the same
 * items in the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetMonsterLogbookActiveResult
    {
		public List<PlayerMonsterLogbookItem> MonsterLogbook = new List<PlayerMonsterLogbookItem>();
    }
    public partial class SetMonsterLogbookActiveResult
    {
        public static object ReadSetMonsterLogbookActiveResult(IDataReader reader)
        {
            var value = new SetMonsterLogbookActiveResult();
			// Items are appended to the initializer's empty list in the order the nodes arrive.
			foreach (var reader__MonsterLogbook in reader.Nodes("MonsterLogbook"))
			{
				value.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Read(reader__MonsterLogbook));
			}
            return value;
        }

        public static void WriteSetMonsterLogbookActiveResult(IDataWriter writer, object value)
        {
            var csValue = (SetMonsterLogbookActiveResult)value;
            if (csValue == null) return;
            // When the list is null, an empty MonsterLogbook sequence is written instead, which
            // keeps the node present. The reader then produces an empty list.
            if (csValue.MonsterLogbook != null)
			{
				var MonsterLogbookWriter = writer.Nodes("MonsterLogbook", csValue.MonsterLogbook.Count);
				foreach (var MonsterLogbook__obj in csValue.MonsterLogbook)
				{
					MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Write(MonsterLogbookWriter.Item(), MonsterLogbook__obj);
				}
				MonsterLogbookWriter.Finish();
			}
			else
			{
				writer.Nodes("MonsterLogbook", 0).Finish();
			}
        }
    }

    public partial class SetMonsterLogbookActiveResult
    {
        public static object CloneSetMonsterLogbookActiveResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetMonsterLogbookActiveResult() : null;
            }

            var src = (SetMonsterLogbookActiveResult)source;
			var dest = (target != null) ? (SetMonsterLogbookActiveResult)target : new SetMonsterLogbookActiveResult();
			// Clearing the target's list first means a reused target holds only the copies.
			// Cloning a two-item source into a target that has three items leaves exactly two.
			dest.MonsterLogbook.Clear();
			foreach (var MonsterLogbook__obj in src.MonsterLogbook)
			{
				dest.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Clone(MonsterLogbook__obj, null, autoNew));
			}
            return dest;
        }

        public static bool ObjectEqualsSetMonsterLogbookActiveResult(object obj1, object obj2)
        {
            var set1 = (SetMonsterLogbookActiveResult)obj1;
            var set2 = (SetMonsterLogbookActiveResult)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// Order matters: lists of equal length are compared pairwise by index, and the first
			// mismatch returns false.
			if (set1.MonsterLogbook.Count != set2.MonsterLogbook.Count) return false;
			for (int MonsterLogbook__i = 0; MonsterLogbook__i < set1.MonsterLogbook.Count; MonsterLogbook__i++)
			{
				if (!MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.ObjectEquals(set1.MonsterLogbook[MonsterLogbook__i], set2.MonsterLogbook[MonsterLogbook__i])) return false;
			}
		
            return true;
        }

        public static void ExchangeSetMonsterLogbookActiveResult(object obj, IExchange ex)
        {
            var set = (SetMonsterLogbookActiveResult)obj;
            if (set == null) return;
			set.MonsterLogbook = (List<PlayerMonsterLogbookItem>)ex.Exchange(nameof(set.MonsterLogbook), set.MonsterLogbook);
		}
    }
}
