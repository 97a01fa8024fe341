/*
 * Static read, write, clone, equality and exchange routines for RecipeInfo, covering only its
 * public fields. The private caches behind GetRefineRewordGroup, GetShowItem and the loop sets are
 * never read, written, copied, compared or exchanged. A freshly read or newly created instance
 * therefore builds them on first use. Node names in Read and Write must stay identical for data
 * written by one to be read back by the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.RecipeModel
{
	partial class RecipeInfo
	{
		#region Class Read/Write


		#region RecipeInfo
		public static object ReadRecipeInfo(Melvitor.IDataReader reader)
		{
			RecipeInfo obj = new RecipeInfo();

			obj.Id = Melvitor.ObjectType.ReadString(reader.Node("Id"));
			obj.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
			obj.Type = Melvitor.ObjectType.ReadInt32(reader.Node("Type"));
			obj.RealmLv = Melvitor.ObjectType.ReadInt32(reader.Node("RealmLv"));
			obj.Quality = Melvitor.ObjectType.ReadInt32(reader.Node("Quality"));
			obj.ResourcePath = Melvitor.ObjectType.ReadString(reader.Node("ResourcePath"));
			obj.Loop = Melvitor.ObjectType.ReadString(reader.Node("Loop"));
			obj.ShowItermId = Melvitor.ObjectType.ReadString(reader.Node("ShowItermId"));
			obj.GroupId = Melvitor.ObjectType.ReadString(reader.Node("GroupId"));
			obj.MaxPutIn = Melvitor.ObjectType.ReadInt32(reader.Node("MaxPutIn"));
			// Values read are appended to the empty list from the field initializer, in stored
			// order.
			foreach (var e in reader.Nodes("StarLvExps"))
			{
				obj.StarLvExps.Add(Melvitor.ObjectType.ReadInt32(e));
			}

			return obj;
		}

		public static void WriteRecipeInfo(Melvitor.IDataWriter writer, object value)
		{
			RecipeInfo obj = (RecipeInfo)value;

			// A null value writes nothing, not even empty nodes.
			if (obj == null)
				return;


			Melvitor.ObjectType.WriteString(writer.Node("Id"), obj.Id);
			Melvitor.ObjectType.WriteString(writer.Node("Name"), obj.Name);
			Melvitor.ObjectType.WriteInt32(writer.Node("Type"), obj.Type);
			Melvitor.ObjectType.WriteInt32(writer.Node("RealmLv"), obj.RealmLv);
			Melvitor.ObjectType.WriteInt32(writer.Node("Quality"), obj.Quality);
			Melvitor.ObjectType.WriteString(writer.Node("ResourcePath"), obj.ResourcePath);
			Melvitor.ObjectType.WriteString(writer.Node("Loop"), obj.Loop);
			Melvitor.ObjectType.WriteString(writer.Node("ShowItermId"), obj.ShowItermId);
			Melvitor.ObjectType.WriteString(writer.Node("GroupId"), obj.GroupId);
			Melvitor.ObjectType.WriteInt32(writer.Node("MaxPutIn"), obj.MaxPutIn);
			// A null list is written as a zero-length array and reads back as an empty list.
			if (obj.StarLvExps != null)
			{
				// The count is declared before the Item() calls, and Finish() closes the array.
				// Exps 10, 20 give Nodes("StarLvExps", 2), two Item() calls, then Finish().
				var Array = writer.Nodes("StarLvExps", obj.StarLvExps.Count);
				foreach (var e in obj.StarLvExps)
				{
					Melvitor.ObjectType.WriteInt32(Array.Item(), e);
				}
				Array.Finish();
			}
			else
			{
				writer.Nodes("StarLvExps", 0).Finish();
			}

		}

		public static object CloneRecipeInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// With no source, autoNew chooses between an empty instance and null.
				if (autoNew)
					return new RecipeInfo();
				else
					return null;
			}

			RecipeInfo srcObj = (RecipeInfo)source;
			// A reused target keeps its own cached reward group, show item and loop sets, which
			// were built from its earlier field values, because the copy below sets only public
			// fields.
			RecipeInfo tarObj = target != null ? (RecipeInfo)target : new RecipeInfo();


			tarObj.Id = srcObj.Id;
			tarObj.Name = srcObj.Name;
			tarObj.Type = srcObj.Type;
			tarObj.RealmLv = srcObj.RealmLv;
			tarObj.Quality = srcObj.Quality;
			tarObj.ResourcePath = srcObj.ResourcePath;
			tarObj.Loop = srcObj.Loop;
			tarObj.ShowItermId = srcObj.ShowItermId;
			tarObj.GroupId = srcObj.GroupId;
			tarObj.MaxPutIn = srcObj.MaxPutIn;
			// Cleared first so the target ends with exactly the source's values instead of those
			// values appended after its old ones.
			tarObj.StarLvExps.Clear();
			foreach (var e in srcObj.StarLvExps)
			{
				tarObj.StarLvExps.Add(e);
			}

			return tarObj;
		}

		public static bool ObjectEqualsRecipeInfo(object obj1, object obj2)
		{
			RecipeInfo a = (RecipeInfo)obj1;
			RecipeInfo b = (RecipeInfo)obj2;

			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;

			// Strings compare by content, and the caches play no part in equality.
			if (a.Id != b.Id)
				return false;
			if (a.Name != b.Name)
				return false;
			if (a.Type != b.Type)
				return false;
			if (a.RealmLv != b.RealmLv)
				return false;
			if (a.Quality != b.Quality)
				return false;
			if (a.ResourcePath != b.ResourcePath)
				return false;
			if (a.Loop != b.Loop)
				return false;
			if (a.ShowItermId != b.ShowItermId)
				return false;
			if (a.GroupId != b.GroupId)
				return false;
			if (a.MaxPutIn != b.MaxPutIn)
				return false;
			// Length is checked first, then each position, so the same values in another order are
			// unequal.
			if (a.StarLvExps.Count != b.StarLvExps.Count)
				return false;
			for (int i = 0; i < a.StarLvExps.Count; i++)
			{
				if (a.StarLvExps[i] != b.StarLvExps[i])
					return false;
			}

			return true;
		}

		public static void ExchangeRecipeInfo(object obj, Melvitor.IExchange ex)
		{
			RecipeInfo myObj = (RecipeInfo)obj;

			if (myObj == null)
				return;

			// Each field's current value goes to the exchange, and the return value replaces it.
			// The list is handed over as the instance the object holds, not as a copy.
			myObj.Id = (string)ex.Exchange("Id", myObj.Id);
			myObj.Name = (string)ex.Exchange("Name", myObj.Name);
			myObj.Type = (int)ex.Exchange("Type", myObj.Type);
			myObj.RealmLv = (int)ex.Exchange("RealmLv", myObj.RealmLv);
			myObj.Quality = (int)ex.Exchange("Quality", myObj.Quality);
			myObj.ResourcePath = (string)ex.Exchange("ResourcePath", myObj.ResourcePath);
			myObj.Loop = (string)ex.Exchange("Loop", myObj.Loop);
			myObj.ShowItermId = (string)ex.Exchange("ShowItermId", myObj.ShowItermId);
			myObj.GroupId = (string)ex.Exchange("GroupId", myObj.GroupId);
			myObj.MaxPutIn = (int)ex.Exchange("MaxPutIn", myObj.MaxPutIn);
			myObj.StarLvExps = (List<int>)ex.Exchange("StarLvExps", myObj.StarLvExps);

		}
		#endregion


		#endregion

	}
}
