/*
 * Holds a building's list of treasure items with static routines to read, write, deep-copy,
 * compare and exchange it. Every item is handled through
 * MapModelFormatter.MapTreasureItemTypeInfo.
 */
namespace ZalreRen.Models.MapModels
{
    #region types
    using Melvitor;
    using System;
    using System.Collections.Generic;

    #endregion

    public class MapBuildingInfo
    {
        /// <summary>
        /// 隐藏物品
        /// </summary>
        public List<MapTreasureItem> Treasures = new List<MapTreasureItem>();

        #region sys

        public static object ReadMapBuildingInfo(IDataReader reader)
        {
            var obj = new MapBuildingInfo();

            // Items are appended to the initializer's empty list; when no Treasures items are
            // present the result is an empty list, not null.
            foreach (var member in reader.Nodes("Treasures"))
            {
                obj.Treasures.Add((MapTreasureItem)MapModelFormatter.MapTreasureItemTypeInfo.Read(member));
            }

            return obj;
        }

        public static void WriteMapBuildingInfo(IDataWriter writer, object value)
        {
            var obj = (MapBuildingInfo)value;
            if (obj == null)
                return;

            // A null Treasures list is written as a zero-length array and reads back as an empty
            // list.
            if (obj.Treasures != null)
            {
                var arrayWriter = writer.Nodes("Treasures", obj.Treasures.Count);

                foreach (var val in obj.Treasures)
                {
                    MapModelFormatter.MapTreasureItemTypeInfo.Write(arrayWriter.Item(), val);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Treasures", 0).Finish();
            }
        }

        public static object CloneMapBuildingInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MapBuildingInfo() : null;

            var s = (MapBuildingInfo)source;
            var t = target != null ? (MapBuildingInfo)target : new MapBuildingInfo();

            // The target is cleared and then refilled with fresh per-item clones, so reusing a
            // target replaces its treasures instead of adding to them.
            t.Treasures.Clear();
            foreach (var member in s.Treasures)
            {
                t.Treasures.Add((MapTreasureItem)MapModelFormatter.MapTreasureItemTypeInfo.Clone(member, null, autoNew));
            }

            return t;
        }

        public static bool ObjectEqualsMapBuildingInfo(object obj1, object obj2)
        {
            var p1 = (MapBuildingInfo)obj1;
            var p2 = (MapBuildingInfo)obj2;

            if (p1 == null && p2 == null)
                return true;

            if (p1 == null || p2 == null)
                return false;

            // Counts are compared first so indexing never runs past p2's end. Items match by
            // position, so the same treasures in another order are unequal.
            if (p1.Treasures.Count != p2.Treasures.Count)
                return false;
            for (int i = 0; i < p1.Treasures.Count; i++)
            {
                if (!MapModelFormatter.MapTreasureItemTypeInfo.ObjectEquals(p1.Treasures[i], p2.Treasures[i]))
                    return false;
            }

            return true;
        }

        public static void ExchangeMapBuildingInfo(object obj, IExchange ex)
        {
            var value = (MapBuildingInfo)obj;
            if (value == null)
                return;

            // Unlike Clone, the exchange may replace the list reference with whatever object it
            // returns for the Treasures key.
            value.Treasures = (List<MapTreasureItem>)ex.Exchange("Treasures", value.Treasures);
        }

        #endregion
    }

}
