/*
 * Pairs a Name string with an int Count and supplies static Read, Write, Clone, ObjectEquals and
 * Exchange routines, each handling Name before Count.
 */
namespace ZalreRen.Models.MapModels
{
    using Melvitor;

    public class MapLocationTypeInfo
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 个数
        /// </summary>
        public int Count;
    /// <summary>
    /// MapLocationTypeInfo读取
    /// </summary>
    public static object ReadMapLocationTypeInfo(IDataReader reader)
        {
            MapLocationTypeInfo obj = new MapLocationTypeInfo();
            obj.Name = ObjectType.ReadString(reader.Node("Name"));
            // The node names match those in Write, so a written object reads back with the same
            // Name and Count.
            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            return obj;
        }
    /// <summary>
    /// MapLocationTypeInfo写入
    /// </summary>
    public static void WriteMapLocationTypeInfo(IDataWriter writer, object value)
        {
            MapLocationTypeInfo obj = (MapLocationTypeInfo)value;
            // A null value writes neither node.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Name"), obj.Name);
            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }
    /// <summary>
    /// 克隆MapLocationTypeInfo
    /// </summary>
    public static object CloneMapLocationTypeInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default object, with Name null and Count
            // 0, and null.
            if (source == null) return autoNew ? new MapLocationTypeInfo() : null;
            MapLocationTypeInfo sourceObj = (MapLocationTypeInfo)source;
            // A supplied target is overwritten in place and returned. Both fields are an int and
            // an immutable string, so the copy shares nothing mutable with the source.
            MapLocationTypeInfo targetObj = target != null ? (MapLocationTypeInfo)target : new MapLocationTypeInfo();
            
            targetObj.Name = sourceObj.Name;
            targetObj.Count = sourceObj.Count;
            return targetObj;
        }
    /// <summary>
    /// 检测MapLocationTypeInfo是否匹配
    /// </summary>
    public static bool ObjectEqualsMapLocationTypeInfo(object obj1, object obj2)
        {
            MapLocationTypeInfo source = (MapLocationTypeInfo)obj1;
            MapLocationTypeInfo target = (MapLocationTypeInfo)obj2;
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            if (source.Name != target.Name) return false;
            // Both fields must match. Name "x" with Count 2 against Name "x" with Count 3 returns
            // false.
            if (source.Count != target.Count) return false;
            return true;
        }
    /// <summary>
    /// 交换MapLocationTypeInfo
    /// </summary>
    public static void ExchangeMapLocationTypeInfo(object obj, IExchange ex)
        {
            MapLocationTypeInfo val = (MapLocationTypeInfo)obj;
            if (val == null) return;
            val.Name = (string)ex.Exchange("Name", val.Name);
            // Count goes into Exchange boxed and comes back unboxed, so the returned object must
            // be a boxed int.
            val.Count = (int)ex.Exchange("Count", val.Count);
        }
    }
}
