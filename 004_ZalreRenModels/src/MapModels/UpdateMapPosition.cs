/*
 * Describes one move of the character on the map: the destination cell, the movement points spent,
 * the map area type and the fog cells the move uncovered, as Int2 coordinates. The static Read,
 * Write, Clone, ObjectEquals and Exchange functions handle these five fields in the same order.
 * The fog list goes through CoreModelFormatter's Int2 formatter for each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 更新地图上的角色位置事件对象
    /// </summary>
    public class UpdateMapPosition
    {
        /// <summary>
        /// 目的的地图格子U
        /// </summary>
        public int CharacterU;

        /// <summary>
        /// 目的的地图格子V
        /// </summary>
        public int CharacterV;

        /// <summary>
        /// 消耗的移动点数
        /// </summary>
        public int Steps;

        /// <summary>
        /// 所在的地图区域
        /// </summary>
        public MapAreaType MapArea;

        /// <summary>
        /// 本次移动揭开的迷雾
        /// </summary>
        public List<Int2> FogsOpened = new List<Int2>();



        /// <summary>
        /// Fog cells are appended to the list made by the field initializer, one per child node of
        /// FogsOpened.
        /// </summary>
        public static object ReadUpdateMapPosition(IDataReader reader)
        {
            var obj = new UpdateMapPosition();


            obj.CharacterU = ObjectType.ReadInt32(reader.Node(@"CharacterU"));
            obj.CharacterV = ObjectType.ReadInt32(reader.Node(@"CharacterV"));
            obj.Steps = ObjectType.ReadInt32(reader.Node(@"Steps"));
            obj.MapArea = (MapAreaType)ObjectType.ReadEnum(reader.Node(@"MapArea"), typeof(MapAreaType));
            foreach(var pReader in reader.Nodes(@"FogsOpened"))
            {
                obj.FogsOpened.Add((Int2)ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Read(pReader));
            }

            return obj;
        }

        public static void WriteUpdateMapPosition(IDataWriter writer, object value)
        {
            var obj = (UpdateMapPosition)value;
            // A null value returns before any node is written.
            if (obj == null)
                return;

            ObjectType.WriteInt32(writer.Node(@"CharacterU"), obj.CharacterU);
            ObjectType.WriteInt32(writer.Node(@"CharacterV"), obj.CharacterV);
            ObjectType.WriteInt32(writer.Node(@"Steps"), obj.Steps);
            ObjectType.WriteEnum(writer.Node(@"MapArea"), obj.MapArea);
            // A null FogsOpened is still written as an array node with count 0, so the node is
            // always present.
            if(obj.FogsOpened != null)
            {
                var arrayWriter = writer.Nodes(@"FogsOpened", obj.FogsOpened.Count);
                foreach(var pObj in obj.FogsOpened)
                {
                    ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Write(arrayWriter.Item(), pObj);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"FogsOpened", 0).Finish();
            }
        }

        public static object CloneUpdateMapPosition(object source, object target, bool autoNew)
        {
            // With no source, the target is ignored, and autoNew decides between a fresh default
            // instance and null.
            if (source == null)
            {
                if (autoNew)
                    return new UpdateMapPosition();
                else
                    return null;
            }

            var sourceObj = (UpdateMapPosition)source;
            var targetObj = target != null ? (UpdateMapPosition)target : new UpdateMapPosition();


            targetObj.CharacterU = sourceObj.CharacterU;
            targetObj.CharacterV = sourceObj.CharacterV;
            targetObj.Steps = sourceObj.Steps;
            targetObj.MapArea = sourceObj.MapArea;
            // An existing target keeps its own list instance, which is cleared and refilled with a
            // clone of each Int2.
            targetObj.FogsOpened.Clear();
            foreach(var pObj in sourceObj.FogsOpened)
            {
                targetObj.FogsOpened.Add((Int2)ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Clone(pObj, null, autoNew));
            }

            return targetObj;
        }

        public static bool ObjectEqualsUpdateMapPosition(object obj1, object obj2)
        {
            UpdateMapPosition sourceObj = (UpdateMapPosition)obj1;
            UpdateMapPosition checkObj = (UpdateMapPosition)obj2;

            // Two nulls are equal and one null is not; otherwise the fields must match and the fog
            // cells must be equal pairwise in the same order, so the same cells listed in another
            // order compare unequal.
            if(sourceObj == null && checkObj == null)
                return true;
            if(sourceObj == null || checkObj == null)
                return false;

            if(sourceObj.CharacterU != checkObj.CharacterU) return false;
            if(sourceObj.CharacterV != checkObj.CharacterV) return false;
            if(sourceObj.Steps != checkObj.Steps) return false;
            if(sourceObj.MapArea != checkObj.MapArea) return false;
            if(sourceObj.FogsOpened.Count != checkObj.FogsOpened.Count) return false;
            for(int index0=0;index0<sourceObj.FogsOpened.Count;index0++)
            {
                if(!ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.ObjectEquals(sourceObj.FogsOpened[index0], checkObj.FogsOpened[index0])) return false;
            }

            return true;
        }

        /// <summary>
        /// Each field is replaced by what the exchange returns under its name; FogsOpened takes the
        /// returned list reference.
        /// </summary>
        public static void ExchangeUpdateMapPosition(object obj, IExchange ex)
        {
            UpdateMapPosition strObj = (UpdateMapPosition)obj;
            if (strObj == null)
                return;


            strObj.CharacterU = (int)ex.Exchange(@"CharacterU", strObj.CharacterU);
            strObj.CharacterV = (int)ex.Exchange(@"CharacterV", strObj.CharacterV);
            strObj.Steps = (int)ex.Exchange(@"Steps", strObj.Steps);
            strObj.MapArea = (MapAreaType)ex.Exchange(@"MapArea", strObj.MapArea);
            strObj.FogsOpened = (List<Int2>)ex.Exchange(@"FogsOpened", strObj.FogsOpened);
        }


    }
}
