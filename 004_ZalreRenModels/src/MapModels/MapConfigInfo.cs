/*
 * Holds the configuration of one map: name, ID, scene name, size, eight lists of placed content,
 * one random-NPC entry, a collection-area string and a fog-opening condition key. Static routines
 * read it from a node-based data stream and write it back, deep-copy it, compare it and pass its
 * fields through an exchange. Every nested element goes through the matching type info on
 * MapModelFormatter. All five routines handle the fields in the same order. GetFogOpenFuncObject
 * resolves FogOpenFunc to a FuncOpenInfo through DataStorage.
 */
namespace ZalreRen.Models.MapModels
{
    #region types
    using Melvitor;
    using System;
    using System.Collections.Generic;

    using ZalreRen.Models.CoreModels;

    #endregion

    /// <summary>
    /// The eight list fields start as empty lists, while MapRandomNpcLocation has no initializer
    /// and starts null.
    /// </summary>
    public class MapConfigInfo 
    {
        /// <summary>
        /// 注释
        /// </summary>
        public string Name;

        /// <summary>
        /// Read, written, cloned, compared and exchanged as a plain int under the node name MapID.
        /// </summary>
        public int MapID;

        /// <summary>
        /// Handled as a plain string under the node name SceneName, compared by value in
        /// ObjectEqualsMapConfigInfo.
        /// </summary>
        public string SceneName;

        /// <summary>
        /// 地图宽
        /// </summary>
        public int Width;

        /// <summary>
        /// 地图高
        /// </summary>
        public int Height;

        /// <summary>
        /// 生成的素材
        /// </summary>
        public List<MapMaterialLocation> MaterialLocations = new List<MapMaterialLocation>();

        /// <summary>
        /// 普通事件
        /// </summary>
        public List<MapNormalLocation> MapNormalLocation = new List<MapNormalLocation>();

        /// <summary>
        /// NPC随机事件
        /// </summary>
        public List<MapNpcLocation> MapNpcLocation = new List<MapNpcLocation>();

        /// <summary>
        /// 小怪随机事件
        /// </summary>
        public MapRandomNpcLocation MapRandomNpcLocation;

        /// <summary>
        /// 怪物位置
        /// </summary>
        public List<MapMonsterInfo> MapMonterLocation = new List<MapMonsterInfo>();

        /// <summary>
        /// 传送点
        /// </summary>
        public List<MapKeyLocation> MapKeyLocations = new List<MapKeyLocation>();

        /// <summary>
        /// 相邻传送点
        /// </summary>
        public List<MapNextMapPointLocation> MapNextMapPointLocations = new List<MapNextMapPointLocation>();

        /// <summary>
        /// 地图分区信息
        /// </summary>
        public List<MapAreaInfo> MapArea = new List<MapAreaInfo>();

        /// <summary>
        /// 城镇地图分区信息
        /// </summary>
        public List<CityAreaInfo> CityArea = new List<CityAreaInfo>();

        /// <summary>
        /// 采集物的生成区域
        /// </summary>
        public string CollectPlace;

        /// <summary>
        /// 云雾揭开条件
        /// </summary>
        public string FogOpenFunc;
        /// <summary>
        /// Uses FogOpenFunc as a DataStorage key; the as cast returns null when the stored object
        /// is not a FuncOpenInfo.
        /// </summary>
        public FuncOpenInfo GetFogOpenFuncObject() { return DataStorage.GetObject(FogOpenFunc, typeof(FuncOpenInfo)) as FuncOpenInfo; }

        #region sys

        /// <summary>
        /// Builds a new instance and fills each field from the node of the same name, so the string
        /// keys here and in Write must change together with the fields.
        /// </summary>
        public static object ReadMapConfigInfo(IDataReader reader)
        {
            var obj = new MapConfigInfo();

