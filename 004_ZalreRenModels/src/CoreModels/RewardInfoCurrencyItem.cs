/*
 * Wraps one CurrencyItem as a RewardExInfo entry, so a currency amount can sit in a RewardInfo
 * list beside inventory items. Each static hook hands the nested CurrencyItem to
 * CoreModelFormatter.CurrencyItemTypeInfo, so that type info defines how it is read, written,
 * cloned and compared. Write and Exchange do nothing for a null value.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public  class RewardInfoCurrencyItem : RewardExInfo
    {  
		///<summary>
		///货币
		///</summary>
		public  CurrencyItem CurrencyItem;

		#region Format
		public static new object ReadRewardInfoCurrencyItem(IDataReader reader)
		{
			RewardInfoCurrencyItem res = new RewardInfoCurrencyItem();
			// The nested value is read from the child node named CurrencyItem, the same name Write
			// uses.
			res.CurrencyItem = (CurrencyItem)CoreModelFormatter.CurrencyItemTypeInfo.Read(reader.Node("CurrencyItem"));
			return res;
		}
		public static new void WriteRewardInfoCurrencyItem(IDataWriter writer, object value)
		{
			RewardInfoCurrencyItem target = (RewardInfoCurrencyItem)value;
			if (target == null)
			{
				return;
			}
			CoreModelFormatter.CurrencyItemTypeInfo.Write(writer.Node("CurrencyItem"), target.CurrencyItem);
		}
		public static new object CloneRewardInfoCurrencyItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardInfoCurrencyItem();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardInfoCurrencyItem s = (RewardInfoCurrencyItem)source;
				RewardInfoCurrencyItem t = target != null ? (RewardInfoCurrencyItem)target : new RewardInfoCurrencyItem();
			
				// The nested clone gets a null target and the caller's autoNew. With a reused
				// target, its old CurrencyItem reference is replaced, not updated in place.
				t.CurrencyItem = (CurrencyItem)CoreModelFormatter.CurrencyItemTypeInfo.Clone(s.CurrencyItem, null, autoNew);
			
                
                return t;
			}
		}
		public static new bool ObjectEqualsRewardInfoCurrencyItem(object obj1, object obj2)
		{
			RewardInfoCurrencyItem a = (RewardInfoCurrencyItem)obj1;
			RewardInfoCurrencyItem b = (RewardInfoCurrencyItem)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Equality rests entirely on the nested CurrencyItem as judged by its type info. Two
			// null wrappers are equal; one null wrapper is not.
			if (!CoreModelFormatter.CurrencyItemTypeInfo.ObjectEquals(a.CurrencyItem, b.CurrencyItem)) return false;

			return true;
		}
		public static new void ExchangeRewardInfoCurrencyItem(object obj, IExchange ex)
		{
			RewardInfoCurrencyItem target = (RewardInfoCurrencyItem)obj;
			if (target == null)
			{
				return;
			}
			// The exchange returns the value to store under CurrencyItem, which replaces the
			// field.
			target.CurrencyItem = (CurrencyItem)ex.Exchange("CurrencyItem", target.CurrencyItem);
		}
		#endregion
	}
}
