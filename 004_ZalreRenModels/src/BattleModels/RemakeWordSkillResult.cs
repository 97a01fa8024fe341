/*
 * Carries one integer count, FreeNum, as the result of a skill operation. It also holds the static
 * hooks the Melvitor data layer calls to read it from an IDataReader, write it to an IDataWriter,
 * clone it, compare it by value and exchange it through IExchange. Every hook addresses the field
 * under the node key "FreeNum", so that key has to stay the same in all of them for data to
 * round-trip.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 重组词条技能的结果
    /// </summary>
    public class RemakeWordSkillResult
    {
        /// <summary>
        /// 免费次数
        /// </summary>
        public Int32 FreeNum;

        #region Serializer Methods

        /// <summary>
        /// Builds a fresh instance and fills FreeNum from the child node "FreeNum", the same key
        /// WriteRemakeWordSkillResult uses.
        /// </summary>
        public static object ReadRemakeWordSkillResult(IDataReader reader)
        {
            RemakeWordSkillResult obj = new RemakeWordSkillResult();

            obj.FreeNum = ObjectType.ReadInt32(reader.Node("FreeNum"));
            return obj;
        }

        public static void WriteRemakeWordSkillResult(IDataWriter writer, object value)
        {
            RemakeWordSkillResult obj = (RemakeWordSkillResult)value;
            // A null value writes nothing rather than throwing.
            if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("FreeNum"), obj.FreeNum);
        }

        public static object CloneRemakeWordSkillResult(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default instance, with FreeNum 0, and
            // null.
            if (source == null)
            {
                if (autoNew) return new RemakeWordSkillResult();
                return null;
            }

            else
            {
                RemakeWordSkillResult src = (RemakeWordSkillResult)source;
                // A supplied target is overwritten in place and returned, so callers can reuse an
                // existing object; otherwise a new one is made.
                RemakeWordSkillResult dest = target != null ? (RemakeWordSkillResult)target : new RemakeWordSkillResult();

                dest.FreeNum = src.FreeNum;
                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsRemakeWordSkillResult(object obj1, object obj2)
        {
            RemakeWordSkillResult src = (RemakeWordSkillResult)obj1;
            RemakeWordSkillResult dest = (RemakeWordSkillResult)obj2;

            // Two nulls count as equal and one null as unequal; otherwise FreeNum alone decides,
            // so 3 against 3 gives true.
            if (src == null && dest == null) return true;
            if (src == null || dest == null) return false;

            if (src.FreeNum != dest.FreeNum) return false;

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeRemakeWordSkillResult(object obj, IExchange ex)
        {
            RemakeWordSkillResult dest = (RemakeWordSkillResult)obj;
            if (dest == null) return;

            // The value the exchange returns replaces the field, under the same "FreeNum" key as
            // read and write.
            dest.FreeNum = (Int32)ex.Exchange("FreeNum", dest.FreeNum);
        }

        #endregion
    }
}
