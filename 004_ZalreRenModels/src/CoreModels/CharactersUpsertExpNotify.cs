/*
 * Carries a list of ExpChanged entries and provides the static Read, Write, Clone, ObjectEquals
 * and Exchange methods for it, each delegating the elements to
 * CoreModelFormatter.ExpChangedTypeInfo. Read and Write use the node name ExpChangeds and Exchange
 * uses the same key.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色经验更新
    /// </summary>
    public class CharactersUpsertExpNotify
    {
		/// <summary>
		/// Starts empty; Read and Clone append into it rather than assigning a new list.
		/// </summary>
		public List<ExpChanged> ExpChangeds = new List<ExpChanged>();

        /// <summary>
        /// Appends one ExpChanged per child node, kept in the order the reader yields them.
        /// </summary>
        public static object ReadCharactersUpsertExpNotify(IDataReader reader)
        {
			CharactersUpsertExpNotify obj = new CharactersUpsertExpNotify();

			foreach(IDataReader elementReader in reader.Nodes("ExpChangeds"))
            {
				obj.ExpChangeds.Add((ExpChanged)CoreModelFormatter.ExpChangedTypeInfo.Read(elementReader));
            }
			
            return obj;
        }

        public static void WriteCharactersUpsertExpNotify(IDataWriter writer, object value)
        {
            var obj = (CharactersUpsertExpNotify)value;
            if (obj == null)
                return;

			// A null list is written as a zero-count group, identical to what an empty list
			// produces.
			if (obj.ExpChangeds != null)
			{
				var wr = writer.Nodes("ExpChangeds", obj.ExpChangeds.Count);
				foreach (var item in obj.ExpChangeds)
				{
					CoreModelFormatter.ExpChangedTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("ExpChangeds", 0).Finish();
			}
		}

        /// <summary>
        /// A null source gives a new empty instance only when autoNew is true. A given target has
        /// its list cleared and refilled, so two entries in the target and three in the source
        /// leave three, each a separate copy made with a null clone target.
        /// </summary>
        public static object CloneCharactersUpsertExpNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharactersUpsertExpNotify();
                else
                    return null;
            }
            var obj = (CharactersUpsertExpNotify)source;
            var clone = target != null ? (CharactersUpsertExpNotify)target : new CharactersUpsertExpNotify();
			clone.ExpChangeds.Clear();
            foreach(var item in obj.ExpChangeds)
            {
				clone.ExpChangeds.Add((ExpChanged)CoreModelFormatter.ExpChangedTypeInfo.Clone(item, null, autoNew));
            }
            return clone;
        }

        /// <summary>
        /// Two nulls are equal, one null is not. Otherwise the lists must have the same count and
        /// pairwise-equal entries at each index, so the same entries in another order compare
        /// unequal.
        /// </summary>
        public static bool ObjectEqualsCharactersUpsertExpNotify(object obj1, object obj2)
        {
            var item1 = (CharactersUpsertExpNotify)obj1;
            var item2 = (CharactersUpsertExpNotify)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
            if (item1.ExpChangeds.Count != item2.ExpChangeds.Count)
                return false;
            for (int i = 0; i < item1.ExpChangeds.Count; i++)
            {
                if(!CoreModelFormatter.ExpChangedTypeInfo.ObjectEquals(item1.ExpChangeds[i], item2.ExpChangeds[i]))
				return false;
            }
            return true;
        }

        public static void ExchangeCharactersUpsertExpNotify(object obj, IExchange ex)
        {
            var item = (CharactersUpsertExpNotify)obj;
            if(item == null)
                return;
			// The list ex.Exchange returns replaces the field entirely instead of being copied
			// into it.
			item.ExpChangeds = (List<ExpChanged>)ex.Exchange("ExpChangeds", item.ExpChangeds);
		}
    }
}
