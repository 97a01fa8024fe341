/*
 * Pairs an Item string with a Count and provides read, write, clone, equality and exchange
 * routines over those two fields. It also has a lookup that resolves Item into a LimitRewardItem
 * through DataStorage. PlayerInternalData keeps these items in its LimitRewardData list.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerLimitRewardDataItem
    {
		#region Methods
		/// <summary>
		/// Looks up Item under the LimitRewardItem type. The as-cast yields null instead of
		/// throwing when the returned object is of another type.
		/// </summary>
		public LimitRewardItem GetItemObject()
		{
			return DataStorage.GetObject(Item, typeof(LimitRewardItem)) as LimitRewardItem;
		}

		public static object ReadPlayerLimitRewardDataItem(IDataReader reader)
		{
			PlayerLimitRewardDataItem result = new PlayerLimitRewardDataItem();
			result.Item = reader.Node("Item").ReadString();
			result.Count = reader.Node("Count").ReadInt32();

			return result;
		}
		
		public static void WritePlayerLimitRewardDataItem(IDataWriter writer, object value)
        {
            PlayerLimitRewardDataItem data = (PlayerLimitRewardDataItem)value;
			if (data == null)
			{
				return;
			}

			writer.Node("Item").WriteString(data.Item);
			writer.Node("Count").WriteInt32(data.Count);
		}
		
		/// <summary>
		/// Both fields are copied directly. The string is shared, which is harmless because strings
		/// are immutable.
		/// </summary>
		public static object ClonePlayerLimitRewardDataItem(object source, object target, bool autoNew)
        {
			if (source == null)
			{
				return autoNew ? new PlayerLimitRewardDataItem() : null;
			}

            PlayerLimitRewardDataItem sour = (PlayerLimitRewardDataItem)source;
            PlayerLimitRewardDataItem tag = target == null ? new PlayerLimitRewardDataItem() : (PlayerLimitRewardDataItem)target;
            tag.Item = sour.Item;
			tag.Count = sour.Count;
			return tag;
        }

		public static bool ObjectEqualsPlayerLimitRewardDataItem(object obj1, object obj2)
        {
            PlayerLimitRewardDataItem data1 = (PlayerLimitRewardDataItem)obj1;
            PlayerLimitRewardDataItem data2 = (PlayerLimitRewardDataItem)obj2;
            
			if (data1 == null && data2 == null)
			{
				return true;
			}
			else if (data1 == null || data2 == null)
			{
				return false;
			}

			// Operands are typed string, so != compares text: two separately read Item values with
			// equal text are equal.
			if (data1.Item != data2.Item)	return false;
			if (data1.Count != data2.Count)	return false;
			return true;
		}
		
		public static void ExchangePlayerLimitRewardDataItem(object obj, IExchange ex)
        {
            PlayerLimitRewardDataItem data = (PlayerLimitRewardDataItem)obj;
			if (data == null)
			{
				return;
			}
			
			// Count must come back as a boxed int; any other boxed type fails the unboxing cast.
			data.Item = (string)ex.Exchange("Item", data.Item);
			data.Count = (int)ex.Exchange("Count", data.Count);
		}
		
		#endregion Methods

        public string Item;
        public int Count;
    }
}
