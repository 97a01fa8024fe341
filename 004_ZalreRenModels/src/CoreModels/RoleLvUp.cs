/*
 * Describes a level breakthrough request: a character key, a list of ItemOperatorAgr entries and
 * one PlayerInventoryItem. The string goes through ObjectType helpers. The list elements and the
 * item go through type-info objects on CoreModelFormatter and InventoryModelFormatter, so their
 * format and equality live with those types. The list starts empty from its initializer; reading,
 * cloning and comparing call into it directly, while only the writer checks it for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 级突破【全局功能】
	/// </summary>
	public class RoleLvUp
	{
		// Members
		/// <summary>
		/// 要升级的角色Id
		/// </summary>
		public string Character;
		/// <summary>
		/// 消耗物品被算
		/// </summary>
		public List<ZalreRen.Models.CoreModels.ItemOperatorAgr> CostItemByOper = new List<ZalreRen.Models.CoreModels.ItemOperatorAgr>();
		/// <summary>
		/// 突破需要的物品
		/// </summary>
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem SpecItem;

		// Accessor
		/// <summary>
		/// 获得 要升级的角色Id
		/// </summary>
		public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
		{
			// Resolved on every call; the as cast gives null when the stored object is not a
			// CharacterInfo.
			return DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}


		// Reader

		/// <summary>
		/// 读取RoleLvUp
		/// </summary>
		public static object ReadRoleLvUp(IDataReader reader)
		{
			RoleLvUp obj = new RoleLvUp();

			obj.Character = ObjectType.ReadString(reader.Node("Character"));
			// Each CostItemByOper node is read by the ItemOperatorAgr type info and appended in
			// node order to the list created by the field initializer.
			foreach(var i in reader.Nodes("CostItemByOper"))
				obj.CostItemByOper.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(i));
			// SpecItem is read from its own node through the inventory formatter, independently of
			// the list.
			obj.SpecItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("SpecItem"));

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleLvUp
		/// </summary>
		public static void WriteRoleLvUp(IDataWriter writer, object value)
		{
			RoleLvUp obj = (RoleLvUp)value;

			if(obj == null)
				return;

			ObjectType.WriteString(writer.Node("Character"), obj.Character);
			// A null list is written as an empty node array, so null and an empty list both
			// produce a CostItemByOper entry with count 0.
			if(obj.CostItemByOper != null)
			{
				// The count is declared before writing, Item() gives one slot per element, and
				// Finish closes the array.
				var __srArr = writer.Nodes("CostItemByOper", obj.CostItemByOper.Count);
				foreach(var i in obj.CostItemByOper)
					CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(__srArr.Item(), i);
				__srArr.Finish();
			} else {
				writer.Nodes("CostItemByOper", 0).Finish();
			}
			ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("SpecItem"), obj.SpecItem);
		}

		// Clone

		/// <summary>
		/// Clone RoleLvUp
		/// </summary>
		public static object CloneRoleLvUp(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleLvUp();
				else
					return null;
			}

			RoleLvUp ori = (RoleLvUp)source;
			RoleLvUp value = target != null ? (RoleLvUp)target : new RoleLvUp();

			value.Character = ori.Character;
			
			// Clearing first makes a reused target end up with exactly the source's entries; for
			// example, a target holding 3 entries cloned from a source of 2 ends with 2.
			value.CostItemByOper.Clear();
			foreach(var i in ori.CostItemByOper)
				value.CostItemByOper.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(i, (ItemOperatorAgr)null, autoNew));
			value.SpecItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(ori.SpecItem, (ZalreRen.Models.InventoryModels.PlayerInventoryItem)null, autoNew);

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleLvUp
		/// </summary>
		public static bool ObjectEqualsRoleLvUp(object obj1, object obj2)
		{
			RoleLvUp value1 = (RoleLvUp)obj1;
			RoleLvUp value2 = (RoleLvUp)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Character != value2.Character)
				return false;
			// Counts are checked first so the loop below never indexes past the shorter list.
			if(value1.CostItemByOper.Count != value2.CostItemByOper.Count)
				return false;
			for(int __i = 0; __i < value1.CostItemByOper.Count; __i++)
			{
				// Entries are compared pairwise by position, so [a, b] against [b, a] returns
				// false even with the same members.
				if(!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(value1.CostItemByOper[__i], value2.CostItemByOper[__i]))
					return false;
			}
			if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.SpecItem, value2.SpecItem))
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleLvUp
		/// </summary>
		public static void ExchangeRoleLvUp(object obj, IExchange ex)
		{
			RoleLvUp value = (RoleLvUp)obj;
			if(value == null)
				return;

			value.Character = (string)ex.Exchange("Character", value.Character);
			// Exchange may replace the whole list reference, so a list held elsewhere stops being
			// this object's list.
			value.CostItemByOper = (List<ZalreRen.Models.CoreModels.ItemOperatorAgr>)ex.Exchange("CostItemByOper", value.CostItemByOper);
			value.SpecItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("SpecItem", value.SpecItem);

		}
	}
}
