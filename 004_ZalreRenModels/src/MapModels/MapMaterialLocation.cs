/*
 * Holds a list of material-area identifier strings and an int PointCount. GetMaterialGroupList
 * resolves each identifier through DataStorage into a CoreModels.MaterialAreaInfo. The static
 * Read, Write, Clone, ObjectEquals and Exchange routines handle the list first and then
 * PointCount.
 */
namespace ZalreRen.Models.MapModels
{
    using System.Collections.Generic;
    using Melvitor;

    public class MapMaterialLocation
    {
        /// <summary>
        /// 采集点
        /// </summary>
        public List<string> MaterialArea = new List<string>();
        /// <summary>
        /// 点数
        /// </summary>
        public int PointCount;
    /// <summary>
    /// 获取 MaterialGroupList 对象
    /// </summary>
    public List<CoreModels.MaterialAreaInfo> GetMaterialGroupList()
        {
            // The result has one entry per identifier, at the same index. An entry whose stored
            // object is not a MaterialAreaInfo becomes null through the as cast rather than being
            // skipped, so 3 identifiers always give 3 entries.
            List<CoreModels.MaterialAreaInfo> result = new List<CoreModels.MaterialAreaInfo>();
            for (int i = 0; i < MaterialArea.Count; i++)
                result.Add(DataStorage.GetObject(MaterialArea[i], typeof(CoreModels.MaterialAreaInfo)) as CoreModels.MaterialAreaInfo);
            return result;
        }
    /// <summary>
    /// MapMaterialLocation读取
    /// </summary>
    public static object ReadMapMaterialLocation(IDataReader reader)
        {
            MapMaterialLocation obj = new MapMaterialLocation();
            // One string is appended per child node. With no children, the initializer's empty
            // list remains.
            foreach (var child in reader.Nodes("MaterialArea"))
            {
                obj.MaterialArea.Add(ObjectType.ReadString(child));
            }
            obj.PointCount = ObjectType.ReadInt32(reader.Node("PointCount"));
            return obj;
        }
    /// <summary>
    /// MapMaterialLocation写入
    /// </summary>
    public static void WriteMapMaterialLocation(IDataWriter writer, object value)
        {
            MapMaterialLocation obj = (MapMaterialLocation)value;
            if (obj == null) return;
            // A null list is written as a zero-length array, so a null list and an empty one are
            // stored alike.
            if (obj.MaterialArea != null)
            {
                var arr = writer.Nodes("MaterialArea", obj.MaterialArea.Count);
                foreach (var item in obj.MaterialArea)
                {
                    ObjectType.WriteString(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("MaterialArea", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("PointCount"), obj.PointCount);
        }
    /// <summary>
    /// 克隆MapMaterialLocation
    /// </summary>
    public static object CloneMapMaterialLocation(object source, object target, bool autoNew)
        {
            // With no source, autoNew picks between a fresh object and null. The target argument
            // is ignored in that case.
            if (source == null) return autoNew ? new MapMaterialLocation() : null;
            MapMaterialLocation sourceObj = (MapMaterialLocation)source;
            MapMaterialLocation targetObj = target != null ? (MapMaterialLocation)target : new MapMaterialLocation();
            // The target list is cleared before copying so that none of its earlier entries
            // survive. The strings are copied by reference, which is enough because they are
            // immutable.
            targetObj.MaterialArea.Clear();
            foreach (var srcItem in sourceObj.MaterialArea)
            {
                targetObj.MaterialArea.Add(srcItem);
            }
            targetObj.PointCount = sourceObj.PointCount;
            return targetObj;
        }
    /// <summary>
    /// 检测MapMaterialLocation是否匹配
    /// </summary>
    public static bool ObjectEqualsMapMaterialLocation(object obj1, object obj2)
        {
            MapMaterialLocation source = (MapMaterialLocation)obj1;
            MapMaterialLocation target = (MapMaterialLocation)obj2;
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            // The lists must have equal counts and equal strings at every index. The same
            // identifiers in another order compare unequal.
            if (source.MaterialArea.Count != target.MaterialArea.Count) return false;
            for (int i = 0; i < source.MaterialArea.Count; i++)
            {
                if (source.MaterialArea[i] != target.MaterialArea[i]) return false;
            }
            if (source.PointCount != target.PointCount) return false;
            return true;
        }
    /// <summary>
    /// 交换MapMaterialLocation
    /// </summary>
    public static void ExchangeMapMaterialLocation(object obj, IExchange ex)
        {
            MapMaterialLocation val = (MapMaterialLocation)obj;
            if (val == null) return;
            // The list is replaced by the reference Exchange returns, which must be a List<string>
            // or null, or the cast throws.
            val.MaterialArea = (List<string>)ex.Exchange("MaterialArea", val.MaterialArea);
            val.PointCount = (int)ex.Exchange("PointCount", val.PointCount);
        }
    }
}
