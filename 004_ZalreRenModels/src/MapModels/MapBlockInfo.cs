/*
 * Describes one map block by a location type, an index and an optional extension object. It can
 * also find the item record that matches the block's material or monster source. The location type
 * and index are plain values. The extension is stored, cloned and compared through
 * Melvitor.ObjectType's general object routines, because its concrete class is a MapBlockExInfo
 * subclass that varies from block to block. GetDemInfo uses the location type to decide which
 * subclass ExInfo holds and which DevItemInfo field to match against it.
 */
using System;
using System.Linq;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块信息
    /// </summary>
    public class MapBlockInfo
    {
        #region  MapBlockInfo

        public static object ReadMapBlockInfo(Melvitor.IDataReader reader)
        {
            MapBlockInfo value = new MapBlockInfo();
            value.LocationType = (ZalreRen.Models.MapModels.MapLocationType)Melvitor.ObjectType.ReadEnum(reader.Node("LocationType"), typeof(ZalreRen.Models.MapModels.MapLocationType));
            value.LocationIndex = Melvitor.ObjectType.ReadInt32(reader.Node("LocationIndex"));
            // ExInfo is read as a general object with no expected type given, so the stored data
            // decides which extension subclass comes back.
            value.ExInfo = (ZalreRen.Models.MapModels.MapBlockExInfo)Melvitor.ObjectType.ReadObject(reader.Node("ExInfo"), null);

            return value;
        }

        public static void WriteMapBlockInfo(Melvitor.IDataWriter writer, object value)
        {
            MapBlockInfo _value = (MapBlockInfo)value;

            if (_value == null)
            {
                return;
            }

            Melvitor.ObjectType.WriteEnum(writer.Node("LocationType"), (Enum)_value.LocationType);
            Melvitor.ObjectType.WriteInt32(writer.Node("LocationIndex"), _value.LocationIndex);
            Melvitor.ObjectType.WriteObject(writer.Node("ExInfo"), _value.ExInfo, false);

        }

        public static object CloneMapBlockInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapBlockInfo();
                }
                else
                {
                    return null;
                }
            }

            MapBlockInfo _source = (MapBlockInfo)source;
            MapBlockInfo _target = target != null ? (MapBlockInfo)target : new MapBlockInfo();

            _target.LocationType = _source.LocationType;
            _target.LocationIndex = _source.LocationIndex;
            // The extension is cloned with a null target, so the target's previous extension is
            // not reused as the clone destination.
            _target.ExInfo = Melvitor.ObjectType.Clone<ZalreRen.Models.MapModels.MapBlockExInfo>(_source.ExInfo, null, autoNew);
            return _target;
        }

        public static bool ObjectEqualsMapBlockInfo(object obj1, object obj2)
        {
            MapBlockInfo o1 = (MapBlockInfo)obj1;
            MapBlockInfo o2 = (MapBlockInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            if (o1.LocationType != o2.LocationType)
            {
                return false;
            }

            if (o1.LocationIndex != o2.LocationIndex)
            {
                return false;
            }

            // Extensions are compared through the general object equality because the two sides
            // may hold different subclasses.
            if (!Melvitor.ObjectType.ObjectEquals(o1.ExInfo, o2.ExInfo))
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapBlockInfo(object obj, Melvitor.IExchange ex)
        {
            MapBlockInfo value = (MapBlockInfo)obj;

            if (value == null)
            {
                return;
            }

            value.LocationType = (ZalreRen.Models.MapModels.MapLocationType)ex.Exchange("LocationType", value.LocationType);
            value.LocationIndex = (System.Int32)ex.Exchange("LocationIndex", value.LocationIndex);
            value.ExInfo = (ZalreRen.Models.MapModels.MapBlockExInfo)ex.Exchange("ExInfo", value.ExInfo);
        }

        #endregion

        /// <summary>
        /// 地图定位类型
        /// </summary>
        public MapLocationType LocationType;
        /// <summary>
        /// 定位参数索引
        /// </summary>
        public Int32 LocationIndex;
        /// <summary>
        /// 地图地块扩展信息
        /// </summary>
        public MapBlockExInfo ExInfo;
        /// <summary>
        /// 获取相应的物品
        /// </summary>
        /// <returns></returns>
        public DevItemInfo GetDemInfo()
        {
            // Only Material and Monster locations lead to a lookup; every other location type
            // falls through to return null.
            switch (LocationType)
            {
                case MapLocationType.Material:
                    {
                        var exInfo = ExInfo as MapBlockMaterialExInfo;
                        // Scans every DevItemInfo in storage and returns the first whose
                        // BeforeMaterial equals this block's Area key. The ?. combined with ==
                        // true treats a record with no BeforeMaterial as a non-match, and finding
                        // no match returns null.
                        return Melvitor.DataStorage.GetObjects<DevItemInfo>()
                            .Where(o => o.BeforeMaterial?.Equals(exInfo.Area) == true)
                            .FirstOrDefault();
                    }
                case MapLocationType.Monster:
                    {
                        var exInfo = ExInfo as MapBlockMonsterExInfo;
                        // The same lookup for monsters, matching BeforeMonster against the Fight
                        // key of the monster extension.
                        return Melvitor.DataStorage.GetObjects<DevItemInfo>()
                            .Where(o => o.BeforeMonster?.Equals(exInfo.Fight) == true)
                            .FirstOrDefault();
                    }
            }
            return null;
        }
    }
}
