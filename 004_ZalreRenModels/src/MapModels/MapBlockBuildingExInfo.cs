/*
 * Extends the map block extension base with a single building key, stored under the node name
 * "Building" and resolvable to a BuildingInfo through Melvitor.DataStorage. Its static routines
 * follow the same read, write, clone, compare and exchange pattern as the other block extension
 * types. That lets a MapBlockInfo carry it in its ExInfo field.
 */
using System;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块建筑扩展信息
    /// </summary>
    public class MapBlockBuildingExInfo : MapBlockExInfo
    {
        #region  MapBlockBuildingExInfo

        public static object ReadMapBlockBuildingExInfo(Melvitor.IDataReader reader)
        {
            MapBlockBuildingExInfo value = new MapBlockBuildingExInfo();
            // Only the key string is stored; the building object itself is not loaded here.
            value.Building = Melvitor.ObjectType.ReadString(reader.Node("Building"));

            return value;
        }

        public static void WriteMapBlockBuildingExInfo(Melvitor.IDataWriter writer, object value)
        {
            MapBlockBuildingExInfo _value = (MapBlockBuildingExInfo)value;

            if (_value == null)
            {
                return;
            }

            // A null object writes nothing, so no "Building" node is produced for it.
            Melvitor.ObjectType.WriteString(writer.Node("Building"), _value.Building);

        }

        public static object CloneMapBlockBuildingExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapBlockBuildingExInfo();
                }
                else
                {
                    return null;
                }
            }

            MapBlockBuildingExInfo _source = (MapBlockBuildingExInfo)source;
            MapBlockBuildingExInfo _target = target != null ? (MapBlockBuildingExInfo)target : new MapBlockBuildingExInfo();

            // Cloning copies only the key, so both objects then resolve to whatever the data
            // storage returns for that key.
            _target.Building = _source.Building;
            return _target;
        }

        public static bool ObjectEqualsMapBlockBuildingExInfo(object obj1, object obj2)
        {
            MapBlockBuildingExInfo o1 = (MapBlockBuildingExInfo)obj1;
            MapBlockBuildingExInfo o2 = (MapBlockBuildingExInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            // Two extensions are equal when their keys have the same contents; the resolved
            // buildings are never compared.
            if (o1.Building != o2.Building)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapBlockBuildingExInfo(object obj, Melvitor.IExchange ex)
        {
            MapBlockBuildingExInfo value = (MapBlockBuildingExInfo)obj;

            if (value == null)
            {
                return;
            }

            value.Building = (System.String)ex.Exchange("Building", value.Building);
        }

        #endregion

        /// <summary>
        /// 建筑物
        /// </summary>
        public String Building;
        /// <summary>
        /// 建筑物数据源方法
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.CoreModels.BuildingInfo GetBuildingObject()
        {
            // If the key names an object of another type, the as cast returns null rather than
            // throwing.
            return Melvitor.DataStorage.GetObject(this.Building, typeof(ZalreRen.Models.CoreModels.BuildingInfo)) as ZalreRen.Models.CoreModels.BuildingInfo;
        }
    };
}
