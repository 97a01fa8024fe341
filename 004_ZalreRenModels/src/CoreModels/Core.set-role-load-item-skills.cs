/*
 * Pairs a Character key string with an ordered list of item strings, and supplies static routines
 * to read, write, clone, compare and exchange them. Character is read and written before Items, so
 * both sides must keep that order. GetCharacterObject turns the Character string into a
 * CharacterInfo by looking it up in DataStorage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetRoleLoadItemSkills
    {
		public List<string> Items = new List<string>();
        public string Character;

        /// <summary>
        /// The as cast yields null when the stored object is not a CharacterInfo, so callers must
        /// handle a null result.
        /// </summary>
        public CharacterInfo GetCharacterObject()
        {
            return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
        }
    }
    public partial class SetRoleLoadItemSkills
    {
        public static object ReadSetRoleLoadItemSkills(IDataReader reader)
        {
            var value = new SetRoleLoadItemSkills();
			value.Character = reader.Node("Character").ReadString();
			foreach (var reader__Items in reader.Nodes("Items"))
			{
				value.Items.Add(reader__Items.ReadString());
			}
            return value;
        }

        public static void WriteSetRoleLoadItemSkills(IDataWriter writer, object value)
        {
            var csValue = (SetRoleLoadItemSkills)value;
            if (csValue == null) return;
        	writer.Node("Character").WriteString((string)csValue.Character);
            // A null Items list is written as an empty sequence, so it reads back as an empty
            // list.
            if (csValue.Items != null)
			{
				var ItemsWriter = writer.Nodes("Items", csValue.Items.Count);
				foreach (var Items__obj in csValue.Items)
				{
					ItemsWriter.Item().WriteString(Items__obj);
				}
				ItemsWriter.Finish();
			}
			else
			{
				writer.Nodes("Items", 0).Finish();
			}
        }
    }

    public partial class SetRoleLoadItemSkills
    {
        public static object CloneSetRoleLoadItemSkills(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetRoleLoadItemSkills() : null;
            }

            var src = (SetRoleLoadItemSkills)source;
			var dest = (target != null) ? (SetRoleLoadItemSkills)target : new SetRoleLoadItemSkills();
			// Copying the string reference is enough because .NET strings cannot change. The list
			// itself is rebuilt after the target's copy is cleared.
			dest.Character = src.Character;
			dest.Items.Clear();
			foreach (var Items__obj in src.Items)
			{
				dest.Items.Add(Items__obj);
			}
            return dest;
        }

        public static bool ObjectEqualsSetRoleLoadItemSkills(object obj1, object obj2)
        {
            var set1 = (SetRoleLoadItemSkills)obj1;
            var set2 = (SetRoleLoadItemSkills)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// The string != operator compares contents, so two separately built but identical
			// strings count as equal. Items must also match in length and in order.
			if (set1.Character != set2.Character) return false;
			if (set1.Items.Count != set2.Items.Count) return false;
			for (int Items__i = 0; Items__i < set1.Items.Count; Items__i++)
			{
				if (set1.Items[Items__i] != set2.Items[Items__i]) return false;
			}
		
            return true;
        }

        public static void ExchangeSetRoleLoadItemSkills(object obj, IExchange ex)
        {
            var set = (SetRoleLoadItemSkills)obj;
            if (set == null) return;
			set.Character = (string)ex.Exchange(nameof(set.Character), set.Character);
			set.Items = (List<string>)ex.Exchange(nameof(set.Items), set.Items);
		}
    }
}