            obj.Name = ObjectType.ReadString(reader.Node("Name"));
            obj.MapID = ObjectType.ReadInt32(reader.Node("MapID"));
            obj.SceneName = ObjectType.ReadString(reader.Node("SceneName"));
            obj.Width = ObjectType.ReadInt32(reader.Node("Width"));
            obj.Height = ObjectType.ReadInt32(reader.Node("Height"));
            // List items are appended to the initializer's empty lists, so a list node with no
            // items leaves that list empty rather than null.
            foreach (var member in reader.Nodes("MaterialLocations"))
            {
                obj.MaterialLocations.Add((MapMaterialLocation)MapModelFormatter.MapMaterialLocationTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("MapNormalLocation"))
            {
                obj.MapNormalLocation.Add((MapNormalLocation)MapModelFormatter.MapNormalLocationTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("MapNpcLocation"))
            {
                obj.MapNpcLocation.Add((MapNpcLocation)MapModelFormatter.MapNpcLocationTypeInfo.Read(member));
            }
            // The random-NPC entry is a single nested object read from one node, not iterated like
            // the lists around it.
            obj.MapRandomNpcLocation = (MapRandomNpcLocation)MapModelFormatter.MapRandomNpcLocationTypeInfo.Read(reader.Node("MapRandomNpcLocation"));
            // Read and Write both use the key MapMonterLocation while the element type is
            // MapMonsterInfo, so the key must stay as spelled for existing data to load.
            foreach (var member in reader.Nodes("MapMonterLocation"))
            {
                obj.MapMonterLocation.Add((MapMonsterInfo)MapModelFormatter.MapMonsterInfoTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("MapKeyLocations"))
            {
                obj.MapKeyLocations.Add((MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("MapNextMapPointLocations"))
            {
                obj.MapNextMapPointLocations.Add((MapNextMapPointLocation)MapModelFormatter.MapNextMapPointLocationTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("MapArea"))
            {
                obj.MapArea.Add((MapAreaInfo)MapModelFormatter.MapAreaInfoTypeInfo.Read(member));
            }
            foreach (var member in reader.Nodes("CityArea"))
            {
                obj.CityArea.Add((CityAreaInfo)MapModelFormatter.CityAreaInfoTypeInfo.Read(member));
            }
            // The two trailing strings are read as plain values; FogOpenFunc is only resolved
            // later, through GetFogOpenFuncObject.
            obj.CollectPlace = ObjectType.ReadString(reader.Node("CollectPlace"));
            obj.FogOpenFunc = ObjectType.ReadString(reader.Node("FogOpenFunc"));

            return obj;
        }

        /// <summary>
        /// Writes nothing at all for a null value. Otherwise it writes the scalars, then each list
        /// as a counted array, in the same field order Read uses.
        /// </summary>
        public static void WriteMapConfigInfo(IDataWriter writer, object value)
        {
            var obj = (MapConfigInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Name"), obj.Name);
            ObjectType.WriteInt32(writer.Node("MapID"), obj.MapID);
            ObjectType.WriteString(writer.Node("SceneName"), obj.SceneName);
            ObjectType.WriteInt32(writer.Node("Width"), obj.Width);
            ObjectType.WriteInt32(writer.Node("Height"), obj.Height);
            // Each list follows the same pattern. A non-null list writes its count, one item per
            // element, then Finish. A null list writes a zero-count array, which Read turns into
            // an empty list. For example, 2 material locations give Nodes("MaterialLocations", 2),
            // two Item() calls, then Finish.
            if (obj.MaterialLocations != null)
            {
                var arrayWriter = writer.Nodes("MaterialLocations", obj.MaterialLocations.Count);

                foreach (var val in obj.MaterialLocations)
                {
                    MapModelFormatter.MapMaterialLocationTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MaterialLocations", 0).Finish();
            }
            if (obj.MapNormalLocation != null)
            {
                var arrayWriter = writer.Nodes("MapNormalLocation", obj.MapNormalLocation.Count);

                foreach (var val in obj.MapNormalLocation)
                {
                    MapModelFormatter.MapNormalLocationTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapNormalLocation", 0).Finish();
            }
            if (obj.MapNpcLocation != null)
            {
                var arrayWriter = writer.Nodes("MapNpcLocation", obj.MapNpcLocation.Count);

                foreach (var val in obj.MapNpcLocation)
                {
                    MapModelFormatter.MapNpcLocationTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapNpcLocation", 0).Finish();
            }
            // The random-NPC object goes to its type info as it is, with no null check here, so a
            // null value is handled by that type info.
            MapModelFormatter.MapRandomNpcLocationTypeInfo.Write(writer.Node("MapRandomNpcLocation"), obj.MapRandomNpcLocation);
            if (obj.MapMonterLocation != null)
            {
                var arrayWriter = writer.Nodes("MapMonterLocation", obj.MapMonterLocation.Count);

                foreach (var val in obj.MapMonterLocation)
                {
                    MapModelFormatter.MapMonsterInfoTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapMonterLocation", 0).Finish();
            }
            if (obj.MapKeyLocations != null)
            {
                var arrayWriter = writer.Nodes("MapKeyLocations", obj.MapKeyLocations.Count);

                foreach (var val in obj.MapKeyLocations)
                {
                    MapModelFormatter.MapKeyLocationTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapKeyLocations", 0).Finish();
            }
            if (obj.MapNextMapPointLocations != null)
            {
                var arrayWriter = writer.Nodes("MapNextMapPointLocations", obj.MapNextMapPointLocations.Count);

                foreach (var val in obj.MapNextMapPointLocations)
                {
                    MapModelFormatter.MapNextMapPointLocationTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapNextMapPointLocations", 0).Finish();
            }
            if (obj.MapArea != null)
            {
                var arrayWriter = writer.Nodes("MapArea", obj.MapArea.Count);

                foreach (var val in obj.MapArea)
                {
                    MapModelFormatter.MapAreaInfoTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapArea", 0).Finish();
            }
            if (obj.CityArea != null)
            {
                var arrayWriter = writer.Nodes("CityArea", obj.CityArea.Count);

                foreach (var val in obj.CityArea)
                {
                    MapModelFormatter.CityAreaInfoTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CityArea", 0).Finish();
            }
            // The final strings go out as plain values under their field names, after all list
            // arrays have been finished.
            ObjectType.WriteString(writer.Node("CollectPlace"), obj.CollectPlace);
            ObjectType.WriteString(writer.Node("FogOpenFunc"), obj.FogOpenFunc);
        }

        /// <summary>
        /// With a null source, autoNew decides between a new empty instance and null. A given
        /// target is reused; otherwise a new one is made. autoNew is forwarded to every nested
        /// clone.
        /// </summary>
        public static object CloneMapConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MapConfigInfo() : null;

            var s = (MapConfigInfo)source;
            var t = target != null ? (MapConfigInfo)target : new MapConfigInfo();

            // Scalars and string references are copied directly; since C# strings are immutable,
            // sharing them acts like a copy.
            t.Name = s.Name;
            t.MapID = s.MapID;
            t.SceneName = s.SceneName;
            t.Width = s.Width;
            t.Height = s.Height;
            // Each target list is cleared before refilling so a reused target ends with exactly
            // the source's elements. Each element is cloned with a null target, so no element
            // object is shared with the source.
            t.MaterialLocations.Clear();
            foreach (var member in s.MaterialLocations)
            {
                t.MaterialLocations.Add((MapMaterialLocation)MapModelFormatter.MapMaterialLocationTypeInfo.Clone(member, null, autoNew));
            }
            t.MapNormalLocation.Clear();
            foreach (var member in s.MapNormalLocation)
            {
                t.MapNormalLocation.Add((MapNormalLocation)MapModelFormatter.MapNormalLocationTypeInfo.Clone(member, null, autoNew));
            }
            t.MapNpcLocation.Clear();
            foreach (var member in s.MapNpcLocation)
            {
                t.MapNpcLocation.Add((MapNpcLocation)MapModelFormatter.MapNpcLocationTypeInfo.Clone(member, null, autoNew));
            }
            // Clones into a fresh object rather than into t's existing MapRandomNpcLocation,
            // because the target argument is null.
            t.MapRandomNpcLocation = (MapRandomNpcLocation)MapModelFormatter.MapRandomNpcLocationTypeInfo.Clone(s.MapRandomNpcLocation, null, autoNew);
            t.MapMonterLocation.Clear();
            foreach (var member in s.MapMonterLocation)
            {
                t.MapMonterLocation.Add((MapMonsterInfo)MapModelFormatter.MapMonsterInfoTypeInfo.Clone(member, null, autoNew));
            }
            t.MapKeyLocations.Clear();
            foreach (var member in s.MapKeyLocations)
            {
                t.MapKeyLocations.Add((MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Clone(member, null, autoNew));
            }
            t.MapNextMapPointLocations.Clear();
            foreach (var member in s.MapNextMapPointLocations)
            {
                t.MapNextMapPointLocations.Add((MapNextMapPointLocation)MapModelFormatter.MapNextMapPointLocationTypeInfo.Clone(member, null, autoNew));
            }
            t.MapArea.Clear();
            foreach (var member in s.MapArea)
            {
                t.MapArea.Add((MapAreaInfo)MapModelFormatter.MapAreaInfoTypeInfo.Clone(member, null, autoNew));
            }
            t.CityArea.Clear();
            foreach (var member in s.CityArea)
            {
                t.CityArea.Add((CityAreaInfo)MapModelFormatter.CityAreaInfoTypeInfo.Clone(member, null, autoNew));
            }
            t.CollectPlace = s.CollectPlace;
            t.FogOpenFunc = s.FogOpenFunc;

            return t;
        }

        /// <summary>
        /// Both null gives true and one null gives false. Then fields are compared in declaration
        /// order, stopping at the first difference.
        /// </summary>
        public static bool ObjectEqualsMapConfigInfo(object obj1, object obj2)
        {
            var p1 = (MapConfigInfo)obj1;
            var p2 = (MapConfigInfo)obj2;

            if (p1 == null && p2 == null)
                return true;

            if (p1 == null || p2 == null)
                return false;

            // The string != operator compares by value, so two distinct string objects with the
            // same characters are equal.
            if (p1.Name != p2.Name)
                return false;
            if (p1.MapID != p2.MapID)
                return false;
            if (p1.SceneName != p2.SceneName)
                return false;
            if (p1.Width != p2.Width)
                return false;
            if (p1.Height != p2.Height)
                return false;

            // A list matches only with the same count and pairwise-equal elements at each index.
            // [a, b] against [b, a] fails at index 0 even though the contents agree.
            if (p1.MaterialLocations.Count != p2.MaterialLocations.Count)
                return false;
            for (int i = 0; i < p1.MaterialLocations.Count; i++)
            {
                if (!MapModelFormatter.MapMaterialLocationTypeInfo.ObjectEquals(p1.MaterialLocations[i], p2.MaterialLocations[i]))
                    return false;
            }
            if (p1.MapNormalLocation.Count != p2.MapNormalLocation.Count)
                return false;
            for (int i = 0; i < p1.MapNormalLocation.Count; i++)
            {
                if (!MapModelFormatter.MapNormalLocationTypeInfo.ObjectEquals(p1.MapNormalLocation[i], p2.MapNormalLocation[i]))
                    return false;
            }
            if (p1.MapNpcLocation.Count != p2.MapNpcLocation.Count)
                return false;
            for (int i = 0; i < p1.MapNpcLocation.Count; i++)
            {
                if (!MapModelFormatter.MapNpcLocationTypeInfo.ObjectEquals(p1.MapNpcLocation[i], p2.MapNpcLocation[i]))
                    return false;
            }
            // Null handling for the random-NPC entry, including both sides null, is left to its
            // type info's ObjectEquals.
            if (!MapModelFormatter.MapRandomNpcLocationTypeInfo.ObjectEquals(p1.MapRandomNpcLocation, p2.MapRandomNpcLocation))
                return false;

            if (p1.MapMonterLocation.Count != p2.MapMonterLocation.Count)
                return false;
            for (int i = 0; i < p1.MapMonterLocation.Count; i++)
            {
                if (!MapModelFormatter.MapMonsterInfoTypeInfo.ObjectEquals(p1.MapMonterLocation[i], p2.MapMonterLocation[i]))
                    return false;
            }

            if (p1.MapKeyLocations.Count != p2.MapKeyLocations.Count)
                return false;
            for (int i = 0; i < p1.MapKeyLocations.Count; i++)
            {
                if (!MapModelFormatter.MapKeyLocationTypeInfo.ObjectEquals(p1.MapKeyLocations[i], p2.MapKeyLocations[i]))
                    return false;
            }
            if (p1.MapNextMapPointLocations.Count != p2.MapNextMapPointLocations.Count)
                return false;
            for (int i = 0; i < p1.MapNextMapPointLocations.Count; i++)
            {
                if (!MapModelFormatter.MapNextMapPointLocationTypeInfo.ObjectEquals(p1.MapNextMapPointLocations[i], p2.MapNextMapPointLocations[i]))
                    return false;
            }
            if (p1.MapArea.Count != p2.MapArea.Count)
                return false;
            for (int i = 0; i < p1.MapArea.Count; i++)
            {
                if (!MapModelFormatter.MapAreaInfoTypeInfo.ObjectEquals(p1.MapArea[i], p2.MapArea[i]))
                    return false;
            }
            if (p1.CityArea.Count != p2.CityArea.Count)
                return false;
            for (int i = 0; i < p1.CityArea.Count; i++)
            {
                if (!MapModelFormatter.CityAreaInfoTypeInfo.ObjectEquals(p1.CityArea[i], p2.CityArea[i]))
                    return false;
            }
            // The trailing strings are compared last, so a list mismatch returns false before they
            // are reached.
            if (p1.CollectPlace != p2.CollectPlace)
                return false;
            if (p1.FogOpenFunc != p2.FogOpenFunc)
                return false;

            return true;
        }

        /// <summary>
        /// Passes each field to ex.Exchange with its node name and current value, then stores the
        /// returned object after a cast. A returned object of another type throws
        /// InvalidCastException.
        /// </summary>
        public static void ExchangeMapConfigInfo(object obj, IExchange ex)
        {
            var value = (MapConfigInfo)obj;
            if (value == null)
                return;

            value.Name = (string)ex.Exchange("Name", value.Name);
            // These int casts unbox the returned object, so Exchange must return a boxed int for
            // MapID, Width and Height; a null return throws NullReferenceException.
            value.MapID = (int)ex.Exchange("MapID", value.MapID);
            value.SceneName = (string)ex.Exchange("SceneName", value.SceneName);
            value.Width = (int)ex.Exchange("Width", value.Width);
            value.Height = (int)ex.Exchange("Height", value.Height);
            // Lists are replaced by reference with the exchange's result, unlike Clone, which
            // clears and refills the existing lists.
            value.MaterialLocations = (List<MapMaterialLocation>)ex.Exchange("MaterialLocations", value.MaterialLocations);
            value.MapNormalLocation = (List<MapNormalLocation>)ex.Exchange("MapNormalLocation", value.MapNormalLocation);
            value.MapNpcLocation = (List<MapNpcLocation>)ex.Exchange("MapNpcLocation", value.MapNpcLocation);
            value.MapRandomNpcLocation = (MapRandomNpcLocation)ex.Exchange("MapRandomNpcLocation", value.MapRandomNpcLocation);
            value.MapMonterLocation = (List<MapMonsterInfo>)ex.Exchange("MapMonterLocation", value.MapMonterLocation);
            value.MapKeyLocations = (List<MapKeyLocation>)ex.Exchange("MapKeyLocations", value.MapKeyLocations);
            value.MapNextMapPointLocations = (List<MapNextMapPointLocation>)ex.Exchange("MapNextMapPointLocations", value.MapNextMapPointLocations);
            value.MapArea = (List<MapAreaInfo>)ex.Exchange("MapArea", value.MapArea);
            value.CityArea = (List<CityAreaInfo>)ex.Exchange("CityArea", value.CityArea);
            value.CollectPlace = (string)ex.Exchange("CollectPlace", value.CollectPlace);
            value.FogOpenFunc = (string)ex.Exchange("FogOpenFunc", value.FogOpenFunc);
        }

        #endregion
    }

}
