/*
 * Handles SoldBagItem, two ints NumRid and Count plus a string ShopId, for read, write, clone,
 * equality and exchange. It also resolves ShopId to a ShopInfo through DataStorage.
 */
using System;
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SoldBagItem
    {
		public int NumRid;
		public int Count;
		public string ShopId;

		/// <summary>
		/// Returns the ShopInfo stored under ShopId. Because of the as cast, it returns null when
		/// DataStorage yields nothing or an object that is not a ShopInfo.
		/// </summary>
		public ShopInfo GetShopIdObject()
		{
			return DataStorage.GetObject(ShopId, typeof(ZalreRen.Models.CoreModels.ShopInfo)) as ZalreRen.Models.CoreModels.ShopInfo;
		}
        public static object ReadSoldBagItem(Melvitor.IDataReader reader)
        {
            SoldBagItem obj = new SoldBagItem();
			obj.NumRid = reader.Node("NumRid").ReadInt32();
			obj.Count = reader.Node("Count").ReadInt32();
			obj.ShopId = reader.Node("ShopId").ReadString();

            return obj;
        }

        public static void WriteSoldBagItem(Melvitor.IDataWriter writer, object value)
        {
            SoldBagItem obj = (SoldBagItem)value;
            if (obj == null)
            return;

			writer.Node("NumRid").WriteInt32(obj.NumRid);
			writer.Node("Count").WriteInt32(obj.Count);
			writer.Node("ShopId").WriteString(obj.ShopId);

        }

        /// <summary>
        /// Each field is either a value or an immutable string, so the copy shares nothing
        /// changeable with the source. The ShopInfo itself is not copied.
        /// </summary>
        public static object CloneSoldBagItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SoldBagItem() : null;

            SoldBagItem srcItem = (SoldBagItem)source;
            SoldBagItem newObj = target != null ? (SoldBagItem)target : new SoldBagItem();

			newObj.NumRid = srcItem.NumRid;
			newObj.Count = srcItem.Count;
			newObj.ShopId = srcItem.ShopId;

            return newObj;
        }

        public static bool ObjectEqualsSoldBagItem(object obj1, object obj2)
        {
            SoldBagItem item1 = (SoldBagItem)obj1;
            SoldBagItem item2 = (SoldBagItem)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			// Fields are compared in declaration order, and the first mismatch returns false.
			// ShopId compares by string content.
			if (item1.NumRid != item2.NumRid) return false;
			if (item1.Count != item2.Count) return false;
			if (item1.ShopId != item2.ShopId) return false;

            return true;
        }

		public static void ExchangeSoldBagItem(object obj, Melvitor.IExchange ex)
		{
            SoldBagItem item = (SoldBagItem)obj;
			if (item == null)
				return;

			// The two ints are unboxed and throw on a null or non-int result, while ShopId accepts
			// null.
			item.NumRid = (int)ex.Exchange("NumRid", item.NumRid);
			item.Count = (int)ex.Exchange("Count", item.Count);
			item.ShopId = (string)ex.Exchange("ShopId", item.ShopId);

		}
	}
}
