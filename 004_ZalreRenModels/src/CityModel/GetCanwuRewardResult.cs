/*
 * Reports a success flag, a RewardItem key that GetRewardItemObject resolves through DataStorage
 * to a RecipeInfo, and a list of PlayerInventoryItem entries. Scalars are handled inline, while
 * each list element is passed to InventoryModelFormatter.PlayerInventoryItemTypeInfo for reading,
 * writing, cloning and comparing. The list is written as a counted array and read back node by
 * node, which keeps element order across a round trip.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen.Models.CityModel
{
    public class GetCanwuRewardResult
    {
        public bool IsSucess;
        public string RewardItem;
        public RecipeInfo GetRewardItemObject() => DataStorage.GetObject(RewardItem, typeof(RecipeInfo)) as RecipeInfo;
        public List<PlayerInventoryItem> SelectItems = new List<PlayerInventoryItem>();

        public static object ReadGetCanwuRewardResult(Melvitor.IDataReader reader)
		{
			GetCanwuRewardResult ins = new GetCanwuRewardResult();
			ins.IsSucess = Melvitor.ObjectType.ReadBoolean(reader.Node("IsSucess"));
			ins.RewardItem = Melvitor.ObjectType.ReadString(reader.Node("RewardItem"));
			// Items are appended in node order to the empty list made by the field initializer.
			foreach(IDataReader n in reader.Nodes("SelectItems"))
			{
            	ins.SelectItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(n));
			}
			return ins;
		}
        public static void WriteGetCanwuRewardResult(Melvitor.IDataWriter writer, object value)
		{
			GetCanwuRewardResult data = (GetCanwuRewardResult)value;
            if (data == null) return;
			
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsSucess"), data.IsSucess);
			Melvitor.ObjectType.WriteString(writer.Node("RewardItem"), data.RewardItem);
			if(data.SelectItems != null)
			{
			    // The element count is declared before any item is written, and Finish closes the
			    // array after the loop. A null list still writes an empty "SelectItems" array, so
			    // the node is always present.
			    IDataArrayWriter arrayWriter = writer.Nodes("SelectItems", data.SelectItems.Count);
			    foreach (PlayerInventoryItem item in data.SelectItems)
			    {
			        InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
			    }
			    arrayWriter.Finish();
			}
			else
			{
			    writer.Nodes("SelectItems", 0).Finish();
			}
		}
        public static object CloneGetCanwuRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new GetCanwuRewardResult() : null);
            }
            GetCanwuRewardResult src = (GetCanwuRewardResult)source;
			GetCanwuRewardResult tar = target != null ? (GetCanwuRewardResult)target : new GetCanwuRewardResult();
            tar.IsSucess = src.IsSucess;
            tar.RewardItem = src.RewardItem;
            // Clearing first makes a reused target end with exactly the source's items. A target
            // holding three items, cloned from a source with two, ends with two.
            tar.SelectItems.Clear();
            foreach(PlayerInventoryItem tmp in src.SelectItems)
            {
                // Null is passed as target, so the formatter is not asked to reuse any existing
                // element object.
                tar.SelectItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tmp, null, autoNew));
            }
            return tar;
        }
        public static bool ObjectEqualsGetCanwuRewardResult(object obj1, object obj2)
        {
            GetCanwuRewardResult a = (GetCanwuRewardResult)obj1;
            GetCanwuRewardResult b = (GetCanwuRewardResult)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            if (a.IsSucess != b.IsSucess) return false;
            if (a.RewardItem != b.RewardItem) return false;
            // The lists must match in length and then position by position. The same items in
            // another order compare unequal unless the formatter treats each swapped pair as
            // equal.
            if (a.SelectItems.Count != b.SelectItems.Count) return false;
            for(int i = 0; i < a.SelectItems.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.SelectItems[i], b.SelectItems[i])) return false;
            }

            return true;
        }
        public static void ExchangeGetCanwuRewardResult(object obj, IExchange ex)
		{
			GetCanwuRewardResult data = (GetCanwuRewardResult)obj;
            if (data == null) return;
			
			data.IsSucess = (bool)ex.Exchange(nameof(data.IsSucess), data.IsSucess);
			data.RewardItem = (string)ex.Exchange(nameof(data.RewardItem), data.RewardItem);
			data.SelectItems = (List<PlayerInventoryItem>)ex.Exchange(nameof(data.SelectItems), data.SelectItems);
		}
	}
}
