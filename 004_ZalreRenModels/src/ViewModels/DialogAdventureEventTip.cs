/*
 * Holds a dialog step whose only data is the follow-up step HasNot, with static read, write,
 * clone, value-compare and exchange routines. Unlike the other steps in this namespace it carries
 * no DialogInfo, so each routine handles just this one DialogBase field through ObjectType's
 * general object routines.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 奇遇事件提示
    /// </summary>
    public class DialogAdventureEventTip : DialogBase
    {
        /// <summary>
        /// 已无剩余角色
        /// </summary>
        public DialogBase HasNot;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadDialogAdventureEventTip(IDataReader reader)
        {
            // Only the HasNot node is read; no Info node is expected in the data.
            DialogAdventureEventTip value = new DialogAdventureEventTip();
            value.HasNot = (DialogBase)ObjectType.ReadObject(reader.Node("HasNot"), null);
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteDialogAdventureEventTip(IDataWriter writer, object value)
        {
            var obj = (DialogAdventureEventTip)value;
            if (obj == null)
                return;
            // For a non-null object exactly one node, HasNot, is written; a null object writes
            // none.
            ObjectType.WriteObject(writer.Node("HasNot"), obj.HasNot, false);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneDialogAdventureEventTip(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogAdventureEventTip();
                }
                else
                {
                    // With a null source and autoNew false, the result is null regardless of the
                    // target.
                    return null;
                }
            }
            var src = (DialogAdventureEventTip)source;
            var tar = target != null ? (DialogAdventureEventTip)target : new DialogAdventureEventTip();
            // A supplied target has its HasNot replaced by a separately cloned step and is
            // returned as the result.
            tar.HasNot = ObjectType.Clone<DialogBase>(src.HasNot, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsDialogAdventureEventTip(object obj1, object obj2)
        {
            var typeObj1 = (DialogAdventureEventTip)obj1;
            var typeObj2 = (DialogAdventureEventTip)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            // Equality rests entirely on the HasNot steps, as judged by ObjectType.ObjectEquals.
            if (!ObjectType.ObjectEquals(typeObj1.HasNot, typeObj2.HasNot))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeDialogAdventureEventTip(object obj, IExchange ex)
        {
            var typeObj = (DialogAdventureEventTip)obj;
            if (typeObj == null)
                return;
            // The exchanger's result must be a DialogBase or null, or the cast throws
            // InvalidCastException.
            typeObj.HasNot = (DialogBase)ex.Exchange("HasNot", typeObj.HasNot);
        }
    }
}
