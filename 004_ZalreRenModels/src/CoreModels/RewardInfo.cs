/*
 * Keeps a reward bundle as a list of RewardExInfo entries and merges, scales and serializes it.
 * Add walks another bundle and sends item entries to AddInventoryItem and currency entries to
 * AddCurrency. Each of these folds the amount into an existing entry with the same key or appends
 * the entry. Entries of any other subclass are skipped by Add. Multiply then scales item counts
 * and currency values in place. The Format hooks pass entries through ObjectType's general object
 * read, write, clone and compare, not a fixed type info.
 */
using System;
using System.Collections.Generic;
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
    public  class RewardInfo
    {  
		///<summary>
		///奖励列表
		///</summary>
		public  List<RewardExInfo> Reward = new List<RewardExInfo>();
		/// <summary>
		/// Items are cloned before merging, so the other bundle is never changed by later
		/// increments here. Currency entries are cloned in the same way.
		/// </summary>
		public void Add(RewardInfo other)
        {
            // A null bundle leaves this one unchanged.
            if (other == null)
                return;

            foreach (var exReward in other.Reward)
            {
                if (exReward is RewardInfoItem p)
                {
                    AddInventoryItem(ObjectType.Clone<RewardInfoItem>(p, null, false));
                }
                else if (exReward is RewardInfoCurrencyItem c)
                {
                    AddCurrency(ObjectType.Clone<RewardInfoCurrencyItem>(c, null, false));
                }
            }
        }
        public void AddCurrency(RewardInfoCurrencyItem currency)
        {
            // Matches on CurrencyItem.Type and uses only the first match. Example: an entry of
            // some type with Value 50 plus an added one of that type with Value 20 leaves one
            // entry with 70. The added object is not stored.
            if (Reward.Find(i => i is RewardInfoCurrencyItem info && info.CurrencyItem.Type == currency.CurrencyItem.Type) is RewardInfoCurrencyItem ric)
            {
                ric.CurrencyItem.Value += currency.CurrencyItem.Value;
            }
            else
            {
                // With no match, the passed object itself joins the list, so later merges change
                // the caller's instance.
                Reward.Add(currency);
            }
        }
        public void AddInventoryItem(RewardInfoItem item)
        {
            if (item == null)
                return;

            // Matches with Equals on InventoryItem.Item and adds Count to the first match.
            // Otherwise the passed instance itself is stored, so later merges change it.
            if (Reward.Find(i => i is RewardInfoItem info && info.InventoryItem.Item.Equals(item.InventoryItem.Item)) is RewardInfoItem rpi)
            {
                rpi.InventoryItem.Count += item.InventoryItem.Count;
            }
            else
            {
                Reward.Add(item);
            }
        }
        public void Multiply(float rate)
        {
            foreach (var reward in Reward)
            {
                if (reward is RewardInfoItem rii)
                {
                    // Math.Round defaults to rounding halves to even. Example: Count 3 at rate 1.5
                    // gives 4.5, which becomes 4; Count 5 at rate 0.5 gives 2.5, which becomes 2.
                    // A negative rate gives a negative result, which is clamped to 0.
                    rii.InventoryItem.Count = (int)Math.Round(rii.InventoryItem.Count * rate);
                    if (rii.InventoryItem.Count < 0)
                        rii.InventoryItem.Count = 0;
                }
                else if (reward is RewardInfoCurrencyItem ric)
                {
                    ric.CurrencyItem.Value = (int)Math.Round(ric.CurrencyItem.Value * rate);
                    if (ric.CurrencyItem.Value < 0)
                        ric.CurrencyItem.Value = 0;
                }
            }
        }

		#region Format
		public static object ReadRewardInfo(IDataReader reader)
		{
			RewardInfo res = new RewardInfo();
			foreach (IDataReader nodeReward in reader.Nodes("Reward"))
			{
				// Each node is read as a general object and cast, so a node that reads as a
				// non-RewardExInfo type throws InvalidCastException.
				res.Reward.Add((RewardExInfo)ObjectType.ReadObject(nodeReward));
			}
			return res;
		}
		public static void WriteRewardInfo(IDataWriter writer, object value)
		{
			RewardInfo target = (RewardInfo)value;
			if (target == null)
			{
				return;
			}
			if (target.Reward != null)
			{
				IDataArrayWriter nodeReward = writer.Nodes("Reward", target.Reward.Count);
				foreach (RewardExInfo o in target.Reward)
				{
					ObjectType.WriteObject(nodeReward.Item(), o, false);
				}
				nodeReward.Finish();
			}
			else
			{
				// A null list is still written as an empty Reward array.
				writer.Nodes("Reward", 0).Finish();
			}
			
		}
		public static object CloneRewardInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardInfo();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardInfo s = (RewardInfo)source;
				RewardInfo t = target != null ? (RewardInfo)target : new RewardInfo();
			
				// The target list is cleared first, so a reused target ends with exactly the
				// source's entries, each cloned with the caller's autoNew.
				t.Reward.Clear();
				foreach (RewardExInfo o in s.Reward)
				{
					t.Reward.Add(ObjectType.Clone<RewardExInfo>(o, null, autoNew));
				}
			
                
                return t;
			}
		}
		public static bool ObjectEqualsRewardInfo(object obj1, object obj2)
		{
			RewardInfo a = (RewardInfo)obj1;
			RewardInfo b = (RewardInfo)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a.Reward.Count != b.Reward.Count) return false;
			for (int n = 0; n < a.Reward.Count; n++)
			{
				// Pairwise by index, so bundles with the same entries in a different order compare
				// unequal.
				if (!ObjectType.ObjectEquals(a.Reward[n], b.Reward[n])) return false;
			}

			return true;
		}
		public static void ExchangeRewardInfo(object obj, IExchange ex)
		{
			RewardInfo target = (RewardInfo)obj;
			if (target == null)
			{
				return;
			}
			target.Reward = (List<RewardExInfo>)ex.Exchange("Reward", target.Reward);
		}
		#endregion
	}
}
