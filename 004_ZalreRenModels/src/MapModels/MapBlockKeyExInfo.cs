/*
 * Extends the map block extension base with a key string and the block it opens into, stored under
 * the node names "Key" and "MapBlockInfo". The nested block goes through
 * MapModelFormatter.MapBlockInfoTypeInfo in every routine. That block has its own ExInfo, so a key
 * block can lead to another extension of any MapBlockExInfo subclass, including another key block.
 */
using System;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块钥匙扩展信息
    /// </summary>
    public class MapBlockKeyExInfo : MapBlockExInfo
    {
        #region  MapBlockKeyExInfo

        public static object ReadMapBlockKeyExInfo(Melvitor.IDataReader reader)
        {
            MapBlockKeyExInfo value = new MapBlockKeyExInfo();
            value.Key = Melvitor.ObjectType.ReadString(reader.Node("Key"));
            // The nested block is read from its own child node, so its fields stay separate from
            // this extension's Key node.
            value.MapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("MapBlockInfo"));

            return value;
        }

        public static void WriteMapBlockKeyExInfo(Melvitor.IDataWriter writer, object value)
        {
            MapBlockKeyExInfo _value = (MapBlockKeyExInfo)value;

            if (_value == null)
            {
                return;
            }

            Melvitor.ObjectType.WriteString(writer.Node("Key"), _value.Key);
            // Key is written before the nested block, matching the order used when reading.
            ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("MapBlockInfo"), _value.MapBlockInfo);

        }

        public static object CloneMapBlockKeyExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapBlockKeyExInfo();
                }
                else
                {
                    return null;
                }
            }

            MapBlockKeyExInfo _source = (MapBlockKeyExInfo)source;
            MapBlockKeyExInfo _target = target != null ? (MapBlockKeyExInfo)target : new MapBlockKeyExInfo();

            _target.Key = _source.Key;
            // The nested block is cloned with a null target, so the target's previous nested block
            // is not reused as the clone destination.
            _target.MapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Clone(_source.MapBlockInfo, null, autoNew);
            return _target;
        }

        public static bool ObjectEqualsMapBlockKeyExInfo(object obj1, object obj2)
        {
            MapBlockKeyExInfo o1 = (MapBlockKeyExInfo)obj1;
            MapBlockKeyExInfo o2 = (MapBlockKeyExInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            // Keys compare by contents, and the nested blocks are compared only when the keys
            // match.
            if (o1.Key != o2.Key)
            {
                return false;
            }

            if (!ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(o1.MapBlockInfo, o2.MapBlockInfo))
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapBlockKeyExInfo(object obj, Melvitor.IExchange ex)
        {
            MapBlockKeyExInfo value = (MapBlockKeyExInfo)obj;

            if (value == null)
            {
                return;
            }

            value.Key = (System.String)ex.Exchange("Key", value.Key);
            // Both fields are replaced by what the exchange returns under their names.
            value.MapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ex.Exchange("MapBlockInfo", value.MapBlockInfo);
        }

        #endregion

        /// <summary>
        /// 钥匙
        /// </summary>
        public String Key;
        /// <summary>
        /// 打开后的地块信息
        /// </summary>
        public MapBlockInfo MapBlockInfo;
    }
}
