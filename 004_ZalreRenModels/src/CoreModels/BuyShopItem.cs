/*
 * Carries what to buy: which shop, the item's index within that shop, the item key and the
 * quantity. GetShopObject and GetItemObject resolve the two string keys through DataStorage. The
 * static routines serialize, copy, compare and exchange the four fields under their own names,
 * always in one fixed order.
 */
using Melvitor;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 购买物品
    /// </summary>
    public class BuyShopItem
    {
        #region Model

	    /// <summary>
	    /// 商店
	    /// </summary>
		public string Shop;
	    /// <summary>
	    /// 商店物品序号
	    /// </summary>
		public int ItemIndex;
	    /// <summary>
	    /// 物品
	    /// </summary>
		public string Item;
	    /// <summary>
	    /// 数量
	    /// </summary>
		public int Count;

        public ShopInfo GetShopObject()
        {
            // Each call repeats the lookup and returns null when nothing castable to ShopInfo is
            // stored under the key.
            return DataStorage.GetObject(Shop, typeof(ShopInfo)) as ShopInfo;
        }

        public InventoryItemInfo GetItemObject()
        {
            // Item is looked up as an InventoryItemInfo key independently of ItemIndex. Nothing in
            // this class ties the two to the same shop entry.
            return DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBuyShopItem(IDataReader reader)
        {
		    BuyShopItem result = new BuyShopItem();

		    result.Shop = ObjectType.ReadString(reader.Node("Shop"));
		    // ItemIndex and Count are read as plain Int32 values with no range check, so zero or
		    // negative numbers pass through unchanged.
		    result.ItemIndex = ObjectType.ReadInt32(reader.Node("ItemIndex"));
		    result.Item = ObjectType.ReadString(reader.Node("Item"));
		    result.Count = ObjectType.ReadInt32(reader.Node("Count"));

            return result;
        }

        public static void WriteBuyShopItem(IDataWriter writer, object value)
        {
            var target = (BuyShopItem)value;
            if(target == null) return;    

		    ObjectType.WriteString(writer.Node("Shop"), target.Shop);
		    ObjectType.WriteInt32(writer.Node("ItemIndex"), target.ItemIndex);
		    ObjectType.WriteString(writer.Node("Item"), target.Item);
		    ObjectType.WriteInt32(writer.Node("Count"), target.Count);
        }

        public static object CloneBuyShopItem(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BuyShopItem();
                else return null;
            }

            var _source = (BuyShopItem)source;
            // All four fields are strings or ints, so plain assignment gives a fully independent
            // copy.
            var _target = target != null ? (BuyShopItem)target : new BuyShopItem();

		    _target.Shop = _source.Shop;
		    _target.ItemIndex = _source.ItemIndex;
		    _target.Item = _source.Item;
		    _target.Count = _source.Count;

            return _target;
        }

        public static bool ObjectEqualsBuyShopItem(object obj1, object obj2)
        {
            var value1 = (BuyShopItem)obj1;
            var value2 = (BuyShopItem)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // All four fields must match. The same shop and item with a different index or count
		    // compares unequal.
		    if(value1.Shop != value2.Shop) return false;
    		if(value1.ItemIndex != value2.ItemIndex) return false;
		    if(value1.Item != value2.Item) return false;
    		if(value1.Count != value2.Count) return false;

            return true;
        }

        public static void ExchangeBuyShopItem(object obj, IExchange ex)
        {
            var target = (BuyShopItem)obj;
            if(target == null) return;

		    target.Shop = (string)ex.Exchange("Shop", target.Shop);
		    target.ItemIndex = (int)ex.Exchange("ItemIndex", target.ItemIndex);
		    target.Item = (string)ex.Exchange("Item", target.Item);
		    // The int fields come back from Exchange as object and are unboxed by cast, so they
		    // must arrive as boxed ints.
		    target.Count = (int)ex.Exchange("Count", target.Count);
        }

        #endregion
    }
}
