/*
 * Wraps a single string Key and supplies the static Read, Write, Clone, ObjectEquals and Exchange
 * routines for it, each of which touches only that field.
 */
namespace ZalreRen.Models.MapModels
{
    using Melvitor;

    public class MapKeyLocation
    {
        /// <summary>
        /// 格子关联标记
        /// </summary>
        public string Key;
    /// <summary>
    /// MapKeyLocation读取
    /// </summary>
    public static object ReadMapKeyLocation(IDataReader reader)
        {
            MapKeyLocation obj = new MapKeyLocation();
            // Write uses the same node name, Key, so a written object reads back with the same
            // value.
            obj.Key = ObjectType.ReadString(reader.Node("Key"));
            return obj;
        }
    /// <summary>
    /// MapKeyLocation写入
    /// </summary>
    public static void WriteMapKeyLocation(IDataWriter writer, object value)
        {
            MapKeyLocation obj = (MapKeyLocation)value;
            // A null value writes no Key node at all.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Key"), obj.Key);
        }
    /// <summary>
    /// 克隆MapKeyLocation
    /// </summary>
    public static object CloneMapKeyLocation(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between a blank object and null. A supplied target
            // is ignored in that case.
            if (source == null) return autoNew ? new MapKeyLocation() : null;
            MapKeyLocation sourceObj = (MapKeyLocation)source;
            MapKeyLocation targetObj = target != null ? (MapKeyLocation)target : new MapKeyLocation();
            
            targetObj.Key = sourceObj.Key;
            return targetObj;
        }
    /// <summary>
    /// 检测MapKeyLocation是否匹配
    /// </summary>
    public static bool ObjectEqualsMapKeyLocation(object obj1, object obj2)
        {
            MapKeyLocation source = (MapKeyLocation)obj1;
            MapKeyLocation target = (MapKeyLocation)obj2;
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            // Compares the strings by content, so two null keys are equal, and a null key differs
            // from any non-null one.
            if (source.Key != target.Key) return false;
            return true;
        }
    /// <summary>
    /// 交换MapKeyLocation
    /// </summary>
    public static void ExchangeMapKeyLocation(object obj, IExchange ex)
        {
            MapKeyLocation val = (MapKeyLocation)obj;
            if (val == null) return;
            // The cast requires Exchange to return a string or null.
            val.Key = (string)ex.Exchange("Key", val.Key);
        }
    }
}
