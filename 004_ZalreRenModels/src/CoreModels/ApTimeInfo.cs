/*
 * ApTimeInfo holds six integer time parts, from seconds up to years, and its Time property is
 * recomputed on every read by passing all six to ActionPointHelper.GetAP. The static methods take
 * and return object so they can serve as untyped read, write, clone, equality and exchange
 * handlers, and each one casts its argument to ApTimeInfo. Reading and writing use the same node
 * names, "Sec" through "Year", so an instance written by one can be read back by the other.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Helpers;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 行动点时间信息数据
    /// </summary>
    public class ApTimeInfo
    {
        /// <summary>
        /// 秒数
        /// </summary>
        public int Sec;

        /// <summary>
        /// 分钟
        /// </summary>
        public int Min;

        /// <summary>
        /// 小时
        /// </summary>
        public int Hour;

        /// <summary>
        /// 天数
        /// </summary>
        public int Day;

        /// <summary>
        /// 月
        /// </summary>
        public int Month;

        /// <summary>
        /// 年
        /// </summary>
        public int Year;

        /// <summary>
        /// 行动点
        /// </summary>
        public int Time => ActionPointHelper.GetAP(Sec, Min, Hour, Day, Month, Year);
        /// <summary>
        /// 行动点时间信息数据数据读取
        /// </summary>
        public static object ReadApTimeInfo(IDataReader reader)
        {
            // Starts from a fresh instance and fills each field from the child node of the same
            // name that the writer produces.
            ApTimeInfo obj = new ApTimeInfo();
            obj.Sec = ObjectType.ReadInt32(reader.Node("Sec"));
            obj.Min = ObjectType.ReadInt32(reader.Node("Min"));
            obj.Hour = ObjectType.ReadInt32(reader.Node("Hour"));
            obj.Day = ObjectType.ReadInt32(reader.Node("Day"));
            obj.Month = ObjectType.ReadInt32(reader.Node("Month"));
            obj.Year = ObjectType.ReadInt32(reader.Node("Year"));
            return obj; 

        }
        /// <summary>
        /// 行动点时间信息数据数据写入
        /// </summary>
        public static void WriteApTimeInfo(IDataWriter writer , object value)
        {
            // The cast runs before the null check, so a null value writes nothing, while an object
            // of another type makes the cast throw InvalidCastException.
            ApTimeInfo obj = (ApTimeInfo)value; 
            if (obj == null) 
                return; 
            ObjectType.WriteInt32(writer.Node("Sec"), obj.Sec);
            ObjectType.WriteInt32(writer.Node("Min"), obj.Min);
            ObjectType.WriteInt32(writer.Node("Hour"), obj.Hour);
            ObjectType.WriteInt32(writer.Node("Day"), obj.Day);
            ObjectType.WriteInt32(writer.Node("Month"), obj.Month);
            ObjectType.WriteInt32(writer.Node("Year"), obj.Year);
        }
        /// <summary>
        /// 行动点时间信息数据克隆
        /// </summary>
        public static object CloneApTimeInfo(object source, object target, bool autoNew)
        {
            // A null source gives a new all-zero instance when autoNew is true and null otherwise;
            // target is not touched in that case.
            if (source == null) 
                return autoNew ? new ApTimeInfo() : null; 
            ApTimeInfo obj = (ApTimeInfo)source; 
            // The caller's target is reused when one is given, otherwise a new instance is made;
            // all fields are ints, so copying them one by one is a complete copy.
            ApTimeInfo clone = target != null ? (ApTimeInfo)target : new ApTimeInfo();
            clone.Sec = obj.Sec;
            clone.Min = obj.Min;
            clone.Hour = obj.Hour;
            clone.Day = obj.Day;
            clone.Month = obj.Month;
            clone.Year = obj.Year;
            return clone;
        }
        /// <summary>
        /// 行动点时间信息数据对象比较
        /// </summary>
        public static bool ObjectEqualsApTimeInfo(object obj1, object obj2)
        {
            // Two nulls are equal and a single null is not; otherwise all six fields must match,
            // so values that differ only in Year, such as 1 and 2, compare unequal.
            ApTimeInfo left = (ApTimeInfo)obj1;
            ApTimeInfo right = (ApTimeInfo)obj2;
            if (left == null && right == null) return true; 
            if (left == null || right == null) return false;
            if (left.Sec != right.Sec) return false;
            if (left.Min != right.Min) return false;
            if (left.Hour != right.Hour) return false;
            if (left.Day != right.Day) return false;
            if (left.Month != right.Month) return false;
            if (left.Year != right.Year) return false;
            return true;
        }
        /// <summary>
        /// 行动点时间信息数据数据交换
        /// </summary>
        public static void ExchangeApTimeInfo(object obj, IExchange ex)
        {
            ApTimeInfo target = (ApTimeInfo)obj;
            if (target == null) return;
            // Each field goes to ex.Exchange under its node name and is replaced by the returned
            // value cast to int, so the exchange can both read and overwrite every field.
            target.Sec = (int)ex.Exchange("Sec", target.Sec);
            target.Min = (int)ex.Exchange("Min", target.Min);
            target.Hour = (int)ex.Exchange("Hour", target.Hour);
            target.Day = (int)ex.Exchange("Day", target.Day);
            target.Month = (int)ex.Exchange("Month", target.Month);
            target.Year = (int)ex.Exchange("Year", target.Year);
        }
    }
}
