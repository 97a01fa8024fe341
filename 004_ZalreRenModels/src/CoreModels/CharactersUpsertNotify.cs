/*
 * Holds a list of PlayerCharacterItem values, the list form of the single Character carried by
 * CharacterUpsertNotify, together with static Read, Write, Clone, ObjectEquals and Exchange
 * methods. Every element passes through CoreModelFormatter.PlayerCharacterItemTypeInfo, and all
 * methods use the name Characters for the node group or exchange key.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色更新通知
    /// </summary>
    public class CharactersUpsertNotify
    {
		/// <summary>
		/// Initialized empty so Read and Clone can append without creating a list.
		/// </summary>
		public List<PlayerCharacterItem> Characters = new List<PlayerCharacterItem>();

        /// <summary>
        /// Appends one PlayerCharacterItem per node under Characters, keeping the reader's order.
        /// </summary>
        public static object ReadCharactersUpsertNotify(IDataReader reader)
        {
			CharactersUpsertNotify obj = new CharactersUpsertNotify();

			foreach(IDataReader elementReader in reader.Nodes("Characters"))
            {
				obj.Characters.Add((PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(elementReader));
            }
			
            return obj;
        }

        public static void WriteCharactersUpsertNotify(IDataWriter writer, object value)
        {
            var obj = (CharactersUpsertNotify)value;
            if (obj == null)
                return;

			// The null branch writes the same zero-count group an empty list would, so receivers
			// see no difference between the two.
			if (obj.Characters != null)
			{
				var wr = writer.Nodes("Characters", obj.Characters.Count);
				foreach (var item in obj.Characters)
				{
					CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("Characters", 0).Finish();
			}
		}

        /// <summary>
        /// For a null source, returns an empty instance when autoNew is true, else null. A provided
        /// target is reused and its Characters list is cleared and refilled in place; each
        /// character is a separate copy made by TypeInfo.Clone with a null target.
        /// </summary>
        public static object CloneCharactersUpsertNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharactersUpsertNotify();
                else
                    return null;
            }
            var obj = (CharactersUpsertNotify)source;
            var clone = target != null ? (CharactersUpsertNotify)target : new CharactersUpsertNotify();
			clone.Characters.Clear();
            foreach(var item in obj.Characters)
            {
				clone.Characters.Add((PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(item, null, autoNew));
            }
            return clone;
        }

        /// <summary>
        /// Nulls on both sides are equal, null on one side is not. Otherwise the counts must match
        /// and each pair at the same index must be equal by PlayerCharacterItemTypeInfo, so
        /// reordering the characters makes the notifies unequal.
        /// </summary>
        public static bool ObjectEqualsCharactersUpsertNotify(object obj1, object obj2)
        {
            var item1 = (CharactersUpsertNotify)obj1;
            var item2 = (CharactersUpsertNotify)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
            if (item1.Characters.Count != item2.Characters.Count)
                return false;
            for (int i = 0; i < item1.Characters.Count; i++)
            {
                if(!CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(item1.Characters[i], item2.Characters[i]))
				return false;
            }
            return true;
        }

        public static void ExchangeCharactersUpsertNotify(object obj, IExchange ex)
        {
            var item = (CharactersUpsertNotify)obj;
            if(item == null)
                return;
			// Replaces the list with the object ex.Exchange returns for the Characters key.
			item.Characters = (List<PlayerCharacterItem>)ex.Exchange("Characters", item.Characters);
		}
    }
}
