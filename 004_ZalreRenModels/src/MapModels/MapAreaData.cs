/*
 * Records a map area's type and whether it has been created. Static routines read, write, clone,
 * compare and exchange those two fields under the node names "Type" and "IsCreate". Read and Write
 * use the same names and order, so the values round-trip unchanged.
 */
using System;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图区域数据
    /// </summary>
    public class MapAreaData
    {
        #region  MapAreaData

        public static object ReadMapAreaData(Melvitor.IDataReader reader)
        {
            // A new instance is filled from the reader. Type goes through the enum reader with the
            // MapAreaType type passed in, so the result can be cast back to that enum.
            MapAreaData value = new MapAreaData();
            value.Type = (ZalreRen.Models.MapModels.MapAreaType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.MapModels.MapAreaType));
            value.IsCreate = Melvitor.ObjectType.ReadBoolean(reader.Node("IsCreate"));

            return value;
        }

        public static void WriteMapAreaData(Melvitor.IDataWriter writer, object value)
        {
            MapAreaData _value = (MapAreaData)value;

            if (_value == null)
            {
                return;
            }

            // The enum is boxed to System.Enum to suit the general enum writer.
            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), (Enum)_value.Type);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsCreate"), _value.IsCreate);

        }

        public static object CloneMapAreaData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapAreaData();
                }
                else
                {
                    return null;
                }
            }

            MapAreaData _source = (MapAreaData)source;
            // When a target is supplied, it is overwritten in place and returned, so the caller's
            // reference and the result are the same object.
            MapAreaData _target = target != null ? (MapAreaData)target : new MapAreaData();

            _target.Type = _source.Type;
            _target.IsCreate = _source.IsCreate;
            return _target;
        }

        public static bool ObjectEqualsMapAreaData(object obj1, object obj2)
        {
            MapAreaData o1 = (MapAreaData)obj1;
            MapAreaData o2 = (MapAreaData)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            // Equality needs both fields to match; a difference in Type alone, or in IsCreate
            // alone, returns false.
            if (o1.Type != o2.Type)
            {
                return false;
            }

            if (o1.IsCreate != o2.IsCreate)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapAreaData(object obj, Melvitor.IExchange ex)
        {
            MapAreaData value = (MapAreaData)obj;

            if (value == null)
            {
                return;
            }

            // Each field is passed to the exchange by name and replaced with the value it returns,
            // cast back to the field's type.
            value.Type = (ZalreRen.Models.MapModels.MapAreaType)ex.Exchange("Type", value.Type);
            value.IsCreate = (System.Boolean)ex.Exchange("IsCreate", value.IsCreate);
        }

        #endregion

        /// <summary>
        /// 地图区域类型
        /// </summary>
        public MapAreaType Type;
        /// <summary>
        /// 是否创建
        /// </summary>
        public Boolean IsCreate = false;
    };
}
