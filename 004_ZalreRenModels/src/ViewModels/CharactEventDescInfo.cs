/*
 * Holds one timed text line of a character event, a description and a display time in
 * milliseconds, with static read, write, clone, value-compare and exchange routines. Both fields
 * are plain values, so each routine handles them directly through ObjectType's string and Int32
 * helpers, with no nested type infos.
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
    /// 角色事件描述
    /// </summary>
    public class CharactEventDescInfo
    {
        // 描述
        public string Desc;
        // 显示时长（毫秒
        public int Millisecond;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadCharactEventDescInfo(IDataReader reader)
        {
            CharactEventDescInfo value = new CharactEventDescInfo();
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            // Millisecond is a 32-bit int, so its largest value is 2,147,483,647 ms, a little
            // under 25 days.
            value.Millisecond = ObjectType.ReadInt32(reader.Node("Millisecond"));
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteCharactEventDescInfo(IDataWriter writer, object value)
        {
            var obj = (CharactEventDescInfo)value;
            // A null object writes neither the Desc node nor the Millisecond node.
            if (obj == null)
                return;
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
            ObjectType.WriteInt32(writer.Node("Millisecond"), obj.Millisecond);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneCharactEventDescInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharactEventDescInfo();
                }
                else
                {
                    return null;
                }
            }
            var src = (CharactEventDescInfo)source;
            // Once the source is non-null, autoNew is not used, since neither field holds a nested
            // object to create.
            var tar = target != null ? (CharactEventDescInfo)target : new CharactEventDescInfo();
            // A string and an int are copied here, so the clone shares nothing mutable with the
            // source.
            tar.Desc = src.Desc;
            tar.Millisecond = src.Millisecond;
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsCharactEventDescInfo(object obj1, object obj2)
        {
            var typeObj1 = (CharactEventDescInfo)obj1;
            var typeObj2 = (CharactEventDescInfo)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (typeObj1.Desc != typeObj2.Desc)   return false;
            // With equal text, Millisecond values of 1500 and 1500 match, while 1500 and 1501 make
            // the objects unequal.
            if (typeObj1.Millisecond != typeObj2.Millisecond)   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeCharactEventDescInfo(object obj, IExchange ex)
        {
            var typeObj = (CharactEventDescInfo)obj;
            if (typeObj == null)
                return;
            typeObj.Desc = (string)ex.Exchange("Desc", typeObj.Desc);
            // The cast to int unboxes the exchanger's result; a null result throws
            // NullReferenceException.
            typeObj.Millisecond = (int)ex.Exchange("Millisecond", typeObj.Millisecond);
        }
    }
}
