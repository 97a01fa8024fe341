/*
 * Four map records are defined here: two that hold only a City key, one collect request with two
 * enums and an index, and one collect result. Each record has static read, write, clone, equality
 * and exchange functions with the signatures a Melvitor type registration takes. Every function
 * handles the fields by the same node names, so a written record reads back under those names.
 * CollectMapMaterialResult does not handle its nested members itself. It passes them to type infos
 * held in static fields of MapModelFormatter and CoreModelFormatter.
 */
using Melvitor;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// City is a key string; GetCityObject looks it up in DataStorage as a CityInfo, and the as
    /// cast gives null instead of throwing when the object stored under that key has another type.
    /// </summary>
    public class CityAreaData
    {
        public string City;

        public CityInfo GetCityObject() { return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; }

        /// <summary>
        /// A new instance is built on every call, and City is taken from the child node named
        /// "City", the same name WriteCityAreaData writes, which is what lets a written value be
        /// read back.
        /// </summary>
        public static object ReadCityAreaData(IDataReader reader)
        {
            var area = new CityAreaData();
            area.City = ObjectType.ReadString(reader.Node("City"));
            return area;
        }

        public static void WriteCityAreaData(IDataWriter writer, object value)
        {
            var area = (CityAreaData)value;
            // A null value returns before any node is created, so a null record leaves no City
            // node, unlike a record whose City is null.
            if (area == null) return;
            ObjectType.WriteString(writer.Node("City"), area.City);
        }

        /// <summary>
        /// Every Clone function in this file follows this rule: a null source gives a fresh default
        /// instance when autoNew is true and null otherwise; a non-null target is filled in place
        /// and returned, else a new instance is made. Example: CloneCityAreaData(a, null, false)
        /// returns a new object holding a.City, while CloneCityAreaData(null, b, false) returns
        /// null and leaves b untouched.
        /// </summary>
        public static object CloneCityAreaData(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new CityAreaData() : null;
            var from = (CityAreaData)source;
            var to = (CityAreaData)target ?? new CityAreaData();
            to.City = from.City;
            return to;
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal; otherwise City is compared with
        /// C#'s string ==, which compares contents, so two separate strings with the same text
        /// match.
        /// </summary>
        public static bool ObjectEqualsCityAreaData(object obj1, object obj2)
        {
            var left = (CityAreaData)obj1;
            var right = (CityAreaData)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.City == right.City;
        }

        /// <summary>
        /// Each field's current value goes to ex under its node name, and whatever comes back is
        /// stored. The exchanger can therefore read, replace or keep the value. The string cast
        /// throws if it returns a non-null object of another type.
        /// </summary>
        public static void ExchangeCityAreaData(object obj, IExchange ex)
        {
            var area = (CityAreaData)obj;
            if (area == null) return;
            area.City = (string)ex.Exchange("City", area.City);
        }
    }

    /// <summary>
    /// CityAreaInfo has the same City field and the same five functions as CityAreaData, with the
    /// same behaviour. The casts in each function throw InvalidCastException if given an instance
    /// of the other class.
    /// </summary>
    public class CityAreaInfo
    {
        public string City;

        public CityInfo GetCityObject() { return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; }

        public static object ReadCityAreaInfo(IDataReader reader)
        {
            var area = new CityAreaInfo();
            area.City = ObjectType.ReadString(reader.Node("City"));
            return area;
        }

        public static void WriteCityAreaInfo(IDataWriter writer, object value)
        {
            var area = (CityAreaInfo)value;
            if (area == null) return;
            ObjectType.WriteString(writer.Node("City"), area.City);
        }

        public static object CloneCityAreaInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new CityAreaInfo() : null;
            var from = (CityAreaInfo)source;
            var to = (CityAreaInfo)target ?? new CityAreaInfo();
            to.City = from.City;
            return to;
        }

        public static bool ObjectEqualsCityAreaInfo(object obj1, object obj2)
        {
            var left = (CityAreaInfo)obj1;
            var right = (CityAreaInfo)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.City == right.City;
        }

        public static void ExchangeCityAreaInfo(object obj, IExchange ex)
        {
            var area = (CityAreaInfo)obj;
            if (area == null) return;
            area.City = (string)ex.Exchange("City", area.City);
        }
    }

    /// <summary>
    /// All three fields are value types, so Clone copies them outright. A new instance holds
    /// LocationIndex 0 and each enum's zero value.
    /// </summary>
    public class CollectMapMaterial
    {
        public MapLocationType LocationType;
        public int LocationIndex;
        public CollectActionType CollectAction;

        public static object ReadCollectMapMaterial(IDataReader reader)
        {
            var material = new CollectMapMaterial();
            // The Type argument tells ReadEnum which enum to produce, and the cast turns its
            // result back into the field's type.
            material.LocationType = (MapLocationType)ObjectType.ReadEnum(reader.Node("LocationType"), typeof(MapLocationType));
            material.LocationIndex = ObjectType.ReadInt32(reader.Node("LocationIndex"));
            material.CollectAction = (CollectActionType)ObjectType.ReadEnum(reader.Node("CollectAction"), typeof(CollectActionType));
            return material;
        }

        public static void WriteCollectMapMaterial(IDataWriter writer, object value)
        {
            var material = (CollectMapMaterial)value;
            if (material == null) return;
            ObjectType.WriteEnum(writer.Node("LocationType"), material.LocationType);
            ObjectType.WriteInt32(writer.Node("LocationIndex"), material.LocationIndex);
            ObjectType.WriteEnum(writer.Node("CollectAction"), material.CollectAction);
        }

        public static object CloneCollectMapMaterial(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new CollectMapMaterial() : null;
            var from = (CollectMapMaterial)source;
            var to = (CollectMapMaterial)target ?? new CollectMapMaterial();
            to.LocationType = from.LocationType;
            to.LocationIndex = from.LocationIndex;
            to.CollectAction = from.CollectAction;
            return to;
        }

        public static bool ObjectEqualsCollectMapMaterial(object obj1, object obj2)
        {
            var left = (CollectMapMaterial)obj1;
            var right = (CollectMapMaterial)obj2;
            if (left == null || right == null) return left == null && right == null;
            return left.LocationType == right.LocationType && left.LocationIndex == right.LocationIndex
                && left.CollectAction == right.CollectAction;
        }

        public static void ExchangeCollectMapMaterial(object obj, IExchange ex)
        {
            var material = (CollectMapMaterial)obj;
            if (material == null) return;
            material.LocationType = (MapLocationType)ex.Exchange("LocationType", material.LocationType);
            // Unboxing with (int) needs ex to return a boxed int exactly; a boxed long would throw
            // InvalidCastException. The enum casts around it likewise need a boxed value of that
            // enum or of its underlying type.
            material.LocationIndex = (int)ex.Exchange("LocationIndex", material.LocationIndex);
            material.CollectAction = (CollectActionType)ex.Exchange("CollectAction", material.CollectAction);
        }
    }

    /// <summary>
    /// Three of the four members are reference objects handled whole through their registered type
    /// infos; only DemonizationNum is handled directly as an int.
    /// </summary>
    public class CollectMapMaterialResult
    {
        public MapBlockInfo MapBlock;
        public RewardInfo Reward;
        public CollectActionValue CollectValue;
        public int DemonizationNum;

        public static object ReadCollectMapMaterialResult(IDataReader reader)
        {
            var result = new CollectMapMaterialResult();
            // Each nested member is read by its own class's type info, whose result is cast back
            // to the member's type.
            result.MapBlock = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("MapBlock"));
            result.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Read(reader.Node("Reward"));
            result.CollectValue = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Read(reader.Node("CollectValue"));
            result.DemonizationNum = ObjectType.ReadInt32(reader.Node("DemonizationNum"));
            return result;
        }

        public static void WriteCollectMapMaterialResult(IDataWriter writer, object value)
        {
            var result = (CollectMapMaterialResult)value;
            // A null value writes none of the four nodes.
            if (result == null) return;
            MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("MapBlock"), result.MapBlock);
            CoreModelFormatter.RewardInfoTypeInfo.Write(writer.Node("Reward"), result.Reward);
            CoreModelFormatter.CollectActionValueTypeInfo.Write(writer.Node("CollectValue"), result.CollectValue);
            ObjectType.WriteInt32(writer.Node("DemonizationNum"), result.DemonizationNum);
        }

        public static object CloneCollectMapMaterialResult(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new CollectMapMaterialResult() : null;
            var from = (CollectMapMaterialResult)source;
            var to = (CollectMapMaterialResult)target ?? new CollectMapMaterialResult();
            // A null target is passed for each nested member, so no object already held in to's
            // members is reused. autoNew is passed down, so the nested type's own clone decides
            // what a null MapBlock, Reward or CollectValue becomes.
            to.MapBlock = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(from.MapBlock, null, autoNew);
            to.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Clone(from.Reward, null, autoNew);
            to.CollectValue = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Clone(from.CollectValue, null, autoNew);
            to.DemonizationNum = from.DemonizationNum;
            return to;
        }

        public static bool ObjectEqualsCollectMapMaterialResult(object obj1, object obj2)
        {
            var left = (CollectMapMaterialResult)obj1;
            var right = (CollectMapMaterialResult)obj2;
            if (left == null || right == null) return left == null && right == null;
            // The comparison stops at the first mismatch, in the order MapBlock, Reward,
            // CollectValue, DemonizationNum. Nested members are compared by their type infos'
            // equality, not by reference.
            return MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(left.MapBlock, right.MapBlock)
                && CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(left.Reward, right.Reward)
                && CoreModelFormatter.CollectActionValueTypeInfo.ObjectEquals(left.CollectValue, right.CollectValue)
                && left.DemonizationNum == right.DemonizationNum;
        }

        public static void ExchangeCollectMapMaterialResult(object obj, IExchange ex)
        {
            var result = (CollectMapMaterialResult)obj;
            if (result == null) return;
            // Nested members are exchanged as whole objects: the returned object replaces the
            // reference, and their inner fields are not exchanged one by one here.
            result.MapBlock = (MapBlockInfo)ex.Exchange("MapBlock", result.MapBlock);
            result.Reward = (RewardInfo)ex.Exchange("Reward", result.Reward);
            result.CollectValue = (CollectActionValue)ex.Exchange("CollectValue", result.CollectValue);
            result.DemonizationNum = (int)ex.Exchange("DemonizationNum", result.DemonizationNum);
        }
    }
}
