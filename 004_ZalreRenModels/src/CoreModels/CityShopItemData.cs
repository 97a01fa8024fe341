/*
 * Stores one shop slot entry: a ShopItem description, three integer counters and a list of cost
 * items. It also carries the static routines a serializer calls through plain object parameters to
 * read, write, copy, compare and exchange the entry. The node names the writer emits are the ones
 * the reader looks up, so a rename has to be made in both places. The layout matches
 * CityShopBuyoutItemData except that Info goes through CoreModelFormatter.ShopItemTypeInfo.
 */
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 商店物品格子数据
    /// </summary>
    public class CityShopItemData
    {
        /// <summary>
        /// Not initialized, so it stays null until read, cloned or exchanged; its formatting is
        /// delegated to CoreModelFormatter.ShopItemTypeInfo.
        /// </summary>
        public ShopItem Info;

        public int RefreshTime;

        public int BuyNum;

        public int Count;

        /// <summary>
        /// 消耗
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Cost = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// Produces a fresh object on every call; a "Cost" node with no elements leaves the
        /// initialized empty list in place.
        /// </summary>
        public static object ReadCityShopItemData(IDataReader reader)
        {
            CityShopItemData value = new CityShopItemData();
            value.Info = (ShopItem)CoreModelFormatter.ShopItemTypeInfo.Read(reader.Node("Info"));
            value.RefreshTime = Melvitor.ObjectType.ReadInt32(reader.Node("RefreshTime"));
            value.BuyNum = Melvitor.ObjectType.ReadInt32(reader.Node("BuyNum"));
            value.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            foreach (IDataReader readerCost in reader.Nodes("Cost"))
            {
                value.Cost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(readerCost));
            }
            return value;
        }

        /// <summary>
        /// Writes the "Info", "RefreshTime", "BuyNum", "Count" and "Cost" nodes in that order; a
        /// null value returns before any node is created.
        /// </summary>
        public static void WriteCityShopItemData(IDataWriter writer, object value)
        {
            CityShopItemData source = (CityShopItemData)value;
            if (source == null)
            {
                return;
            }
            CoreModelFormatter.ShopItemTypeInfo.Write(writer.Node("Info"), source.Info);
            Melvitor.ObjectType.WriteInt32(writer.Node("RefreshTime"), source.RefreshTime);
            Melvitor.ObjectType.WriteInt32(writer.Node("BuyNum"), source.BuyNum);
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), source.Count);
            // Writing an empty array for a null list keeps the "Cost" node present for the reader.
            if (source.Cost != null)
            {
                IDataArrayWriter writerCost = writer.Nodes("Cost", source.Cost.Count);
                foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem itCost in source.Cost)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writerCost.Item(), itCost);
                }
                writerCost.Finish();
            }
            else
            {
                writer.Nodes("Cost", 0).Finish();
            }
        }

        /// <summary>
        /// With a source, the fields are copied onto target, or onto a new object when target is
        /// null, and that object is returned. With a null source, the result is a new empty object
        /// if autoNew is set and null otherwise.
        /// </summary>
        public static object CloneCityShopItemData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CityShopItemData() : null;
            }
            CityShopItemData srcObj = (CityShopItemData)source;
            CityShopItemData desObj = target != null ? (CityShopItemData)target : new CityShopItemData();
            desObj.Info = (ShopItem)CoreModelFormatter.ShopItemTypeInfo.Clone(srcObj.Info, null, autoNew);
            desObj.RefreshTime = srcObj.RefreshTime;
            desObj.BuyNum = srcObj.BuyNum;
            desObj.Count = srcObj.Count;
            // Emptying the destination list before appending stops a reused target from keeping
            // its previous cost entries; a target with two old entries, cloned from a source with
            // one entry, ends with one.
            desObj.Cost.Clear();
            foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem itCost in srcObj.Cost)
            {
                desObj.Cost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(itCost, null, autoNew));
            }
            return desObj;
        }

        /// <summary>
        /// Null handling comes first, then the fields are compared in declaration order and the
        /// first difference returns false; Cost must match in length and position by position.
        /// </summary>
        public static bool ObjectEqualsCityShopItemData(object obj1, object obj2)
        {
            CityShopItemData aVal = (CityShopItemData)obj1;
            CityShopItemData bVal = (CityShopItemData)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (!CoreModelFormatter.ShopItemTypeInfo.ObjectEquals(aVal.Info, bVal.Info)) return false;
            if (aVal.RefreshTime != bVal.RefreshTime) return false;
            if (aVal.BuyNum != bVal.BuyNum) return false;
            if (aVal.Count != bVal.Count) return false;
            if (aVal.Cost.Count != bVal.Cost.Count) return false;
            for (int i = 0; i < aVal.Cost.Count; i++)
            {
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(aVal.Cost[i], bVal.Cost[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Lets an IExchange read or replace each field by its node name; a null object is skipped.
        /// </summary>
        public static void ExchangeCityShopItemData(object obj, IExchange ex)
        {
            CityShopItemData val = (CityShopItemData)obj;
            if (val == null)
            {
                return;
            }
            val.Info = (ShopItem)ex.Exchange("Info", val.Info);
            val.RefreshTime = (int)ex.Exchange("RefreshTime", val.RefreshTime);
            val.BuyNum = (int)ex.Exchange("BuyNum", val.BuyNum);
            val.Count = (int)ex.Exchange("Count", val.Count);
            val.Cost = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Cost", val.Cost);
        }
    }
}
