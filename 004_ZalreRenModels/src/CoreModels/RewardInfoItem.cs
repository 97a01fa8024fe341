/*
 * Wraps one PlayerInventoryItem as a RewardExInfo entry, so an inventory item can sit in a
 * RewardInfo list beside currency entries. Each static hook hands the nested item to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo, so that type info defines how it is read,
 * written, cloned and compared. Write and Exchange do nothing for a null value.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    public  class RewardInfoItem : RewardExInfo
    {  
		///<summary>
		///背包物品
		///</summary>
		public  PlayerInventoryItem InventoryItem;

		#region Format
		public static new object ReadRewardInfoItem(IDataReader reader)
		{
			RewardInfoItem res = new RewardInfoItem();
			// The nested item is read from the child node named InventoryItem, the name Write uses
			// too.
			res.InventoryItem = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("InventoryItem"));
			return res;
		}
		public static new void WriteRewardInfoItem(IDataWriter writer, object value)
		{
			RewardInfoItem target = (RewardInfoItem)value;
			if (target == null)
			{
				return;
			}
			InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("InventoryItem"), target.InventoryItem);
		}
		public static new object CloneRewardInfoItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardInfoItem();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardInfoItem s = (RewardInfoItem)source;
				RewardInfoItem t = target != null ? (RewardInfoItem)target : new RewardInfoItem();
			
				// The nested clone gets a null target and the caller's autoNew. A reused target
				// has its old InventoryItem reference replaced, not changed in place.
				t.InventoryItem = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(s.InventoryItem, null, autoNew);
			
                
                return t;
			}
		}
		public static new bool ObjectEqualsRewardInfoItem(object obj1, object obj2)
		{
			RewardInfoItem a = (RewardInfoItem)obj1;
			RewardInfoItem b = (RewardInfoItem)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Equality is that of the nested inventory item, decided by the type info. Two null
			// wrappers are equal; one null is not.
			if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.InventoryItem, b.InventoryItem)) return false;

			return true;
		}
		public static new void ExchangeRewardInfoItem(object obj, IExchange ex)
		{
			RewardInfoItem target = (RewardInfoItem)obj;
			if (target == null)
			{
				return;
			}
			target.InventoryItem = (PlayerInventoryItem)ex.Exchange("InventoryItem", target.InventoryItem);
		}
		#endregion
	}
}
