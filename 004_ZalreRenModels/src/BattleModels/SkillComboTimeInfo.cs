/*
 * Holds a minimum and a maximum interval, Minm and Maxm, for a skill combo. The usual static hooks
 * read, write, clone, compare and exchange them under the node keys "Minm" and "Maxm". Both values
 * are stored as given; nothing here checks that Minm does not exceed Maxm, and nothing states
 * their unit.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能连击时间信息
    /// </summary>
    public class SkillComboTimeInfo
    {
        /// <summary>
        /// 最小间隔
        /// </summary>
        public Int32 Minm;

        /// <summary>
        /// 最大间隔
        /// </summary>
        public Int32 Maxm;

        #region Serializer Methods

        public static object ReadSkillComboTimeInfo(IDataReader reader)
        {
            // Each bound is read from its own node, using the keys the write below uses, so values
            // round-trip.
            SkillComboTimeInfo obj = new SkillComboTimeInfo();

            obj.Minm = ObjectType.ReadInt32(reader.Node("Minm"));
            obj.Maxm = ObjectType.ReadInt32(reader.Node("Maxm"));
            return obj;
        }

        public static void WriteSkillComboTimeInfo(IDataWriter writer, object value)
        {
            SkillComboTimeInfo obj = (SkillComboTimeInfo)value;
            // A null value writes nothing.
            if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("Minm"), obj.Minm);
            ObjectType.WriteInt32(writer.Node("Maxm"), obj.Maxm);
        }

        public static object CloneSkillComboTimeInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A default instance has both bounds at 0.
                if (autoNew) return new SkillComboTimeInfo();
                return null;
            }

            else
            {
                SkillComboTimeInfo src = (SkillComboTimeInfo)source;
                // Overwrites and returns a supplied target, or else builds a new one.
                SkillComboTimeInfo dest = target != null ? (SkillComboTimeInfo)target : new SkillComboTimeInfo();

                dest.Minm = src.Minm;
                dest.Maxm = src.Maxm;
                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsSkillComboTimeInfo(object obj1, object obj2)
        {
            SkillComboTimeInfo src = (SkillComboTimeInfo)obj1;
            SkillComboTimeInfo dest = (SkillComboTimeInfo)obj2;

            if (src == null && dest == null) return true;
            if (src == null || dest == null) return false;

            // Equal only when both bounds match, so (100, 300) against (100, 400) is false.
            if (src.Minm != dest.Minm) return false;
            if (src.Maxm != dest.Maxm) return false;

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeSkillComboTimeInfo(object obj, IExchange ex)
        {
            SkillComboTimeInfo dest = (SkillComboTimeInfo)obj;
            if (dest == null) return;

            // Each bound is replaced by the exchanged value; unboxing to Int32 throws if another
            // type comes back.
            dest.Minm = (Int32)ex.Exchange("Minm", dest.Minm);
            dest.Maxm = (Int32)ex.Exchange("Maxm", dest.Maxm);
        }

        #endregion
    }
}
