/*
 * Describes one node of a chain. It holds a polymorphic trigger object, a nested MoveToEvent, and
 * three string keys that point to a dialog, a quest and the next node. The Get methods turn those
 * keys into objects through Melvitor.DataStorage, so NextNode links one MainNode to another. Read,
 * Write, Clone, ObjectEquals and Exchange handle the strings directly. They hand Tigger to
 * ObjectType's generic routines and Move to ViewModelFormatter.MoveToEventTypeInfo.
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
    /// 主线节点
    /// </summary>
	public partial class MainNode
	{
        /// <summary>
        /// 触发条件
        /// </summary>
		public MainNodeTigger Tigger;
        /// <summary>
        /// 对话内容
        /// </summary>
		public String Dialog;
        /// <summary>
        /// 移动至指定点
        /// </summary>
		public MoveToEvent Move;
        /// <summary>
        /// 检查任务状态
        /// </summary>
		public String CheckQuest;
        /// <summary>
        /// 后继节点
        /// </summary>
		public String NextNode;

        /// <summary>
        /// Each lookup pairs the stored key with the expected type; the as cast gives null when the
        /// object found is of another type.
        /// </summary>
        public DialogBase GetDialogObject()
        {
            return Melvitor.DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
        }
        public QuestInfo GetCheckQuestObject()
        {
            return Melvitor.DataStorage.GetObject(CheckQuest, typeof(QuestInfo)) as QuestInfo;
        }
        /// <summary>
        /// Returns the successor node, so repeated calls move along the chain one node at a time.
        /// </summary>
        public MainNode GetNextNodeObject()
        {
            return Melvitor.DataStorage.GetObject(NextNode, typeof(MainNode)) as MainNode;
        }


        public static object ReadMainNode(IDataReader reader)
        {
            MainNode instance = new MainNode();
            // Tigger's declared type is abstract, so it goes through ObjectType.ReadObject rather
            // than a fixed reader and is then cast. The cast throws if the returned object is not
            // a MainNodeTigger.
            instance.Tigger = (MainNodeTigger)ObjectType.ReadObject(reader.Node("Tigger"), null);
            instance.Dialog = (String)ObjectType.ReadString(reader.Node("Dialog"));
            instance.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Read(reader.Node("Move"));
            instance.CheckQuest = (String)ObjectType.ReadString(reader.Node("CheckQuest"));
            instance.NextNode = (String)ObjectType.ReadString(reader.Node("NextNode"));

            return instance;
        }

        public static void WriteMainNode(IDataWriter writer, object value)
        {
            MainNode instance = (MainNode)value;
            if (instance == null)
                return;

            ObjectType.WriteObject(writer.Node("Tigger"), instance.Tigger, false);
            ObjectType.WriteString(writer.Node("Dialog"), instance.Dialog);
            ViewModelFormatter.MoveToEventTypeInfo.Write(writer.Node("Move"), instance.Move);
            ObjectType.WriteString(writer.Node("CheckQuest"), instance.CheckQuest);
            ObjectType.WriteString(writer.Node("NextNode"), instance.NextNode);
        }

        public static object CloneMainNode(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MainNode() : null;
            }

            MainNode s = (MainNode)source;
            MainNode t = target != null ? (MainNode)target : new MainNode();

            // Nested objects are cloned with a null target. Even when t is reused, its old Tigger
            // and Move are replaced by new copies rather than filled in place, and autoNew is
            // passed down to both clones.
            t.Tigger = ObjectType.Clone<MainNodeTigger>(s.Tigger, null, autoNew);
            t.Dialog = s.Dialog;
            t.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Clone(s.Move, null, autoNew);
            t.CheckQuest = s.CheckQuest;
            t.NextNode = s.NextNode;

            return t;
        }

        public static bool ObjectEqualsMainNode(object obj1, object obj2)
        {
            MainNode x = (MainNode)obj1;
            MainNode y = (MainNode)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            // Tigger and Move go through the shared equality helpers, while the three keys are
            // compared as text. The keys are not resolved, so two nodes naming the same dialog key
            // are equal whatever that dialog holds.
            if (! ObjectType.ObjectEquals(x.Tigger, y.Tigger)) return false;
            if (x.Dialog != y.Dialog) return false;
            if (! ViewModelFormatter.MoveToEventTypeInfo.ObjectEquals(x.Move, y.Move)) return false;
            if (x.CheckQuest != y.CheckQuest) return false;
            if (x.NextNode != y.NextNode) return false;

            return true;
        }

        public static void ExchangeMainNode(object obj, IExchange ex)
        {
            MainNode instance = (MainNode)obj;
            if (instance == null)
                return;

            instance.Tigger = (MainNodeTigger)ex.Exchange("Tigger", instance.Tigger);
            instance.Dialog = (String)ex.Exchange("Dialog", instance.Dialog);
            // Move is exchanged as a whole object under one name, like Tigger, rather than field
            // by field.
            instance.Move = (MoveToEvent)ex.Exchange("Move", instance.Move);
            instance.CheckQuest = (String)ex.Exchange("CheckQuest", instance.CheckQuest);
            instance.NextNode = (String)ex.Exchange("NextNode", instance.NextNode);

        }


	}
}
