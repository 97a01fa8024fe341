/*
 * Static read, write, clone, equality and exchange routines for PutMaterialResult. Each takes and
 * returns object, the same shape as the RecipeModelFormatter.RefineItemInfoTypeInfo calls that
 * handle the nested Reward. Read, Write and Exchange address fields by the same string names, so
 * renaming a field means changing it in all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.RecipeModel
{
	partial class PutMaterialResult
	{
		#region Class Read/Write


		#region PutMaterialResult
		public static object ReadPutMaterialResult(Melvitor.IDataReader reader)
		{
			PutMaterialResult obj = new PutMaterialResult();

			obj.Loop = Melvitor.ObjectType.ReadString(reader.Node("Loop"));
			// Each array element is appended to the empty list made by the field initializer, so
			// the result holds exactly the elements read, in stored order.
			foreach (var e in reader.Nodes("AddMaterialLoopSort"))
			{
				obj.AddMaterialLoopSort.Add(Melvitor.ObjectType.ReadString(e));
			}
			obj.NumRid = Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
			obj.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
			obj.Reward = (ZalreRen.Models.RecipeModel.RefineItemInfo)RecipeModelFormatter.RefineItemInfoTypeInfo.Read(reader.Node("Reward"));

			return obj;
		}

		public static void WritePutMaterialResult(Melvitor.IDataWriter writer, object value)
		{
			PutMaterialResult obj = (PutMaterialResult)value;

			// A null value writes no nodes at all, not even empty ones.
			if (obj == null)
				return;


			Melvitor.ObjectType.WriteString(writer.Node("Loop"), obj.Loop);
			if (obj.AddMaterialLoopSort != null)
			{
				// The element count is declared first, then Item() is called once per element,
				// then Finish(). For three keys that is Nodes("AddMaterialLoopSort", 3), three
				// Item() calls and Finish().
				var Array = writer.Nodes("AddMaterialLoopSort", obj.AddMaterialLoopSort.Count);
				foreach (var e in obj.AddMaterialLoopSort)
				{
					Melvitor.ObjectType.WriteString(Array.Item(), e);
				}
				Array.Finish();
			}
			else
			{
				// A null list is written as a zero-length array, so a later Read yields an empty
				// list rather than null.
				writer.Nodes("AddMaterialLoopSort", 0).Finish();
			}
			Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
			Melvitor.ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
			RecipeModelFormatter.RefineItemInfoTypeInfo.Write(writer.Node("Reward"), obj.Reward);

		}

		public static object ClonePutMaterialResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// With no source, autoNew decides between a fresh empty instance and null.
				if (autoNew)
					return new PutMaterialResult();
				else
					return null;
			}

			PutMaterialResult srcObj = (PutMaterialResult)source;
			// A supplied target is overwritten in place; otherwise a new instance is filled.
			PutMaterialResult tarObj = target != null ? (PutMaterialResult)target : new PutMaterialResult();


			tarObj.Loop = srcObj.Loop;
			// Clearing first stops keys already in a reused target from surviving the copy. The
			// strings themselves are shared, which is harmless because strings are immutable.
			tarObj.AddMaterialLoopSort.Clear();
			foreach (var e in srcObj.AddMaterialLoopSort)
			{
				tarObj.AddMaterialLoopSort.Add(e);
			}
			tarObj.NumRid = srcObj.NumRid;
			tarObj.Count = srcObj.Count;
			// Reward is cloned with a null target, so the target's previous Reward object is never
			// reused.
			tarObj.Reward = (ZalreRen.Models.RecipeModel.RefineItemInfo)RecipeModelFormatter.RefineItemInfoTypeInfo.Clone(srcObj.Reward, null, autoNew);

			return tarObj;
		}

		public static bool ObjectEqualsPutMaterialResult(object obj1, object obj2)
		{
			PutMaterialResult a = (PutMaterialResult)obj1;
			PutMaterialResult b = (PutMaterialResult)obj2;

			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;

			// String != compares contents ordinally, so equal text held in different instances
			// counts as equal.
			if (a.Loop != b.Loop)
				return false;
			// List comparison checks length, then each position, so ["a", "b"] and ["b", "a"] are
			// unequal.
			if (a.AddMaterialLoopSort.Count != b.AddMaterialLoopSort.Count)
				return false;
			for (int i = 0; i < a.AddMaterialLoopSort.Count; i++)
			{
				if (a.AddMaterialLoopSort[i] != b.AddMaterialLoopSort[i])
					return false;
			}
			if (a.NumRid != b.NumRid)
				return false;
			if (a.Count != b.Count)
				return false;
			if (!RecipeModelFormatter.RefineItemInfoTypeInfo.ObjectEquals(a.Reward, b.Reward))
				return false;

			return true;
		}

		public static void ExchangePutMaterialResult(object obj, Melvitor.IExchange ex)
		{
			PutMaterialResult myObj = (PutMaterialResult)obj;

			if (myObj == null)
				return;

			// Each field is handed to the exchange along with its current value, and whatever
			// comes back replaces the field. The exchange can therefore read, rewrite or keep each
			// value.
			myObj.Loop = (string)ex.Exchange("Loop", myObj.Loop);
			myObj.AddMaterialLoopSort = (List<string>)ex.Exchange("AddMaterialLoopSort", myObj.AddMaterialLoopSort);
			myObj.NumRid = (int)ex.Exchange("NumRid", myObj.NumRid);
			myObj.Count = (int)ex.Exchange("Count", myObj.Count);
			myObj.Reward = (ZalreRen.Models.RecipeModel.RefineItemInfo)ex.Exchange("Reward", myObj.Reward);

		}
		#endregion


		#endregion

	}
}
