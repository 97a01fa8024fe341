/*
 * Wraps the player's shop data, held as one nested PlayerShopDataCell. Every read, write, clone,
 * comparison and exchange of that value is delegated to the PlayerShopDataCell type info on
 * CoreModelFormatter, or passed straight to Exchange.
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 购买物品返回
    /// </summary>
    public class BuyShopItemResult
    {
        #region Model

	    /// <summary>
	    /// 玩家商店信息
	    /// </summary>
		public PlayerShopDataCell ShopData;

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBuyShopItemResult(IDataReader reader)
        {
		    BuyShopItemResult result = new BuyShopItemResult();

		    // ShopData is read from a single nested node named "ShopData", and the object result
		    // is cast back to PlayerShopDataCell.
		    result.ShopData = (PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Read(reader.Node("ShopData"));

            return result;
        }

        public static void WriteBuyShopItemResult(IDataWriter writer, object value)
        {
            var target = (BuyShopItemResult)value;
            if(target == null) return;    

		    // ShopData is not checked for null here; it is handed straight to the nested writer.
		    CoreModelFormatter.PlayerShopDataCellTypeInfo.Write(writer.Node("ShopData"), target.ShopData);
        }

        public static object CloneBuyShopItemResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BuyShopItemResult();
                else return null;
            }

            var _source = (BuyShopItemResult)source;
            var _target = target != null ? (BuyShopItemResult)target : new BuyShopItemResult();

		    // ShopData is cloned with a null target, so the target's previous ShopData object is
		    // never reused. autoNew is forwarded to the nested clone.
		    _target.ShopData = (PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Clone(_source.ShopData, null, autoNew);

            return _target;
        }

        public static bool ObjectEqualsBuyShopItemResult(object obj1, object obj2)
        {
            var value1 = (BuyShopItemResult)obj1;
            var value2 = (BuyShopItemResult)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // Equality of the result is exactly the equality of the nested shop data, as judged by
		    // its own comparer.
		    if(!CoreModelFormatter.PlayerShopDataCellTypeInfo.ObjectEquals(value1.ShopData, value2.ShopData)) return false;

            return true;
        }

        public static void ExchangeBuyShopItemResult(object obj, IExchange ex)
        {
            var target = (BuyShopItemResult)obj;
            if(target == null) return;

		    // The whole nested object is exchanged under "ShopData"; its inner fields are not
		    // exchanged individually here.
		    target.ShopData = (PlayerShopDataCell)ex.Exchange("ShopData", target.ShopData);
        }

        #endregion
    }
}
