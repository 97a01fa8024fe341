/*
 * Static read, write, clone, compare and exchange routines for a class that declares no fields.
 * Every routine therefore deals only with the instance itself and with null. Two non-null items
 * always compare equal, and cloning copies nothing.
 */
namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// 商店条目
    /// </summary>
    public class SectShopItem
    {
        // ##Format_Methods
        /// <summary>
        /// SectShopItem从IDataReader读取
        /// </summary>
        public static object ReadSectShopItem(Melvitor.IDataReader reader)
        {
            // Nothing is read from the reader; every call yields a new empty item.
            SectShopItem value = new SectShopItem();
            return value;
        }


        /// <summary>
        /// SectShopItem写入IDataWriter
        /// </summary>
        public static void WriteSectShopItem(Melvitor.IDataWriter writer, object value)
        {
            SectShopItem v = (SectShopItem)value;
            if (v == null)
            {
                return;
            }
        
        }
        /// <summary>
        /// SectShopItem复制
        /// </summary>
        public static object CloneSectShopItem(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new SectShopItem();
                else
                    return null;
            }
        
            SectShopItem s = (SectShopItem)source;
            // A supplied target is returned unchanged; otherwise a new item is created.
            SectShopItem t = (target != null) ? ((SectShopItem)target) : new SectShopItem();
        
            return t;
        }
        /// <summary>
        /// SectShopItem比较
        /// </summary>
        public static bool ObjectEqualsSectShopItem(object obj1, object obj2)
        {
        
            SectShopItem value1 = (SectShopItem)obj1;
            SectShopItem value2 = (SectShopItem)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
        
            return true;
        }
        /// <summary>
        /// SectShopItem交换
        /// </summary>
        public static void ExchangeSectShopItem(object obj, Melvitor.IExchange ex)
        {
            // The cast throws for a non-null object of another type, and null returns immediately;
            // there are no fields to exchange.
            SectShopItem v = (SectShopItem)obj;
            if (v == null)
            {
                return;
            }
        
        }
        // ##Format_Methods
    }
}
