/*
 * Holds no fields and serves as an empty answer. Its static hooks let it pass through the same
 * read, write, clone, compare and exchange calls as the other models without touching any data.
 */
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CityModel
{
    public class MapTransferResult
    {
        public static object ReadMapTransferResult(Melvitor.IDataReader reader)
		{
			MapTransferResult ins = new MapTransferResult();
			return ins;
		}
        public static void WriteMapTransferResult(Melvitor.IDataWriter writer, object value)
		{
			MapTransferResult data = (MapTransferResult)value;
            if (data == null) return;
			
		}
        public static object CloneMapTransferResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new MapTransferResult() : null);
            }
            MapTransferResult src = (MapTransferResult)source;
			// With a non-null source, the given target is returned unchanged, or a new empty
			// object when none is given.
			MapTransferResult tar = target != null ? (MapTransferResult)target : new MapTransferResult();
            return tar;
        }
        /// <summary>
        /// Two non-null instances always compare equal. Only a null paired with a non-null differs.
        /// </summary>
        public static bool ObjectEqualsMapTransferResult(object obj1, object obj2)
        {
            MapTransferResult a = (MapTransferResult)obj1;
            MapTransferResult b = (MapTransferResult)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            return true;
        }
        public static void ExchangeMapTransferResult(object obj, IExchange ex)
		{
			MapTransferResult data = (MapTransferResult)obj;
            if (data == null) return;
			
		}
	}
}
