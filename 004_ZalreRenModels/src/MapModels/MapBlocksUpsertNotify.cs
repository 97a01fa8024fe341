/*
 * Carries a message that names a map and lists blocks to insert or update in it. Static routines
 * read it from a node-based stream and write it back, deep-copy it, compare it and pass its fields
 * through an exchange. All block handling is delegated to MapModelFormatter.MapBlockInfoTypeInfo.
 * GetMapObject resolves the Map key through DataStorage.
 */
namespace ZalreRen.Models.MapModels
{
    #region types
    using Melvitor;
    using System;
    using System.Collections.Generic;

    #endregion

    public class MapBlocksUpsertNotify
    {
        /// <summary>
        /// 地图
        /// </summary>
        public string Map;
        /// <summary>
        /// Resolves Map as a DataStorage key; the as cast returns null when the stored object is
        /// not a MapConfigInfo.
        /// </summary>
        public MapConfigInfo GetMapObject() { return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }

        /// <summary>
        /// 格子
        /// </summary>
        public List<MapBlockInfo> MapBlocks = new List<MapBlockInfo>();

        #region sys

        public static object ReadMapBlocksUpsertNotify(IDataReader reader)
        {
            var obj = new MapBlocksUpsertNotify();

            obj.Map = ObjectType.ReadString(reader.Node("Map"));
            // Each item under MapBlocks is decoded by the block type info and appended to the
            // initializer's list, so no items means an empty list.
            foreach (var member in reader.Nodes("MapBlocks"))
            {
                obj.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(member));
            }

            return obj;
        }

        public static void WriteMapBlocksUpsertNotify(IDataWriter writer, object value)
        {
            var obj = (MapBlocksUpsertNotify)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Map"), obj.Map);
            // A null list still writes a MapBlocks array with count 0, which reads back as an
            // empty list. Two blocks give Nodes("MapBlocks", 2), two Item() calls, then Finish.
            if (obj.MapBlocks != null)
            {
                var arrayWriter = writer.Nodes("MapBlocks", obj.MapBlocks.Count);

                foreach (var val in obj.MapBlocks)
                {
                    MapModelFormatter.MapBlockInfoTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MapBlocks", 0).Finish();
            }
        }

        public static object CloneMapBlocksUpsertNotify(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MapBlocksUpsertNotify() : null;

            var s = (MapBlocksUpsertNotify)source;
            var t = target != null ? (MapBlocksUpsertNotify)target : new MapBlocksUpsertNotify();

            t.Map = s.Map;
            // The target list is emptied before refilling, so a reused target ends with exactly
            // the source's blocks and not a merge. The null target passed per block makes each
            // element a fresh copy.
            t.MapBlocks.Clear();
            foreach (var member in s.MapBlocks)
            {
                t.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(member, null, autoNew));
            }

            return t;
        }

        public static bool ObjectEqualsMapBlocksUpsertNotify(object obj1, object obj2)
        {
            var p1 = (MapBlocksUpsertNotify)obj1;
            var p2 = (MapBlocksUpsertNotify)obj2;

            if (p1 == null && p2 == null)
                return true;

            if (p1 == null || p2 == null)
                return false;

            if (p1.Map != p2.Map)
                return false;

            // Counts are checked before the loop so p2 is never indexed past its end. Elements are
            // then compared pairwise in list order.
            if (p1.MapBlocks.Count != p2.MapBlocks.Count)
                return false;
            for (int i = 0; i < p1.MapBlocks.Count; i++)
            {
                if (!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(p1.MapBlocks[i], p2.MapBlocks[i]))
                    return false;
            }

            return true;
        }

        public static void ExchangeMapBlocksUpsertNotify(object obj, IExchange ex)
        {
            var value = (MapBlocksUpsertNotify)obj;
            if (value == null)
                return;

            value.Map = (string)ex.Exchange("Map", value.Map);
            // The returned object replaces the list reference, so the field may end up pointing at
            // a different list than before.
            value.MapBlocks = (List<MapBlockInfo>)ex.Exchange("MapBlocks", value.MapBlocks);
        }

        #endregion
    }

}
