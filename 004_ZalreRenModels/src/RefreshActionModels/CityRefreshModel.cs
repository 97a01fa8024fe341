/*
 * Static read, write, clone, compare and exchange routines for a RefreshModel subclass that
 * declares no fields of its own. Each routine therefore deals only with the instance and its
 * nullness. Read returns a fresh default instance, while write, compare and exchange check for
 * null and then do nothing further.
 */
namespace ZalreRen.Models.RefreshActionModels
{
    /// <summary>
    /// 当前位置刷新
    /// </summary>
    public class CityRefreshModel : RefreshModel
    {
        // ##Format_Methods
        /// <summary>
        /// CityRefreshModel从IDataReader读取
        /// </summary>
        public static object ReadCityRefreshModel(Melvitor.IDataReader reader)
        {
            // No nodes are read from the reader, so the result is the same default instance
            // whatever the input holds.
            CityRefreshModel value = new CityRefreshModel();
            return value;
        }


        /// <summary>
        /// CityRefreshModel写入IDataWriter
        /// </summary>
        public static void WriteCityRefreshModel(Melvitor.IDataWriter writer, object value)
        {
            CityRefreshModel v = (CityRefreshModel)value;
            if (v == null)
            {
                return;
            }
        
        }
        /// <summary>
        /// CityRefreshModel复制
        /// </summary>
        public static object CloneCityRefreshModel(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new CityRefreshModel();
                else
                    return null;
            }
        
            CityRefreshModel s = (CityRefreshModel)source;
            // An existing target is returned as is; no fields, including any declared on
            // RefreshModel, are copied from s.
            CityRefreshModel t = (target != null) ? ((CityRefreshModel)target) : new CityRefreshModel();
        
            return t;
        }
        /// <summary>
        /// CityRefreshModel比较
        /// </summary>
        public static bool ObjectEqualsCityRefreshModel(object obj1, object obj2)
        {
        
            CityRefreshModel value1 = (CityRefreshModel)obj1;
            CityRefreshModel value2 = (CityRefreshModel)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
        
            // Two non-null instances always compare equal because no fields are compared.
            return true;
        }
        /// <summary>
        /// CityRefreshModel交换
        /// </summary>
        public static void ExchangeCityRefreshModel(object obj, Melvitor.IExchange ex)
        {
            // The cast throws InvalidCastException for a non-null object of another type; null
            // returns at once.
            CityRefreshModel v = (CityRefreshModel)obj;
            if (v == null)
            {
                return;
            }
        
        }
        // ##Format_Methods
    }
}
