/*
 * Carries a message that names a map and lists blocks to remove from it. Static routines read it
 * from a node-based data stream and write it back, deep-copy it, compare it and pass its fields
 * through an exchange. Each per-block step goes through MapModelFormatter.MapBlockInfoTypeInfo.
 * The Map string is a key that GetMapObject resolves through DataStorage.
 */
namespace ZalreRen.Models.MapModels
{
    #region types
    using Melvitor;
    using System;
    using System.Collections.Generic;

    #endregion

    public class MapBlocksRemoveNotify
    {
        /// <summary>
        /// 地图
        /// </summary>
        public string Map;
        /// <summary>
        /// Looks up the Map key in DataStorage as a MapConfigInfo; the as cast yields null when the
        /// stored object is of another type.
        /// </summary>
        public MapConfigInfo GetMapObject() { return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo; }

        /// <summary>
        /// 格子
        /// </summary>
        public List<MapBlockInfo> MapBlocks = new List<MapBlockInfo>();

        #region sys

        public static object ReadMapBlocksRemoveNotify(IDataReader reader)
        {
            var obj = new MapBlocksRemoveNotify();

            obj.Map = ObjectType.ReadString(reader.Node("Map"));
            // Blocks are appended to the empty list made by the field initializer, so a stream
            // with no MapBlocks items leaves an empty list rather than null.
            foreach (var member in reader.Nodes("MapBlocks"))
            {
                obj.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(member));
            }

            return obj;
        }

        public static void WriteMapBlocksRemoveNotify(IDataWriter writer, object value)
        {
            var obj = (MapBlocksRemoveNotify)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Map"), obj.Map);
            // A null list is written as a zero-count array, so a write then a read turns null into
            // an empty list. A list of 3 blocks writes a count of 3, three items, then Finish.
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

        public static object CloneMapBlocksRemoveNotify(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MapBlocksRemoveNotify() : null;

            var s = (MapBlocksRemoveNotify)source;
            var t = target != null ? (MapBlocksRemoveNotify)target : new MapBlocksRemoveNotify();

            t.Map = s.Map;
            // Clearing first keeps a reused target from keeping stale blocks. Each block is cloned
            // with a null target, so the copy shares no block objects with the source.
            t.MapBlocks.Clear();
            foreach (var member in s.MapBlocks)
            {
                t.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(member, null, autoNew));
            }

            return t;
        }

        public static bool ObjectEqualsMapBlocksRemoveNotify(object obj1, object obj2)
        {
            var p1 = (MapBlocksRemoveNotify)obj1;
            var p2 = (MapBlocksRemoveNotify)obj2;

            if (p1 == null && p2 == null)
                return true;

            if (p1 == null || p2 == null)
                return false;

            if (p1.Map != p2.Map)
                return false;

            // Blocks are matched by position: [a, b] against [b, a] passes the count check but
            // fails at index 0.
            if (p1.MapBlocks.Count != p2.MapBlocks.Count)
                return false;
            for (int i = 0; i < p1.MapBlocks.Count; i++)
            {
                if (!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(p1.MapBlocks[i], p2.MapBlocks[i]))
                    return false;
            }

            return true;
        }

        public static void ExchangeMapBlocksRemoveNotify(object obj, IExchange ex)
        {
            var value = (MapBlocksRemoveNotify)obj;
            if (value == null)
                return;

            value.Map = (string)ex.Exchange("Map", value.Map);
            // Unlike Clone, which refills the existing list, this replaces the list reference with
            // whatever object the exchange returns.
            value.MapBlocks = (List<MapBlockInfo>)ex.Exchange("MapBlocks", value.MapBlocks);
        }

        #endregion
    }

}
