/*
 * Pairs an item id with a count and supplies static hooks to read, write, clone, compare and
 * exchange the pair. Read and Write use child nodes named ItemId and Count, so both must use the
 * same names. Write and Exchange do nothing for a null value.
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

namespace ZalreRen.Models.CoreModels
{
    public  class RewardPoolItem
    {  
		///<summary>
		///奖励物品
		///</summary>
		public  string ItemId;
		public  int Count;

		#region Format
		public static object ReadRewardPoolItem(IDataReader reader)
		{
			RewardPoolItem res = new RewardPoolItem();
			res.ItemId = ObjectType.ReadString(reader.Node("ItemId"));
			res.Count = ObjectType.ReadInt32(reader.Node("Count"));
			return res;
		}
		public static void WriteRewardPoolItem(IDataWriter writer, object value)
		{
			RewardPoolItem target = (RewardPoolItem)value;
			if (target == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("ItemId"), target.ItemId);
			ObjectType.WriteInt32(writer.Node("Count"), target.Count);
			
		}
		/// <summary>
		/// A null source gives a new empty instance when autoNew is set, else null. Otherwise both
		/// fields are copied into the target, or into a new instance when target is null.
		/// </summary>
		public static object CloneRewardPoolItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardPoolItem();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardPoolItem s = (RewardPoolItem)source;
				RewardPoolItem t = target != null ? (RewardPoolItem)target : new RewardPoolItem();
			
				t.ItemId = s.ItemId;
				t.Count = s.Count;
			
                
                return t;
			}
		}
		public static bool ObjectEqualsRewardPoolItem(object obj1, object obj2)
		{
			RewardPoolItem a = (RewardPoolItem)obj1;
			RewardPoolItem b = (RewardPoolItem)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// ItemId uses ordinal string equality and Count integer equality. Two nulls are equal;
			// one null is not.
			if (a.ItemId != b.ItemId) return false;
			if (a.Count != b.Count) return false;

			return true;
		}
		public static void ExchangeRewardPoolItem(object obj, IExchange ex)
		{
			RewardPoolItem target = (RewardPoolItem)obj;
			if (target == null)
			{
				return;
			}
			// Each field takes whatever value the exchange returns for its name.
			target.ItemId = (string)ex.Exchange("ItemId", target.ItemId);
			target.Count = (int)ex.Exchange("Count", target.Count);
		}
		#endregion
	}
}
