/*
 * Extends the map block extension base with a material count and an area key, stored under the
 * node names "Count" and "Area". A method resolves the key to a MaterialAreaInfo through
 * Melvitor.DataStorage. MapBlockInfo.GetDemInfo matches this same Area key against
 * DevItemInfo.BeforeMaterial when a block's location type is Material.
 */
using System;
using System.Linq;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块材料扩展信息
    /// </summary>
    public class MapBlockMaterialExInfo : MapBlockExInfo
    {
        #region  MapBlockMaterialExInfo

        public static object ReadMapBlockMaterialExInfo(Melvitor.IDataReader reader)
        {
            MapBlockMaterialExInfo value = new MapBlockMaterialExInfo();
            // Count is read as a 32-bit integer and taken as stored, with no range check here.
            value.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            value.Area = Melvitor.ObjectType.ReadString(reader.Node("Area"));

            return value;
        }

        public static void WriteMapBlockMaterialExInfo(Melvitor.IDataWriter writer, object value)
        {
            MapBlockMaterialExInfo _value = (MapBlockMaterialExInfo)value;

            if (_value == null)
            {
                return;
            }

            // Count is written before Area, the same order used when reading.
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), _value.Count);
            Melvitor.ObjectType.WriteString(writer.Node("Area"), _value.Area);

        }

        public static object CloneMapBlockMaterialExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapBlockMaterialExInfo();
                }
                else
                {
                    return null;
                }
            }

            MapBlockMaterialExInfo _source = (MapBlockMaterialExInfo)source;
            MapBlockMaterialExInfo _target = target != null ? (MapBlockMaterialExInfo)target : new MapBlockMaterialExInfo();

            // Both fields are plain values or immutable strings, so the clone needs no nested
            // formatter calls.
            _target.Count = _source.Count;
            _target.Area = _source.Area;
            return _target;
        }

        public static bool ObjectEqualsMapBlockMaterialExInfo(object obj1, object obj2)
        {
            MapBlockMaterialExInfo o1 = (MapBlockMaterialExInfo)obj1;
            MapBlockMaterialExInfo o2 = (MapBlockMaterialExInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            if (o1.Count != o2.Count)
            {
                return false;
            }

            // Extensions with the same Count but different Area keys, such as a count of 5 in two
            // different areas, are unequal.
            if (o1.Area != o2.Area)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapBlockMaterialExInfo(object obj, Melvitor.IExchange ex)
        {
            MapBlockMaterialExInfo value = (MapBlockMaterialExInfo)obj;

            if (value == null)
            {
                return;
            }

            value.Count = (System.Int32)ex.Exchange("Count", value.Count);
            value.Area = (System.String)ex.Exchange("Area", value.Area);
        }

        #endregion

        /// <summary>
        /// 开采材料数量
        /// </summary>
        public Int32 Count;
        /// <summary>
        /// 喵点
        /// </summary>
        public String Area;
        /// <summary>
        /// 喵点数据源方法
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.CoreModels.MaterialAreaInfo GetAreaObject()
        {
            // The key is resolved on each call, and a stored object of another type yields null
            // from the as cast.
            return Melvitor.DataStorage.GetObject(this.Area, typeof(ZalreRen.Models.CoreModels.MaterialAreaInfo)) as ZalreRen.Models.CoreModels.MaterialAreaInfo;
        }
    };
}
