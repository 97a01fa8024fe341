/*
 * Keeps a character's date profile together with the drink setup: liked drinks, count and text
 * tiers, two branch actions, an end-dialog key and reward items. Every static hook walks the
 * fields in one fixed order: Info, CDTime, DrinkLike, DrinkNum, DrinkDesc, OnTrue, OnFalse,
 * DrinkOnEnd, DrinkReward. Nested objects and reward items are handed to the matching entries on
 * CoreModelFormatter and InventoryModelFormatter instead of being handled inline, and both lists
 * are written with their count first. DrinkOnEnd holds only a key, which GetDrinkOnEndObject turns
 * into a dialog when asked.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Date-feature profile and drinking event for one character, serialized field by field through
    /// the Melvitor reader, writer, clone, equality and exchange hooks below.
    /// </summary>
    public class DateCharacterExInfo : CharacterExInfo
    {
        public DateCharacterInfo Info;
        public int CDTime;
        /// <summary>
        /// Starts as an empty list, so ReadDateCharacterExInfo can append to it and
        /// CloneDateCharacterExInfo can Clear it on a newly made object without a null check.
        /// </summary>
        public List<string> DrinkLike = new List<string>();
        /// <summary>
        /// Shares the Little, More and End field names with DrinkDesc; this one holds integers and
        /// the other holds strings.
        /// </summary>
        public DrinkNumInfo DrinkNum;
        public DrinkDescInfo DrinkDesc;
        public FlowerDrinkActionInfo OnTrue;
        public FlowerDrinkActionInfo OnFalse;
        /// <summary>
        /// A lookup key for Melvitor.DataStorage, not the dialog itself, so clone and equality
        /// treat it as a plain string.
        /// </summary>
        public string DrinkOnEnd;
        /// <summary>
        /// Created empty for the same reason as DrinkLike; unlike DrinkLike, its entries are cloned
        /// one by one rather than shared.
        /// </summary>
        public List<PlayerInventoryItem> DrinkReward = new List<PlayerInventoryItem>();
        public DialogBase GetDrinkOnEndObject()
        {
            // The as cast yields null when the stored object is not a DialogBase, so a type
            // mismatch gives null instead of an exception.
            return Melvitor.DataStorage.GetObject(DrinkOnEnd, typeof(DialogBase)) as DialogBase;
        }
public static object ReadDateCharacterExInfo(Melvitor.IDataReader reader)
		{
			DateCharacterExInfo target = new DateCharacterExInfo();
			target.Info = (DateCharacterInfo)CoreModelFormatter.DateCharacterInfoTypeInfo.Read(reader.Node("Info"));
			target.CDTime = Melvitor.ObjectType.ReadInt32(reader.Node("CDTime"));
			// Items are appended in the order the reader yields them; an empty array leaves the
			// list empty, not null.
			foreach (Melvitor.IDataReader item_DrinkLike in reader.Nodes("DrinkLike"))
				target.DrinkLike.Add(Melvitor.ObjectType.ReadString(item_DrinkLike));
			target.DrinkNum = (DrinkNumInfo)CoreModelFormatter.DrinkNumInfoTypeInfo.Read(reader.Node("DrinkNum"));
			target.DrinkDesc = (DrinkDescInfo)CoreModelFormatter.DrinkDescInfoTypeInfo.Read(reader.Node("DrinkDesc"));
			target.OnTrue = (FlowerDrinkActionInfo)CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Read(reader.Node("OnTrue"));
			target.OnFalse = (FlowerDrinkActionInfo)CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Read(reader.Node("OnFalse"));
			target.DrinkOnEnd = Melvitor.ObjectType.ReadString(reader.Node("DrinkOnEnd"));
			foreach (Melvitor.IDataReader item_DrinkReward in reader.Nodes("DrinkReward"))
				target.DrinkReward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item_DrinkReward));
			return target;
		}

		public static void WriteDateCharacterExInfo(Melvitor.IDataWriter writer, object value)
		{
			DateCharacterExInfo target = (DateCharacterExInfo)value;
			// A null value writes no fields at all, leaving the node empty.
			if (target == null) return;
			CoreModelFormatter.DateCharacterInfoTypeInfo.Write(writer.Node("Info"), target.Info);
			Melvitor.ObjectType.WriteInt32(writer.Node("CDTime"), target.CDTime);
			// A null list is written as a zero-length array, so after a round trip through
			// ReadDateCharacterExInfo it comes back as an empty list instead of null.
			if (target.DrinkLike != null)
			{
				Melvitor.IDataArrayWriter w = writer.Nodes("DrinkLike", target.DrinkLike.Count);
				foreach (string item in target.DrinkLike)
					Melvitor.ObjectType.WriteString(w.Item(), item);
				w.Finish();
			}
			else writer.Nodes("DrinkLike", 0).Finish();
			CoreModelFormatter.DrinkNumInfoTypeInfo.Write(writer.Node("DrinkNum"), target.DrinkNum);
			CoreModelFormatter.DrinkDescInfoTypeInfo.Write(writer.Node("DrinkDesc"), target.DrinkDesc);
			CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Write(writer.Node("OnTrue"), target.OnTrue);
			CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Write(writer.Node("OnFalse"), target.OnFalse);
			Melvitor.ObjectType.WriteString(writer.Node("DrinkOnEnd"), target.DrinkOnEnd);
			if (target.DrinkReward != null)
			{
				Melvitor.IDataArrayWriter w = writer.Nodes("DrinkReward", target.DrinkReward.Count);
				foreach (PlayerInventoryItem item in target.DrinkReward)
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(w.Item(), item);
				w.Finish();
			}
			else writer.Nodes("DrinkReward", 0).Finish();
		}
public static object CloneDateCharacterExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DateCharacterExInfo();
				else
					return null;
			}

			DateCharacterExInfo srcObj = (DateCharacterExInfo)source;
			// When a target is supplied it is filled in place and returned; otherwise a fresh
			// object is made.
			DateCharacterExInfo newObj = target != null ? (DateCharacterExInfo)target : new DateCharacterExInfo();

			// Nested objects are cloned with a null target, so even a reused target gets new
			// instances rather than the source's; autoNew is passed down unchanged.
			newObj.Info = (DateCharacterInfo)CoreModelFormatter.DateCharacterInfoTypeInfo.Clone(srcObj.Info, null, autoNew);
			newObj.CDTime = srcObj.CDTime;
			// Clearing first makes the reused target's list an exact copy instead of appending to
			// its old entries; the strings themselves are shared.
			newObj.DrinkLike.Clear();
			foreach (string item in srcObj.DrinkLike)
				newObj.DrinkLike.Add(item);
			newObj.DrinkNum = (DrinkNumInfo)CoreModelFormatter.DrinkNumInfoTypeInfo.Clone(srcObj.DrinkNum, null, autoNew);
			newObj.DrinkDesc = (DrinkDescInfo)CoreModelFormatter.DrinkDescInfoTypeInfo.Clone(srcObj.DrinkDesc, null, autoNew);
			newObj.OnTrue = (FlowerDrinkActionInfo)CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Clone(srcObj.OnTrue, null, autoNew);
			newObj.OnFalse = (FlowerDrinkActionInfo)CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.Clone(srcObj.OnFalse, null, autoNew);
			newObj.DrinkOnEnd = srcObj.DrinkOnEnd;
			newObj.DrinkReward.Clear();
			// Each reward is cloned, so editing the copy's items leaves the source's items
			// untouched.
			foreach (PlayerInventoryItem item in srcObj.DrinkReward)
				newObj.DrinkReward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			return newObj;
		}

		public static bool ObjectEqualsDateCharacterExInfo(object obj1, object obj2)
		{
			DateCharacterExInfo left = (DateCharacterExInfo)obj1;
			DateCharacterExInfo right = (DateCharacterExInfo)obj2;
			// Two nulls are equal and one null is unequal; otherwise fields are checked in
			// declaration order and the first mismatch returns false.
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (!CoreModelFormatter.DateCharacterInfoTypeInfo.ObjectEquals(left.Info, right.Info))
				return false;
			if (left.CDTime != right.CDTime)
				return false;
			// Lists match only with equal length and the same item at each index, so ["a","b"] and
			// ["b","a"] differ; the string != compares text, not references.
			if (left.DrinkLike.Count != right.DrinkLike.Count)
				return false;
			for (int __i = 0; __i < left.DrinkLike.Count; __i++)
			{
				if (left.DrinkLike[__i] != right.DrinkLike[__i])
					return false;
			}
			if (!CoreModelFormatter.DrinkNumInfoTypeInfo.ObjectEquals(left.DrinkNum, right.DrinkNum))
				return false;
			if (!CoreModelFormatter.DrinkDescInfoTypeInfo.ObjectEquals(left.DrinkDesc, right.DrinkDesc))
				return false;
			if (!CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.ObjectEquals(left.OnTrue, right.OnTrue))
				return false;
			if (!CoreModelFormatter.FlowerDrinkActionInfoTypeInfo.ObjectEquals(left.OnFalse, right.OnFalse))
				return false;
			if (left.DrinkOnEnd != right.DrinkOnEnd)
				return false;
			if (left.DrinkReward.Count != right.DrinkReward.Count)
				return false;
			for (int __i = 0; __i < left.DrinkReward.Count; __i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.DrinkReward[__i], right.DrinkReward[__i]))
					return false;
			}
			return true;
		}

		public static void ExchangeDateCharacterExInfo(object obj, Melvitor.IExchange ex)
		{
			DateCharacterExInfo target = (DateCharacterExInfo)obj;
			if (target == null) return;
			// Each field is replaced by whatever the exchange returns under its name; the cast
			// throws if that value's type does not fit the field.
			target.Info = (DateCharacterInfo)ex.Exchange("Info", target.Info);
			target.CDTime = (int)ex.Exchange("CDTime", target.CDTime);
			// The whole list reference can be swapped here, whereas Clone keeps and refills the
			// existing list.
			target.DrinkLike = (System.Collections.Generic.List<string>)ex.Exchange("DrinkLike", target.DrinkLike);
			target.DrinkNum = (DrinkNumInfo)ex.Exchange("DrinkNum", target.DrinkNum);
			target.DrinkDesc = (DrinkDescInfo)ex.Exchange("DrinkDesc", target.DrinkDesc);
			target.OnTrue = (FlowerDrinkActionInfo)ex.Exchange("OnTrue", target.OnTrue);
			target.OnFalse = (FlowerDrinkActionInfo)ex.Exchange("OnFalse", target.OnFalse);
			target.DrinkOnEnd = (string)ex.Exchange("DrinkOnEnd", target.DrinkOnEnd);
			target.DrinkReward = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("DrinkReward", target.DrinkReward);
		}

    }
}
