/*
 * Defines a treasure block extension that holds no data of its own. Its static read, write, clone,
 * equality and exchange routines therefore only create instances, skip them or check them for
 * null. No members inherited from MapBlockExInfo are read, written, copied or compared here.
 */
namespace ZalreRen.Models.MapModels
{
    #region types
    using Melvitor;

    #endregion

    public class MapBlockTreasureExInfo : MapBlockExInfo
    {
        #region sys

        /// <summary>
        /// Consumes no nodes from the reader, and each call yields a fresh empty instance.
        /// </summary>
        public static object ReadMapBlockTreasureExInfo(IDataReader reader)
        {
            var obj = new MapBlockTreasureExInfo();

            return obj;
        }

        public static void WriteMapBlockTreasureExInfo(IDataWriter writer, object value)
        {
            var obj = (MapBlockTreasureExInfo)value;
            if (obj == null)
                return;

        }

        /// <summary>
        /// With a null source and autoNew false the result is null; otherwise the given target or a
        /// new instance comes back unchanged.
        /// </summary>
        public static object CloneMapBlockTreasureExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MapBlockTreasureExInfo() : null;

            var s = (MapBlockTreasureExInfo)source;
            var t = target != null ? (MapBlockTreasureExInfo)target : new MapBlockTreasureExInfo();

            return t;
        }

        /// <summary>
        /// Any two non-null instances count as equal, since no fields are compared.
        /// </summary>
        public static bool ObjectEqualsMapBlockTreasureExInfo(object obj1, object obj2)
        {
            var p1 = (MapBlockTreasureExInfo)obj1;
            var p2 = (MapBlockTreasureExInfo)obj2;

            if (p1 == null && p2 == null)
                return true;

            if (p1 == null || p2 == null)
                return false;

            return true;
        }

        public static void ExchangeMapBlockTreasureExInfo(object obj, IExchange ex)
        {
            var value = (MapBlockTreasureExInfo)obj;
            if (value == null)
                return;

        }

        #endregion
    }

}
