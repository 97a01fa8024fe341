/*
 * Describes a move to a point: a map key, a MapKeyLocation and a dialog key for completion. The
 * getters resolve the two keys through Melvitor.DataStorage. The static routines read, write,
 * copy, compare and exchange the fields; they hand TargetPos to
 * MapModelFormatter.MapKeyLocationTypeInfo and keep the keys as strings. MainNode holds one of
 * these in its Move field.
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
	public partial class MoveToEvent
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
        /// 完成显示对话
        /// </summary>
		public String FinishDialog;

        /// <summary>
        /// Both getters give null through the as cast when the object found is of another type.
        /// </summary>
        public MapConfigInfo GetTargetMapObject()
        {
            return Melvitor.DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
        }
        public DialogBase GetFinishDialogObject()
        {
            return Melvitor.DataStorage.GetObject(FinishDialog, typeof(DialogBase)) as DialogBase;
        }


        public static object ReadMoveToEvent(IDataReader reader)
        {
            MoveToEvent instance = new MoveToEvent();
            instance.TargetMap = (String)ObjectType.ReadString(reader.Node("TargetMap"));
            instance.TargetPos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Read(reader.Node("TargetPos"));
            instance.FinishDialog = (String)ObjectType.ReadString(reader.Node("FinishDialog"));

            return instance;
        }

        public static void WriteMoveToEvent(IDataWriter writer, object value)
        {
            MoveToEvent instance = (MoveToEvent)value;
            if (instance == null)
                return;

            ObjectType.WriteString(writer.Node("TargetMap"), instance.TargetMap);
            // The nested location is written under TargetPos between the two strings, matching the
            // order Read uses.
            MapModelFormatter.MapKeyLocationTypeInfo.Write(writer.Node("TargetPos"), instance.TargetPos);
            ObjectType.WriteString(writer.Node("FinishDialog"), instance.FinishDialog);
        }

        public static object CloneMoveToEvent(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MoveToEvent() : null;
            }

            MoveToEvent s = (MoveToEvent)source;
            MoveToEvent t = target != null ? (MoveToEvent)target : new MoveToEvent();

            t.TargetMap = s.TargetMap;
            // TargetPos is cloned with a null target, so a reused t gets a fresh location copy
            // instead of having its old one filled in; autoNew is passed through to that clone.
            t.TargetPos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Clone(s.TargetPos, null, autoNew);
            t.FinishDialog = s.FinishDialog;

            return t;
        }

        public static bool ObjectEqualsMoveToEvent(object obj1, object obj2)
        {
            MoveToEvent x = (MoveToEvent)obj1;
            MoveToEvent y = (MoveToEvent)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            if (x.TargetMap != y.TargetMap) return false;
            // The location is compared through the map model formatter, while both keys are
            // compared as text; the first mismatch returns false.
            if (! MapModelFormatter.MapKeyLocationTypeInfo.ObjectEquals(x.TargetPos, y.TargetPos)) return false;
            if (x.FinishDialog != y.FinishDialog) return false;

            return true;
        }

        public static void ExchangeMoveToEvent(object obj, IExchange ex)
        {
            MoveToEvent instance = (MoveToEvent)obj;
            if (instance == null)
                return;

            instance.TargetMap = (String)ex.Exchange("TargetMap", instance.TargetMap);
            // The location is exchanged as one value under TargetPos, and the cast throws if
            // Exchange returns an object that is not a MapKeyLocation.
            instance.TargetPos = (MapKeyLocation)ex.Exchange("TargetPos", instance.TargetPos);
            instance.FinishDialog = (String)ex.Exchange("FinishDialog", instance.FinishDialog);

        }


	}
}
