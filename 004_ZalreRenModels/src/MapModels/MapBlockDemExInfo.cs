/*
 * Extends the map block extension base with two block descriptions, one before and one after, plus
 * a list of skill strings. The two nested blocks are read, written, cloned and compared through
 * MapModelFormatter.MapBlockInfoTypeInfo. The skill strings are handled directly as plain values
 * under the node name "Skills". Each nested MapBlockInfo has its own ExInfo field, so the
 * structure can nest further; every routine here handles only its own level and hands the nested
 * blocks to the formatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块分解扩展信息
    /// </summary>
    public class MapBlockDemExInfo : MapBlockExInfo
    {
        #region  MapBlockDemExInfo

        public static object ReadMapBlockDemExInfo(Melvitor.IDataReader reader)
        {
            MapBlockDemExInfo value = new MapBlockDemExInfo();
            // Before and After each come from their own named child node, so they are stored and
            // restored independently of each other.
            value.BeforeMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("BeforeMapBlockInfo"));
            value.AfterMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("AfterMapBlockInfo"));

            // Skill strings are appended in node order to the list created by the field
            // initializer. With no "Skills" children, the list stays empty.
            foreach (Melvitor.IDataReader _reader in reader.Nodes("Skills"))
            {
                value.Skills.Add(Melvitor.ObjectType.ReadString(_reader));
            }

            return value;
        }

        public static void WriteMapBlockDemExInfo(Melvitor.IDataWriter writer, object value)
        {
            MapBlockDemExInfo _value = (MapBlockDemExInfo)value;

            if (_value == null)
            {
                return;
            }

            ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("BeforeMapBlockInfo"), _value.BeforeMapBlockInfo);
            ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("AfterMapBlockInfo"), _value.AfterMapBlockInfo);

            // A null skill list is written as a group with a count of zero, the same shape as an
            // empty list.
            if (_value.Skills != null)
            {
                var Skills = writer.Nodes("Skills", _value.Skills.Count);
                foreach (String item in _value.Skills)
                {
                    Melvitor.ObjectType.WriteString(Skills.Item(), item);
                }
                Skills.Finish();
            }
            else
            {
                writer.Nodes("Skills", 0).Finish();
            }

        }

        public static object CloneMapBlockDemExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapBlockDemExInfo();
                }
                else
                {
                    return null;
                }
            }

            MapBlockDemExInfo _source = (MapBlockDemExInfo)source;
            MapBlockDemExInfo _target = target != null ? (MapBlockDemExInfo)target : new MapBlockDemExInfo();

            // The nested blocks go through the formatter with a null target. The target's previous
            // nested objects are therefore not used as clone destinations and are replaced by the
            // results.
            _target.BeforeMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Clone(_source.BeforeMapBlockInfo, null, autoNew);
            _target.AfterMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Clone(_source.AfterMapBlockInfo, null, autoNew);
            // The target's skill list is cleared and refilled in source order, with each string
            // copied by reference.
            _target.Skills.Clear();
            foreach (String item in _source.Skills)
            {
                _target.Skills.Add(item);
            }
            return _target;
        }

        public static bool ObjectEqualsMapBlockDemExInfo(object obj1, object obj2)
        {
            MapBlockDemExInfo o1 = (MapBlockDemExInfo)obj1;
            MapBlockDemExInfo o2 = (MapBlockDemExInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            // Nested blocks are compared before the skills, so a difference in either block
            // returns false without looking at the list.
            if (!ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(o1.BeforeMapBlockInfo, o2.BeforeMapBlockInfo))
            {
                return false;
            }

            if (!ZalreRen.Models.MapModels.MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(o1.AfterMapBlockInfo, o2.AfterMapBlockInfo))
            {
                return false;
            }

            if (o1.Skills.Count != o2.Skills.Count)
            {
                return false;
            }

            for (int i = 0; i < o1.Skills.Count; i++)
            {
                // Skills compare by contents and position: ["a", "b"] equals ["a", "b"] but not
                // ["b", "a"].
                if (o1.Skills[i] != o2.Skills[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static void ExchangeMapBlockDemExInfo(object obj, Melvitor.IExchange ex)
        {
            MapBlockDemExInfo value = (MapBlockDemExInfo)obj;

            if (value == null)
            {
                return;
            }

            value.BeforeMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ex.Exchange("BeforeMapBlockInfo", value.BeforeMapBlockInfo);
            value.AfterMapBlockInfo = (ZalreRen.Models.MapModels.MapBlockInfo)ex.Exchange("AfterMapBlockInfo", value.AfterMapBlockInfo);
            // The exchange may return a different list, which then replaces the field.
            value.Skills = (List<System.String>)ex.Exchange("Skills", value.Skills);
        }

        #endregion

        /// <summary>
        /// 分解前地块信息
        /// </summary>
        public MapBlockInfo BeforeMapBlockInfo;
        /// <summary>
        /// 分解后地块信息
        /// </summary>
        public MapBlockInfo AfterMapBlockInfo;
        /// <summary>
        /// 分解技能要求
        /// </summary>
        public List<String> Skills = new List<String>();
    };
}
