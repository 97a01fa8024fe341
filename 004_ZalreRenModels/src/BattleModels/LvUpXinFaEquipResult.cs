/*
 * Static hooks for reading, writing, cloning, comparing and exchanging a type that declares no
 * fields. With nothing to carry, every read returns an empty instance, writing and exchanging do
 * nothing past the null check, and equality depends only on whether the arguments are null.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    public class LvUpXinFaEquipResult
    {
        
        public static object ReadLvUpXinFaEquipResult(Melvitor.IDataReader reader)
        {
            LvUpXinFaEquipResult value = new LvUpXinFaEquipResult();
            return value;
        }
        public static void WriteLvUpXinFaEquipResult(Melvitor.IDataWriter writer, object value)
        {
            LvUpXinFaEquipResult obj = (LvUpXinFaEquipResult) value;
            if (obj == null)
                return;
        }
        /// <summary>
        /// For a null source, autoNew decides between a new instance and null; otherwise the target
        /// is reused as is, or a new instance is made when target is null.
        /// </summary>
        public static object CloneLvUpXinFaEquipResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new LvUpXinFaEquipResult();
                else
                    return null;
            }
            LvUpXinFaEquipResult obj = (LvUpXinFaEquipResult) source;
            LvUpXinFaEquipResult value = target != null ? (LvUpXinFaEquipResult) target : new LvUpXinFaEquipResult();
            return value;
        }
        /// <summary>
        /// Two nulls are equal, one null is not, and any two non-null instances are equal since
        /// there are no fields to compare.
        /// </summary>
        public static bool ObjectEqualsLvUpXinFaEquipResult(object obj1, object obj2)
        {
            LvUpXinFaEquipResult o1 = (LvUpXinFaEquipResult) obj1;
            LvUpXinFaEquipResult o2 = (LvUpXinFaEquipResult) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            return true;
        }
        public static void ExchangeLvUpXinFaEquipResult(object obj, Melvitor.IExchange ex)
        {
            LvUpXinFaEquipResult value = (LvUpXinFaEquipResult) obj;
            if (value == null)
                return;
        }
    }
}
