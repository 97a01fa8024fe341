/*
 * Describes one pool entry: an item id, a count and a weight, with static hooks to read, write,
 * clone, compare and exchange it. GetItemObject resolves the item id to an InventoryItemInfo
 * through DataStorage. The hooks handle the three fields as named nodes in the same order in Read
 * and Write. Write and Exchange do nothing for a null value.
 */
using System;
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Linq;
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    public  class RewardPoolBase
    {  
		///<summary>
		///奖励物品
		///</summary>
		public  string Item;
		///<summary>
		///数量
		///</summary>
		public  int Count;
		///<summary>
		///权重
		///</summary>
		public  int Weight;
		/// <summary>
		/// Looks the id up in DataStorage as an InventoryItemInfo. The `as` cast returns null when
		/// the result is not an InventoryItemInfo instead of throwing.
		/// </summary>
		public InventoryItemInfo GetItemObject()
        {
            return DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

		#region Format
		public static object ReadRewardPoolBase(IDataReader reader)
		{
			RewardPoolBase res = new RewardPoolBase();
			// The node names Item, Count and Weight must match those used in Write.
			res.Item = ObjectType.ReadString(reader.Node("Item"));
			res.Count = ObjectType.ReadInt32(reader.Node("Count"));
			res.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
			return res;
		}
		public static void WriteRewardPoolBase(IDataWriter writer, object value)
		{
			RewardPoolBase target = (RewardPoolBase)value;
			if (target == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("Item"), target.Item);
			ObjectType.WriteInt32(writer.Node("Count"), target.Count);
			ObjectType.WriteInt32(writer.Node("Weight"), target.Weight);
			
		}
		/// <summary>
		/// A null source gives a new empty entry only when autoNew is set. Otherwise the three
		/// fields go into the given target, or into a new entry when target is null.
		/// </summary>
		public static object CloneRewardPoolBase(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardPoolBase();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardPoolBase s = (RewardPoolBase)source;
				RewardPoolBase t = target != null ? (RewardPoolBase)target : new RewardPoolBase();
			
				t.Item = s.Item;
				t.Count = s.Count;
				t.Weight = s.Weight;
			
                
                return t;
			}
		}
		public static bool ObjectEqualsRewardPoolBase(object obj1, object obj2)
		{
			RewardPoolBase a = (RewardPoolBase)obj1;
			RewardPoolBase b = (RewardPoolBase)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Item is compared with the string operator, which is ordinal, then Count and Weight
			// by value. Any one difference makes the entries unequal.
			if (a.Item != b.Item) return false;
			if (a.Count != b.Count) return false;
			if (a.Weight != b.Weight) return false;

			return true;
		}
		public static void ExchangeRewardPoolBase(object obj, IExchange ex)
		{
			RewardPoolBase target = (RewardPoolBase)obj;
			if (target == null)
			{
				return;
			}
			// Each field is replaced by the value the exchange returns under its name.
			target.Item = (string)ex.Exchange("Item", target.Item);
			target.Count = (int)ex.Exchange("Count", target.Count);
			target.Weight = (int)ex.Exchange("Weight", target.Weight);
		}
		#endregion
	}
}
