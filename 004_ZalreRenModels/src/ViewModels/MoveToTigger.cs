/*
 * A trigger kind that names a target map key and a MapKeyLocation. Because it derives from
 * MainNodeTigger, it can be stored in MainNode.Tigger. It has the same read, write, clone, compare
 * and exchange routines as MoveToEvent, minus the finish dialog. Its routines handle only these
 * two fields, since the abstract base declares none.
 */
using System;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 移动至指定点
    /// </summary>
	public partial class MoveToTigger : MainNodeTigger
	{
        /// <summary>
        /// 目标地图
        /// </summary>
		public String TargetMap;
        /// <summary>
        /// 目标位置
        /// </summary>
		public MapKeyLocation TargetPos;

        /// <summary>
        /// Resolves TargetMap as a MapConfigInfo; an object of another type becomes null through
        /// the as cast.
        /// </summary>
        public MapConfigInfo GetTargetMapObject()
        {
            return Melvitor.DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
        }


        public static object ReadMoveToTigger(IDataReader reader)
        {
            MoveToTigger instance = new MoveToTigger();
            instance.TargetMap = (String)ObjectType.ReadString(reader.Node("TargetMap"));
            instance.TargetPos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Read(reader.Node("TargetPos"));

            return instance;
        }

        /// <summary>
        /// Writing emits only the two fields; nothing here records that the object is a
        /// MoveToTigger.
        /// </summary>
        public static void WriteMoveToTigger(IDataWriter writer, object value)
        {
            MoveToTigger instance = (MoveToTigger)value;
            if (instance == null)
                return;

            ObjectType.WriteString(writer.Node("TargetMap"), instance.TargetMap);
            MapModelFormatter.MapKeyLocationTypeInfo.Write(writer.Node("TargetPos"), instance.TargetPos);
        }

        public static object CloneMoveToTigger(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source with autoNew set yields an empty trigger with both fields at their
                // defaults.
                return autoNew ? new MoveToTigger() : null;
            }

            MoveToTigger s = (MoveToTigger)source;
            MoveToTigger t = target != null ? (MoveToTigger)target : new MoveToTigger();

            t.TargetMap = s.TargetMap;
            // The location is cloned with a null target, so a reused t receives a fresh location
            // copy.
            t.TargetPos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Clone(s.TargetPos, null, autoNew);

            return t;
        }

        public static bool ObjectEqualsMoveToTigger(object obj1, object obj2)
        {
            MoveToTigger x = (MoveToTigger)obj1;
            MoveToTigger y = (MoveToTigger)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            // Equality needs the same map key text and a location that is equal by the map model
            // formatter's rule.
            if (x.TargetMap != y.TargetMap) return false;
            if (! MapModelFormatter.MapKeyLocationTypeInfo.ObjectEquals(x.TargetPos, y.TargetPos)) return false;

            return true;
        }

        public static void ExchangeMoveToTigger(object obj, IExchange ex)
        {
            MoveToTigger instance = (MoveToTigger)obj;
            if (instance == null)
                return;

            instance.TargetMap = (String)ex.Exchange("TargetMap", instance.TargetMap);
            instance.TargetPos = (MapKeyLocation)ex.Exchange("TargetPos", instance.TargetPos);

        }


	}
}
