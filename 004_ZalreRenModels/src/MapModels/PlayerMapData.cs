/*
 * Holds one player's state on one map: the config key, grid size, character cell, a fog-of-war
 * bitmap kept as a Base64 string, block, area and city lists, the demonization fields and resource
 * areas. Instance helpers convert the fog string to and from a BitArray2, keep MapBlocks keyed by
 * the pair of LocationType and LocationIndex, and fetch config objects from DataStorage by the
 * string keys held here. The static Read, Write, Clone, ObjectEquals and Exchange functions each
 * walk the same nineteen fields in the same order, so a new field has to be added to all five.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Helpers;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 玩家在某个地图上的数据：路过的房屋、市镇，迷雾战争
    /// </summary>
    public class PlayerMapData
    {
#region 属性
        /// <summary>
        /// 地图配置编号
        /// </summary>
        public string Map;

        /// <summary>
        /// 地图宽度
        /// </summary>
        public int Width;

        /// <summary>
        /// 地图高度
        /// </summary>
        public int Height;

        /// <summary>
        /// 角色坐标横轴，-1表示在城市
        /// </summary>
        public int CharacterV;

        /// <summary>
        /// 角色坐标纵轴，-1表示在城市
        /// </summary>
        public int CharacterU;

        /// <summary>
        /// 迷雾战争是否完全开启
        /// </summary>
        public bool IsFogCompleted;

        /// <summary>
        /// 迷雾数据，0表示未开启，1表示以战争迷雾
        /// </summary>
        public string FogData;

        /// <summary>
        /// 据点地图地块对象列表
        /// </summary>
        public List<MapBlockInfo> MapBlocks = new List<MapBlockInfo>();

        /// <summary>
        /// 已经路过的地图区域
        /// </summary>
        public List<MapAreaData> MapArea = new List<MapAreaData>();

        /// <summary>
        /// 已经返回过的城市
        /// </summary>
        public List<CityAreaData> CityArea = new List<CityAreaData>();

        /// <summary>
        /// 当前魔化配置的排序编号
        /// </summary>
        public int DemonizationSortId ;

        /// <summary>
        /// 魔化点地图情况
        /// </summary>
        public List<MapBlockInfo> DemonizationLocations = new List<MapBlockInfo>();

        /// <summary>
        /// 魔化点数量
        /// </summary>
        public int DemonizationNum;

        /// <summary>
        /// 魔化点地图
        /// </summary>
        public List<MapBlockInfo> DemonizationMapBlocks = new List<MapBlockInfo>();

        /// <summary>
        /// 上次魔化时间
        /// </summary>
        public int LastDemonizationTime;

        /// <summary>
        /// 魔化等级
        /// </summary>
        public DemonizationLevelType DemonizationLv;

        /// <summary>
        /// 魔化点技能
        /// </summary>
        public string DemonizationSkill;

        public int LastRefreshCheckAP;

        /// <summary>
        /// 资源区域
        /// </summary>
        public List<MaterialAreaData> MaterialArea = new List<MaterialAreaData>();
        #endregion

        #region 方法

        /// <summary>
        /// Returns the fog bitmap decoded from FogData, or null when it can't be built. An empty
        /// FogData means no fog has been saved yet, so a blank bitmap is sized from the map config
        /// rather than from Width and Height; if the config is missing, null comes back.
        /// </summary>
        public BitArray2 ReadFogData()
        {
            if(string.IsNullOrEmpty(FogData))
            {
                var mapObj = GetMapObject();
                if(mapObj != null)
                    return new BitArray2(mapObj.Width, mapObj.Height);
                else
                    return null;
            }

            // Saved data is rebuilt with the Width and Height recorded by WriteFogData, so those
            // fields must still describe the bytes. A malformed Base64 string, or any exception
            // the BitArray2 constructor throws, is logged and turned into null instead of
            // propagating.
            try
            {
                var bytes = Convert.FromBase64String(FogData);
                return new BitArray2(Width, Height, bytes);
            }
            catch (Exception e)
            {
                e.LogError($"Decode fog data failed.");
                return null;
            }
        }

        /// <summary>
        /// Stores a bitmap in FogData as Base64 and records its size in Width and Height so
        /// ReadFogData can rebuild it later; data must not be null. An empty byte array is saved as
        /// an empty string, which ReadFogData answers with a blank bitmap sized from the map
        /// config.
        /// </summary>
        public void WriteFogData(BitArray2 data)
        {
            Width = data.Width;
            Height = data.Height;

            var bytes = data.ToBytes();
            if(bytes.Length == 0)
                FogData = string.Empty;
            else
            {
                FogData = Convert.ToBase64String(bytes);
            }
        }


        /// <summary>
        /// Replaces the whole MapBlocks list. Each block goes through ObjectType.Clone with autoNew
        /// false before it is stored, unlike UpsertBlock, which stores the instance it is given.
        /// The list is cleared before the loop, so an exception while enumerating blocks leaves it
        /// partly filled.
        /// </summary>
        public void SetMapBlockData(IEnumerable<MapBlockInfo> blocks)
        {
            MapBlocks.Clear();

            foreach (var block in blocks)
            {
                var blockData = ObjectType.Clone(block, null, false);
                MapBlocks.Add(blockData);
            }
        }

        /// <summary>
        /// A block is identified by its LocationType and LocationIndex together; this returns the
        /// first match in list order, or null.
        /// </summary>
        public MapBlockInfo FindBlock(MapLocationType locationType, int locationIndex)
        {
            return MapBlocks.Where(o => o.LocationType == locationType && o.LocationIndex == locationIndex).FirstOrDefault();
        }

        /// <summary>
        /// Keeps at most one entry per key as long as additions go through here: a matching entry
        /// is replaced at the same position, otherwise the block is appended. The given instance is
        /// stored as is, so later changes to it show up in MapBlocks.
        /// </summary>
        public void UpsertBlock(MapBlockInfo block)
        {
            if (block == null)
                throw new ArgumentNullException(nameof(block));

            int index = MapBlocks.FindIndex(o => o.LocationType == block.LocationType && o.LocationIndex == block.LocationIndex);
            if (index >= 0)
            {
                MapBlocks[index] = block;
            }
            else
            {
                MapBlocks.Add(block);
            }
        }

        /// <summary>
        /// Removes only the first entry whose key matches the block's, so a key listed twice (for
        /// example by SetMapBlockData) survives one call. A block with no match is ignored, and
        /// block must not be null because its fields are read in the predicate.
        /// </summary>
        public void RemoveBlock(MapBlockInfo block)
        {
            int index = MapBlocks.FindIndex(o => o.LocationType == block.LocationType && o.LocationIndex == block.LocationIndex);
            if (index >= 0)
            {
                MapBlocks.RemoveAt(index);
            }
        }

        /// <summary>
        /// 是否为魔化点击区
        /// </summary>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsDemItem(MapLocationType type, int index)
        {
            // True when any entry in DemonizationLocations has the same type and index; MapBlocks
            // is not consulted.
            return DemonizationLocations.Where(o => o.LocationType == type && o.LocationIndex == index).FirstOrDefault()!=null;
        }

        /// <summary>
        /// 获得当前魔化点信息
        /// </summary>
        public DemonizationInfo GetCurrDemInfo()
        {
            // Scans every DemonizationInfo in DataStorage for the one whose Map equals this map
            // and whose sortID equals DemonizationSortId; null when none matches.
            return DataStorage.GetObjects<DemonizationInfo>().Where(o => o.Map.Equals(Map) &&DemonizationSortId == o.sortID).FirstOrDefault();

        }

        public MapBlockInfo FindDemBlock(MapLocationType locationType, int locationIndex)
        {
            // Same key lookup as FindBlock, but over DemonizationMapBlocks.
            return DemonizationMapBlocks.Where(o => o.LocationType == locationType && o.LocationIndex == locationIndex).FirstOrDefault();
        }

        /// <summary>
        /// 获得资源区域数据
        /// </summary>
        /// <param name="areaKey"></param>
        /// <returns></returns>
        public MaterialAreaData GetMaterialArea(string areaKey)
        {
            // Returns the saved area whose Info equals areaKey; null entries in the list are
            // skipped.
            var data = MaterialArea.Find(o => o != null && o.Info.Equals(areaKey));
            if(data != null)
                return data;

            // An unseen key must name a MaterialAreaInfo in DataStorage; otherwise null is
            // returned and nothing is added.
            var obj = DataStorage.GetObject(areaKey, typeof(MaterialAreaInfo)) as MaterialAreaInfo;
            if (obj == null)
                return null;

            // A first lookup of a configured key creates and stores its area entry with
            // LastRefreshCheckAP at 0, and later calls return that same instance, so callers can
            // change it directly. Example: two calls with one configured key leave a single entry
            // in MaterialArea.
            data = new MaterialAreaData()
            {
                Info = areaKey,
                LastRefreshCheckAP = 0,
            };

            MaterialArea.Add(data);

            return data;
        }

        /// <summary>
        /// 获得地图数据对象
        /// </summary>
        /// <returns></returns>
        public MapConfigInfo GetMapObject()
        {
            // The as cast makes the result null when the stored object is null or not a
            // MapConfigInfo.
            return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo;
        }

        /// <summary>
        /// 获得魔化技能数据对象
        /// </summary>
        /// <returns></returns>
        public DemonizationSkillInfo GetDemonizationSkillObject()
        {
            // Null when DemonizationSkill names nothing that is a DemonizationSkillInfo.
            return DataStorage.GetObject(DemonizationSkill, typeof(DemonizationSkillInfo)) as DemonizationSkillInfo;
        }
        #endregion
        /// <summary>
        /// Builds a new instance node by node. List fields are appended to the empty lists made by
        /// the field initializers, one item per child node, through the element formatters on
        /// MapModelFormatter.
        /// </summary>
        public static object ReadPlayerMapData(IDataReader reader)
        {
            var obj = new PlayerMapData();


            obj.Map = ObjectType.ReadString(reader.Node(@"Map"));
            obj.Width = ObjectType.ReadInt32(reader.Node(@"Width"));
            obj.Height = ObjectType.ReadInt32(reader.Node(@"Height"));
            obj.CharacterV = ObjectType.ReadInt32(reader.Node(@"CharacterV"));
            obj.CharacterU = ObjectType.ReadInt32(reader.Node(@"CharacterU"));
            obj.IsFogCompleted = ObjectType.ReadBoolean(reader.Node(@"IsFogCompleted"));
            obj.FogData = ObjectType.ReadString(reader.Node(@"FogData"));
            foreach(var pReader in reader.Nodes(@"MapBlocks"))
            {
                obj.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(pReader));
            }

            foreach(var pReader in reader.Nodes(@"MapArea"))
            {
                obj.MapArea.Add((MapAreaData)MapModelFormatter.MapAreaDataTypeInfo.Read(pReader));
            }

            foreach(var pReader in reader.Nodes(@"CityArea"))
            {
                obj.CityArea.Add((CityAreaData)MapModelFormatter.CityAreaDataTypeInfo.Read(pReader));
            }

            obj.DemonizationSortId = ObjectType.ReadInt32(reader.Node(@"DemonizationSortId"));
            foreach(var pReader in reader.Nodes(@"DemonizationLocations"))
            {
                obj.DemonizationLocations.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(pReader));
            }

            obj.DemonizationNum = ObjectType.ReadInt32(reader.Node(@"DemonizationNum"));
            foreach(var pReader in reader.Nodes(@"DemonizationMapBlocks"))
            {
                obj.DemonizationMapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(pReader));
            }

            obj.LastDemonizationTime = ObjectType.ReadInt32(reader.Node(@"LastDemonizationTime"));
            obj.DemonizationLv = (DemonizationLevelType)ObjectType.ReadEnum(reader.Node(@"DemonizationLv"), typeof(DemonizationLevelType));
            obj.DemonizationSkill = ObjectType.ReadString(reader.Node(@"DemonizationSkill"));
            obj.LastRefreshCheckAP = ObjectType.ReadInt32(reader.Node(@"LastRefreshCheckAP"));
            foreach(var pReader in reader.Nodes(@"MaterialArea"))
            {
                obj.MaterialArea.Add((MaterialAreaData)MapModelFormatter.MaterialAreaDataTypeInfo.Read(pReader));
            }

            return obj;
        }

        /// <summary>
        /// Writes the same fields in the same order as Read. Each list becomes a counted array node
        /// whose items are filled and then closed with Finish; a null list still gets an array node
        /// with count 0, so the node is always present.
        /// </summary>
        public static void WritePlayerMapData(IDataWriter writer, object value)
        {
            var obj = (PlayerMapData)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node(@"Map"), obj.Map);
            ObjectType.WriteInt32(writer.Node(@"Width"), obj.Width);
            ObjectType.WriteInt32(writer.Node(@"Height"), obj.Height);
            ObjectType.WriteInt32(writer.Node(@"CharacterV"), obj.CharacterV);
            ObjectType.WriteInt32(writer.Node(@"CharacterU"), obj.CharacterU);
            ObjectType.WriteBoolean(writer.Node(@"IsFogCompleted"), obj.IsFogCompleted);
            ObjectType.WriteString(writer.Node(@"FogData"), obj.FogData);
            if(obj.MapBlocks != null)
            {
                var arrayWriter = writer.Nodes(@"MapBlocks", obj.MapBlocks.Count);
                foreach(var pObj in obj.MapBlocks)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"MapBlocks", 0).Finish();
            }
            if(obj.MapArea != null)
            {
                var arrayWriter = writer.Nodes(@"MapArea", obj.MapArea.Count);
                foreach(var pObj in obj.MapArea)
                {
                    MapModelFormatter.MapAreaDataTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"MapArea", 0).Finish();
            }
            if(obj.CityArea != null)
            {
                var arrayWriter = writer.Nodes(@"CityArea", obj.CityArea.Count);
                foreach(var pObj in obj.CityArea)
                {
                    MapModelFormatter.CityAreaDataTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"CityArea", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node(@"DemonizationSortId"), obj.DemonizationSortId);
            if(obj.DemonizationLocations != null)
            {
                var arrayWriter = writer.Nodes(@"DemonizationLocations", obj.DemonizationLocations.Count);
                foreach(var pObj in obj.DemonizationLocations)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"DemonizationLocations", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node(@"DemonizationNum"), obj.DemonizationNum);
            if(obj.DemonizationMapBlocks != null)
            {
                var arrayWriter = writer.Nodes(@"DemonizationMapBlocks", obj.DemonizationMapBlocks.Count);
                foreach(var pObj in obj.DemonizationMapBlocks)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"DemonizationMapBlocks", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node(@"LastDemonizationTime"), obj.LastDemonizationTime);
            ObjectType.WriteEnum(writer.Node(@"DemonizationLv"), obj.DemonizationLv);
            ObjectType.WriteString(writer.Node(@"DemonizationSkill"), obj.DemonizationSkill);
            ObjectType.WriteInt32(writer.Node(@"LastRefreshCheckAP"), obj.LastRefreshCheckAP);
            if(obj.MaterialArea != null)
            {
                var arrayWriter = writer.Nodes(@"MaterialArea", obj.MaterialArea.Count);
                foreach(var pObj in obj.MaterialArea)
                {
                    MapModelFormatter.MaterialAreaDataTypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"MaterialArea", 0).Finish();
            }
        }

        /// <summary>
        /// Copies every scalar field and copies each list element through its formatter's Clone
        /// with a null target, passing autoNew on. A supplied target is updated in place: its
        /// existing lists are cleared and refilled rather than replaced, so any other holder of
        /// those list references sees the new contents.
        /// </summary>
        public static object ClonePlayerMapData(object source, object target, bool autoNew)
        {
            // With no source, the target is left untouched, and autoNew picks a fresh default
            // instance or null.
            if (source == null)
            {
                if (autoNew)
                    return new PlayerMapData();
                else
                    return null;
            }

            var sourceObj = (PlayerMapData)source;
            var targetObj = target != null ? (PlayerMapData)target : new PlayerMapData();


            targetObj.Map = sourceObj.Map;
            targetObj.Width = sourceObj.Width;
            targetObj.Height = sourceObj.Height;
            targetObj.CharacterV = sourceObj.CharacterV;
            targetObj.CharacterU = sourceObj.CharacterU;
            targetObj.IsFogCompleted = sourceObj.IsFogCompleted;
            targetObj.FogData = sourceObj.FogData;
            targetObj.MapBlocks.Clear();
            foreach(var pObj in sourceObj.MapBlocks)
            {
                targetObj.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(pObj, null, autoNew));
            }
            targetObj.MapArea.Clear();
            foreach(var pObj in sourceObj.MapArea)
            {
                targetObj.MapArea.Add((MapAreaData)MapModelFormatter.MapAreaDataTypeInfo.Clone(pObj, null, autoNew));
            }
            targetObj.CityArea.Clear();
            foreach(var pObj in sourceObj.CityArea)
            {
                targetObj.CityArea.Add((CityAreaData)MapModelFormatter.CityAreaDataTypeInfo.Clone(pObj, null, autoNew));
            }
            targetObj.DemonizationSortId = sourceObj.DemonizationSortId;
            targetObj.DemonizationLocations.Clear();
            foreach(var pObj in sourceObj.DemonizationLocations)
            {
                targetObj.DemonizationLocations.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(pObj, null, autoNew));
            }
            targetObj.DemonizationNum = sourceObj.DemonizationNum;
            targetObj.DemonizationMapBlocks.Clear();
            foreach(var pObj in sourceObj.DemonizationMapBlocks)
            {
                targetObj.DemonizationMapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(pObj, null, autoNew));
            }
            targetObj.LastDemonizationTime = sourceObj.LastDemonizationTime;
            targetObj.DemonizationLv = sourceObj.DemonizationLv;
            targetObj.DemonizationSkill = sourceObj.DemonizationSkill;
            targetObj.LastRefreshCheckAP = sourceObj.LastRefreshCheckAP;
            targetObj.MaterialArea.Clear();
            foreach(var pObj in sourceObj.MaterialArea)
            {
                targetObj.MaterialArea.Add((MaterialAreaData)MapModelFormatter.MaterialAreaDataTypeInfo.Clone(pObj, null, autoNew));
            }

            return targetObj;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise scalars are compared directly
        /// (strings by value), and each list must have the same count and pairwise-equal elements
        /// in the same order, so the same blocks in a different order make the objects unequal.
        /// </summary>
        public static bool ObjectEqualsPlayerMapData(object obj1, object obj2)
        {
            PlayerMapData sourceObj = (PlayerMapData)obj1;
            PlayerMapData checkObj = (PlayerMapData)obj2;

            if(sourceObj == null && checkObj == null)
                return true;
            if(sourceObj == null || checkObj == null)
                return false;

            if(sourceObj.Map != checkObj.Map) return false;
            if(sourceObj.Width != checkObj.Width) return false;
            if(sourceObj.Height != checkObj.Height) return false;
            if(sourceObj.CharacterV != checkObj.CharacterV) return false;
            if(sourceObj.CharacterU != checkObj.CharacterU) return false;
            if(sourceObj.IsFogCompleted != checkObj.IsFogCompleted) return false;
            if(sourceObj.FogData != checkObj.FogData) return false;
            if(sourceObj.MapBlocks.Count != checkObj.MapBlocks.Count) return false;
            for(int index0=0;index0<sourceObj.MapBlocks.Count;index0++)
            {
                if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(sourceObj.MapBlocks[index0], checkObj.MapBlocks[index0])) return false;
            }
            if(sourceObj.MapArea.Count != checkObj.MapArea.Count) return false;
            for(int index0=0;index0<sourceObj.MapArea.Count;index0++)
            {
                if(!MapModelFormatter.MapAreaDataTypeInfo.ObjectEquals(sourceObj.MapArea[index0], checkObj.MapArea[index0])) return false;
            }
            if(sourceObj.CityArea.Count != checkObj.CityArea.Count) return false;
            for(int index0=0;index0<sourceObj.CityArea.Count;index0++)
            {
                if(!MapModelFormatter.CityAreaDataTypeInfo.ObjectEquals(sourceObj.CityArea[index0], checkObj.CityArea[index0])) return false;
            }
            if(sourceObj.DemonizationSortId != checkObj.DemonizationSortId) return false;
            if(sourceObj.DemonizationLocations.Count != checkObj.DemonizationLocations.Count) return false;
            for(int index0=0;index0<sourceObj.DemonizationLocations.Count;index0++)
            {
                if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(sourceObj.DemonizationLocations[index0], checkObj.DemonizationLocations[index0])) return false;
            }
            if(sourceObj.DemonizationNum != checkObj.DemonizationNum) return false;
            if(sourceObj.DemonizationMapBlocks.Count != checkObj.DemonizationMapBlocks.Count) return false;
            for(int index0=0;index0<sourceObj.DemonizationMapBlocks.Count;index0++)
            {
                if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(sourceObj.DemonizationMapBlocks[index0], checkObj.DemonizationMapBlocks[index0])) return false;
            }
            if(sourceObj.LastDemonizationTime != checkObj.LastDemonizationTime) return false;
            if(sourceObj.DemonizationLv != checkObj.DemonizationLv) return false;
            if(sourceObj.DemonizationSkill != checkObj.DemonizationSkill) return false;
            if(sourceObj.LastRefreshCheckAP != checkObj.LastRefreshCheckAP) return false;
            if(sourceObj.MaterialArea.Count != checkObj.MaterialArea.Count) return false;
            for(int index0=0;index0<sourceObj.MaterialArea.Count;index0++)
            {
                if(!MapModelFormatter.MaterialAreaDataTypeInfo.ObjectEquals(sourceObj.MaterialArea[index0], checkObj.MaterialArea[index0])) return false;
            }

            return true;
        }

        /// <summary>
        /// Passes each field through the IExchange under its name and stores whatever comes back,
        /// cast to the field's type; list fields are replaced by the returned reference rather than
        /// refilled.
        /// </summary>
        public static void ExchangePlayerMapData(object obj, IExchange ex)
        {
            PlayerMapData strObj = (PlayerMapData)obj;
            if (strObj == null)
                return;


            strObj.Map = (string)ex.Exchange(@"Map", strObj.Map);
            strObj.Width = (int)ex.Exchange(@"Width", strObj.Width);
            strObj.Height = (int)ex.Exchange(@"Height", strObj.Height);
            strObj.CharacterV = (int)ex.Exchange(@"CharacterV", strObj.CharacterV);
            strObj.CharacterU = (int)ex.Exchange(@"CharacterU", strObj.CharacterU);
            strObj.IsFogCompleted = (bool)ex.Exchange(@"IsFogCompleted", strObj.IsFogCompleted);
            strObj.FogData = (string)ex.Exchange(@"FogData", strObj.FogData);
            strObj.MapBlocks = (List<MapBlockInfo>)ex.Exchange(@"MapBlocks", strObj.MapBlocks);
            strObj.MapArea = (List<MapAreaData>)ex.Exchange(@"MapArea", strObj.MapArea);
            strObj.CityArea = (List<CityAreaData>)ex.Exchange(@"CityArea", strObj.CityArea);
            strObj.DemonizationSortId = (int)ex.Exchange(@"DemonizationSortId", strObj.DemonizationSortId);
            strObj.DemonizationLocations = (List<MapBlockInfo>)ex.Exchange(@"DemonizationLocations", strObj.DemonizationLocations);
            strObj.DemonizationNum = (int)ex.Exchange(@"DemonizationNum", strObj.DemonizationNum);
            strObj.DemonizationMapBlocks = (List<MapBlockInfo>)ex.Exchange(@"DemonizationMapBlocks", strObj.DemonizationMapBlocks);
            strObj.LastDemonizationTime = (int)ex.Exchange(@"LastDemonizationTime", strObj.LastDemonizationTime);
            strObj.DemonizationLv = (DemonizationLevelType)ex.Exchange(@"DemonizationLv", strObj.DemonizationLv);
            strObj.DemonizationSkill = (string)ex.Exchange(@"DemonizationSkill", strObj.DemonizationSkill);
            strObj.LastRefreshCheckAP = (int)ex.Exchange(@"LastRefreshCheckAP", strObj.LastRefreshCheckAP);
            strObj.MaterialArea = (List<MaterialAreaData>)ex.Exchange(@"MaterialArea", strObj.MaterialArea);
        }


    }
}
