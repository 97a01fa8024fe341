/*
 * Holds the single text line for a character event's result, with static read, write, clone,
 * value-compare and exchange routines that each handle only the Desc string.
 * CharactEventInfo.EndDescList holds elements of this type and reaches them through
 * CharactEventResultDescInfoTypeInfo.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Helpers;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 角色事件结果描述
    /// </summary>
    public class CharactEventResultDescInfo
    {
        // 描述
        public string Desc;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadCharactEventResultDescInfo(IDataReader reader)
        {
            // Returns a new object on each call; Desc takes whatever ReadString yields for its
            // node.
            CharactEventResultDescInfo value = new CharactEventResultDescInfo();
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteCharactEventResultDescInfo(IDataWriter writer, object value)
        {
            var obj = (CharactEventResultDescInfo)value;
            // A null object writes nothing, not even an empty Desc node.
            if (obj == null)
                return;
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneCharactEventResultDescInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharactEventResultDescInfo();
                }
                else
                {
                    return null;
                }
            }
            var src = (CharactEventResultDescInfo)source;
            // With a supplied target, its Desc is overwritten and that same instance is returned.
            var tar = target != null ? (CharactEventResultDescInfo)target : new CharactEventResultDescInfo();
            tar.Desc = src.Desc;
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsCharactEventResultDescInfo(object obj1, object obj2)
        {
            var typeObj1 = (CharactEventResultDescInfo)obj1;
            var typeObj2 = (CharactEventResultDescInfo)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            // Desc alone decides equality, so two separate objects with the same text are equal.
            if (typeObj1.Desc != typeObj2.Desc)   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeCharactEventResultDescInfo(object obj, IExchange ex)
        {
            var typeObj = (CharactEventResultDescInfo)obj;
            if (typeObj == null)
                return;
            // The exchanger's result must be a string or null, or the cast throws
            // InvalidCastException.
            typeObj.Desc = (string)ex.Exchange("Desc", typeObj.Desc);
        }
    }
}
