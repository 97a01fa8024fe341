/*
 * Pairs a Map identifier with a Key string and resolves the map to a MapConfigInfo through
 * DataStorage. The static Read, Write, Clone, ObjectEquals and Exchange routines handle the two
 * fields in the same order, Map then Key.
 */
namespace ZalreRen.Models.MapModels
{
    using Melvitor;

    public class MapKeyPosInfo
    {
        /// <summary>
        /// 地图
        /// </summary>
        public string Map;
        /// <summary>
        /// 标识
        /// </summary>
        public string Key;
    /// <summary>
    /// 获取 Map 对象
    /// </summary>
    public MapConfigInfo GetMapObject()
        {
            // The as cast returns null instead of throwing when the stored object is not a
            // MapConfigInfo.
            return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo;
        }
    /// <summary>
    /// MapKeyPosInfo读取
    /// </summary>
    public static object ReadMapKeyPosInfo(IDataReader reader)
        {
            MapKeyPosInfo obj = new MapKeyPosInfo();
            obj.Map = ObjectType.ReadString(reader.Node("Map"));
            obj.Key = ObjectType.ReadString(reader.Node("Key"));
            return obj;
        }
    /// <summary>
    /// MapKeyPosInfo写入
    /// </summary>
    public static void WriteMapKeyPosInfo(IDataWriter writer, object value)
        {
            MapKeyPosInfo obj = (MapKeyPosInfo)value;
            // A null value writes nothing: neither a Map node nor a Key node appears.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Map"), obj.Map);
            ObjectType.WriteString(writer.Node("Key"), obj.Key);
        }
    /// <summary>
    /// 克隆MapKeyPosInfo
    /// </summary>
    public static object CloneMapKeyPosInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MapKeyPosInfo() : null;
            MapKeyPosInfo sourceObj = (MapKeyPosInfo)source;
            // Copies into the given target, or into a new object when none is given. Both fields
            // are strings, so copying the references is a full copy.
            MapKeyPosInfo targetObj = target != null ? (MapKeyPosInfo)target : new MapKeyPosInfo();
            
            targetObj.Map = sourceObj.Map;
            targetObj.Key = sourceObj.Key;
            return targetObj;
        }
    /// <summary>
    /// 检测MapKeyPosInfo是否匹配
    /// </summary>
    public static bool ObjectEqualsMapKeyPosInfo(object obj1, object obj2)
        {
            MapKeyPosInfo source = (MapKeyPosInfo)obj1;
            MapKeyPosInfo target = (MapKeyPosInfo)obj2;
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            // Both fields must match by content. For example, the same Key on two different maps
            // is unequal.
            if (source.Map != target.Map) return false;
            if (source.Key != target.Key) return false;
            return true;
        }
    /// <summary>
    /// 交换MapKeyPosInfo
    /// </summary>
    public static void ExchangeMapKeyPosInfo(object obj, IExchange ex)
        {
            MapKeyPosInfo val = (MapKeyPosInfo)obj;
            if (val == null) return;
            // Both casts require Exchange to hand back a string or null for each field.
            val.Map = (string)ex.Exchange("Map", val.Map);
            val.Key = (string)ex.Exchange("Key", val.Key);
        }
    }
}
