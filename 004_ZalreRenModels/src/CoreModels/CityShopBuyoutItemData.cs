/*
 * Holds one record made of an item description, three integer counters and a list of cost items.
 * It also supplies the static read, write, clone, equality and exchange routines that the
 * serializer calls with plain object parameters. Read looks up the same node names that Write
 * emits, so adding or renaming a field means changing both together. The nested Info and Cost
 * entries go to the shared type descriptors in CoreModelFormatter and InventoryModelFormatter,
 * which handle their format.
 */
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 购买数据
    /// </summary>
    public class CityShopBuyoutItemData
    {
        /// <summary>
        /// Serialized under the node name "Info" through CoreModelFormatter.BuyOutShopItemTypeInfo;
        /// it has no initializer, so it is null on a fresh instance.
        /// </summary>
        public BuyOutShopItem Info;

        public int RefreshTime;

        public int BuyNum;

        public int Count;

        /// <summary>
        /// 消耗
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Cost = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// Always returns a new instance; each named node is read in turn and every element under
        /// "Cost" is appended in stored order, so list order survives a write-read round trip.
        /// </summary>
        public static object ReadCityShopBuyoutItemData(IDataReader reader)
        {
            CityShopBuyoutItemData value = new CityShopBuyoutItemData();
            value.Info = (BuyOutShopItem)CoreModelFormatter.BuyOutShopItemTypeInfo.Read(reader.Node("Info"));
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
        /// A null value writes nothing at all, not even empty nodes; the cast throws
        /// InvalidCastException if value is some other type.
        /// </summary>
        public static void WriteCityShopBuyoutItemData(IDataWriter writer, object value)
        {
            CityShopBuyoutItemData source = (CityShopBuyoutItemData)value;
            if (source == null)
            {
                return;
            }
            CoreModelFormatter.BuyOutShopItemTypeInfo.Write(writer.Node("Info"), source.Info);
            Melvitor.ObjectType.WriteInt32(writer.Node("RefreshTime"), source.RefreshTime);
            Melvitor.ObjectType.WriteInt32(writer.Node("BuyNum"), source.BuyNum);
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), source.Count);
            // A null Cost list is written as an empty "Cost" array, so reading it back produces an
            // empty list instead of null.
            if (source.Cost != null)
            {
                // The element count is declared before any item is written, and the loop then
                // emits exactly that many items before Finish closes the array.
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
        /// Copies the source into target when one is given, otherwise into a new instance, and
        /// returns that destination; with a null source, autoNew decides between a blank instance
        /// and null.
        /// </summary>
        public static object CloneCityShopBuyoutItemData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CityShopBuyoutItemData() : null;
            }
            CityShopBuyoutItemData srcObj = (CityShopBuyoutItemData)source;
            CityShopBuyoutItemData desObj = target != null ? (CityShopBuyoutItemData)target : new CityShopBuyoutItemData();
            // Info is cloned with a null target, so the destination receives a separately produced
            // Info instead of having its old one overwritten in place.
            desObj.Info = (BuyOutShopItem)CoreModelFormatter.BuyOutShopItemTypeInfo.Clone(srcObj.Info, null, autoNew);
            desObj.RefreshTime = srcObj.RefreshTime;
            desObj.BuyNum = srcObj.BuyNum;
            desObj.Count = srcObj.Count;
            // Clearing first matters when target is reused: without it, old cost entries would
            // stay ahead of the copied ones.
            desObj.Cost.Clear();
            foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem itCost in srcObj.Cost)
            {
                desObj.Cost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(itCost, null, autoNew));
            }
            return desObj;
        }

        /// <summary>
        /// Two nulls compare equal and one null compares unequal; otherwise the scalar fields are
        /// checked first and Cost is compared element by element, so the same items in a different
        /// order count as different.
        /// </summary>
        public static bool ObjectEqualsCityShopBuyoutItemData(object obj1, object obj2)
        {
            CityShopBuyoutItemData aVal = (CityShopBuyoutItemData)obj1;
            CityShopBuyoutItemData bVal = (CityShopBuyoutItemData)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (!CoreModelFormatter.BuyOutShopItemTypeInfo.ObjectEquals(aVal.Info, bVal.Info)) return false;
            if (aVal.RefreshTime != bVal.RefreshTime) return false;
            if (aVal.BuyNum != bVal.BuyNum) return false;
            if (aVal.Count != bVal.Count) return false;
            // Checking the counts first keeps the indexed loop within both lists.
            if (aVal.Cost.Count != bVal.Cost.Count) return false;
            for (int i = 0; i < aVal.Cost.Count; i++)
            {
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(aVal.Cost[i], bVal.Cost[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is passed to the exchanger under its node name and replaced by whatever comes
        /// back; the casts require the returned objects to match the field types.
        /// </summary>
        public static void ExchangeCityShopBuyoutItemData(object obj, IExchange ex)
        {
            CityShopBuyoutItemData val = (CityShopBuyoutItemData)obj;
            if (val == null)
            {
                return;
            }
            val.Info = (BuyOutShopItem)ex.Exchange("Info", val.Info);
            val.RefreshTime = (int)ex.Exchange("RefreshTime", val.RefreshTime);
            val.BuyNum = (int)ex.Exchange("BuyNum", val.BuyNum);
            val.Count = (int)ex.Exchange("Count", val.Count);
            val.Cost = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Cost", val.Cost);
        }
    }
}
