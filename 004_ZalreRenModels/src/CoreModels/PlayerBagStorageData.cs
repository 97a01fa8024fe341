/*
 * Holds an Id and a list of BagStorageData. Every per-element step is handed to
 * CoreModelFormatter.BagStorageDataTypeInfo, so bag contents are read, written, cloned and
 * compared there. Read appends to the list created by the field initializer. Write always emits a
 * Bags array node, and Clone copies each element rather than sharing it.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class PlayerBagStorageData
	{
		public long Id = 0;
		public List<BagStorageData> Bags = new List<BagStorageData>();

		public static object ReadPlayerBagStorageData(IDataReader reader)
		{
			var target_ = new PlayerBagStorageData();
			target_.Id = ObjectType.ReadInt64(reader.Node("Id"));
			// Each child node under Bags becomes one element, in node order.
			foreach (var aNode in reader.Nodes("Bags"))
				target_.Bags.Add((BagStorageData)CoreModelFormatter.BagStorageDataTypeInfo.Read(aNode));

			return target_;
		}
		public static void WritePlayerBagStorageData(IDataWriter writer, object value)
		{
			var val_ = (PlayerBagStorageData)value;
			if (val_ == null)
			{
				return;
			}

			ObjectType.WriteInt64(writer.Node("Id"), val_.Id);
			if (val_.Bags != null)
			{
				// The array node is opened with its element count, takes one Item per bag, and
				// must be closed with Finish.
				var array_ = writer.Nodes("Bags", val_.Bags.Count);
				foreach (var aItem in val_.Bags)
					CoreModelFormatter.BagStorageDataTypeInfo.Write(array_.Item(), aItem);
				array_.Finish();
			}
			else
			{
				// A null list is still written as an empty array, so the field reads back as an
				// empty list rather than null.
				writer.Nodes("Bags", 0).Finish();
			}
		}

		public static object ClonePlayerBagStorageData(object source, object target, bool autoNew)
		{
			if (source == null) 
				return autoNew ? new PlayerBagStorageData() : null;

			var source_ = (PlayerBagStorageData)source;
			var target_ = target != null ? (PlayerBagStorageData)target : new PlayerBagStorageData();

			target_.Id = source_.Id;
			// The target's existing bags are discarded first, so a reused target ends with exactly
			// the source's elements.
			target_.Bags.Clear();
			foreach (var aItem in source_.Bags)
			    target_.Bags.Add((BagStorageData)CoreModelFormatter.BagStorageDataTypeInfo.Clone(aItem, null, autoNew));

			return target_;
		}
		public static bool ObjectEqualsPlayerBagStorageData(object obj1, object obj2)
		{
			PlayerBagStorageData val1_ = (PlayerBagStorageData)obj1;
			PlayerBagStorageData val2_ = (PlayerBagStorageData)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}

			if (!(val1_.Id == val2_.Id)) return false;
			// Equality is order-sensitive: the same bags in a different order compare unequal.
			if (!(val1_.Bags.Count == val2_.Bags.Count)) return false;
			for (int i = 0; i < val1_.Bags.Count; i++)
			{
				if (!CoreModelFormatter.BagStorageDataTypeInfo.ObjectEquals(val1_.Bags[i], val2_.Bags[i])) return false;
			}

			return true;
		}

		public static void ExchangePlayerBagStorageData(object obj, IExchange ex)
		{
			var obj_ = (PlayerBagStorageData)obj;
			if (obj_ == null)
			{
				return;
			}

			obj_.Id = (long)ex.Exchange("Id", obj_.Id);
			// Exchange may hand back a different list instance, which then replaces the field
			// outright.
			obj_.Bags = (List<BagStorageData>)ex.Exchange("Bags", obj_.Bags);
		}
	}
}
