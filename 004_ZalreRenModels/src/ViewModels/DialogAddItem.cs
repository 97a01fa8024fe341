/*
 * Describes a dialog step that gives the player a list of inventory items and holds two follow-up
 * steps, Next and OnBagNot, with static read, write, clone, value-compare and exchange routines.
 * Items go element by element through PlayerInventoryItemTypeInfo on InventoryModelFormatter. Both
 * follow-up steps are typed DialogBase and go through ObjectType's general object routines. Every
 * routine handles the fields in the order Info, Item, Next, OnBagNot.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Holds field values only; nothing in this class chooses between Next and OnBagNot.
    /// </summary>
    public class DialogAddItem : DialogBase
    {
        /// <summary>
        /// 对话基本信息
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// 道具列表
        /// </summary>
        public List<PlayerInventoryItem> Item = new List<PlayerInventoryItem>();
        /// <summary>
        /// 下一对话
        /// </summary>
        public DialogBase Next;
        /// <summary>
        /// 行囊剩位不足对话(超过道具容量数量)
        /// </summary>
        public DialogBase OnBagNot;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadDialogAddItem(IDataReader reader)
        {
            DialogAddItem value = new DialogAddItem();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            foreach(var eleReader in reader.Nodes("Item"))
            {
                // Items are read through the inventory formatter rather than ViewModelFormatter
                // and appended in stored order.
                value.Item.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(eleReader));
            }
            value.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            // OnBagNot is read after Next, in the same order Write emits them.
            value.OnBagNot = (DialogBase)ObjectType.ReadObject(reader.Node("OnBagNot"), null);
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteDialogAddItem(IDataWriter writer, object value)
        {
            var obj = (DialogAddItem)value;
            if (obj == null)
                return;
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            // When Item is null, an empty array node is still written, so the node is present for
            // readers and reads back as an empty list.
            if (obj.Item != null)
            {
                var arrayWriter = writer.Nodes("Item", obj.Item.Count);
                foreach(var ele in obj.Item)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), ele);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Item", 0).Finish();
            }
            ObjectType.WriteObject(writer.Node("Next"), obj.Next, false);
            // Both follow-up steps are written with the same false flag through the general object
            // writer.
            ObjectType.WriteObject(writer.Node("OnBagNot"), obj.OnBagNot, false);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneDialogAddItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogAddItem();
                }
                else
                {
                    return null;
                }
            }
            var src = (DialogAddItem)source;
            var tar = target != null ? (DialogAddItem)target : new DialogAddItem();
            tar.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
            // The target's list object is emptied and refilled with item clones, so with three
            // source items it ends up holding exactly three new item objects; both lists must be
            // non-null.
            tar.Item.Clear();
            foreach(var ori in src.Item)
            {
                tar.Item.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(ori, null, autoNew));
            }
            tar.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
            // Each follow-up step is cloned separately, each with a null target.
            tar.OnBagNot = ObjectType.Clone<DialogBase>(src.OnBagNot, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsDialogAddItem(object obj1, object obj2)
        {
            var typeObj1 = (DialogAddItem)obj1;
            var typeObj2 = (DialogAddItem)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(typeObj1.Info, typeObj2.Info))   return false;
            // Item counts must match before the loop, which then compares the items in pairs, in
            // order, through the inventory type info.
            if (typeObj1.Item.Count != typeObj2.Item.Count)   return false;
            for(int i=0;i<typeObj1.Item.Count;i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(typeObj1.Item[i], typeObj2.Item[i]))    return false;
            }
            if (!ObjectType.ObjectEquals(typeObj1.Next, typeObj2.Next))   return false;
            // Both follow-up steps must compare equal; a difference in either makes the whole step
            // unequal even when the items match.
            if (!ObjectType.ObjectEquals(typeObj1.OnBagNot, typeObj2.OnBagNot))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeDialogAddItem(object obj, IExchange ex)
        {
            var typeObj = (DialogAddItem)obj;
            if (typeObj == null)
                return;
            typeObj.Info = (DialogInfo)ex.Exchange("Info", typeObj.Info);
            // The exchange replaces the list reference as a whole and, below it, both follow-up
            // references under their node names.
            typeObj.Item = (List<PlayerInventoryItem>)ex.Exchange("Item", typeObj.Item);
            typeObj.Next = (DialogBase)ex.Exchange("Next", typeObj.Next);
            typeObj.OnBagNot = (DialogBase)ex.Exchange("OnBagNot", typeObj.OnBagNot);
        }
    }
}
