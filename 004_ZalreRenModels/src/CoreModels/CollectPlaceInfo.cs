/*
 * Describes a target location with four string fields: a map key, a position, a title and an icon.
 * Static routines read, write, clone, compare and exchange them under node names matching the
 * fields. GetTargetMapObject turns the map key into a MapConfigInfo through DataStorage each time
 * it is called.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class CollectPlaceInfo
    {
        /// <summary>
        /// A key for lookup in DataStorage, not a loaded map object.
        /// </summary>
        public string TargetMap;
        /// <summary>
        /// 获取TargetMap值对应对象
        /// </summary>
        public ZalreRen.Models.MapModels.MapConfigInfo GetTargetMapObject()
        {
            // Returns null when the lookup result is null or is not a MapConfigInfo, because of
            // the as-cast.
            return DataStorage.GetObject(TargetMap, typeof(ZalreRen.Models.MapModels.MapConfigInfo)) as ZalreRen.Models.MapModels.MapConfigInfo;
        }

        /// <summary>
        /// Stored and serialized as an unparsed string; nothing here splits it into coordinates.
        /// </summary>
        public string TargetPos;

        public string Title;

        public string Icon;

        /// <summary>
        /// Creates a new instance and reads the four strings from nodes named after the fields.
        /// </summary>
        public static object ReadCollectPlaceInfo(IDataReader reader)
        {
            CollectPlaceInfo value = new CollectPlaceInfo();
            value.TargetMap = Melvitor.ObjectType.ReadString(reader.Node("TargetMap"));
            value.TargetPos = Melvitor.ObjectType.ReadString(reader.Node("TargetPos"));
            value.Title = Melvitor.ObjectType.ReadString(reader.Node("Title"));
            value.Icon = Melvitor.ObjectType.ReadString(reader.Node("Icon"));
            return value;
        }

        /// <summary>
        /// A null value returns before any node is written.
        /// </summary>
        public static void WriteCollectPlaceInfo(IDataWriter writer, object value)
        {
            CollectPlaceInfo source = (CollectPlaceInfo)value;
            if (source == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("TargetMap"), source.TargetMap);
            Melvitor.ObjectType.WriteString(writer.Node("TargetPos"), source.TargetPos);
            Melvitor.ObjectType.WriteString(writer.Node("Title"), source.Title);
            Melvitor.ObjectType.WriteString(writer.Node("Icon"), source.Icon);
        }

        /// <summary>
        /// All fields are strings, so assigning the references is enough for an independent copy.
        /// </summary>
        public static object CloneCollectPlaceInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CollectPlaceInfo() : null;
            }
            CollectPlaceInfo srcObj = (CollectPlaceInfo)source;
            CollectPlaceInfo desObj = target != null ? (CollectPlaceInfo)target : new CollectPlaceInfo();
            desObj.TargetMap = srcObj.TargetMap;
            desObj.TargetPos = srcObj.TargetPos;
            desObj.Title = srcObj.Title;
            desObj.Icon = srcObj.Icon;
            return desObj;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise each string is compared by content in
        /// declaration order.
        /// </summary>
        public static bool ObjectEqualsCollectPlaceInfo(object obj1, object obj2)
        {
            CollectPlaceInfo aVal = (CollectPlaceInfo)obj1;
            CollectPlaceInfo bVal = (CollectPlaceInfo)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (aVal.TargetMap != bVal.TargetMap) return false;
            if (aVal.TargetPos != bVal.TargetPos) return false;
            if (aVal.Title != bVal.Title) return false;
            if (aVal.Icon != bVal.Icon) return false;
            return true;
        }

        /// <summary>
        /// Each string goes through the exchanger by name and is cast back to string.
        /// </summary>
        public static void ExchangeCollectPlaceInfo(object obj, IExchange ex)
        {
            CollectPlaceInfo val = (CollectPlaceInfo)obj;
            if (val == null)
            {
                return;
            }
            val.TargetMap = (string)ex.Exchange("TargetMap", val.TargetMap);
            val.TargetPos = (string)ex.Exchange("TargetPos", val.TargetPos);
            val.Title = (string)ex.Exchange("Title", val.Title);
            val.Icon = (string)ex.Exchange("Icon", val.Icon);
        }
    }
}
