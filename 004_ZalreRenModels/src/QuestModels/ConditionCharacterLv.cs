/*
 * A quest condition that is met when a character's level reaches TargetLv. The level it checks is
 * not read from player data; it is a private counter that only SetCurLv changes, so the level must
 * be pushed in through SetCurLv before CheckCondition gives a useful answer. The condition listens
 * for the CharacterLvUp event and reports its result as an actual value. The static read, write,
 * clone, equality and exchange helpers cover TargetCharacter, TargetLv and Desc, but they do not
 * cover that counter.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 角色升级
    /// </summary>
    public class ConditionCharacterLv : QuestCondition
    {
        /// <summary>
        /// 角色对象
        /// </summary>
        public string TargetCharacter;
        /// <summary>
        /// 目标等级
        /// </summary>
        public int TargetLv;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;


        /// <summary>
        /// 是否数值判断
        /// </summary>
        public override bool ActualValueMode => true;

        /// <summary>
        /// 关联的事件Key
        /// </summary>
        public override IEnumerable<string> EventKeys
            => new List<string> { CoreFunction.CharacterLvUp };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // Returns 1 once curLv is at or above TargetLv and 0 before that. For example, with
            // TargetLv 10, a curLv of 9 gives 0, and a curLv of 10 or 12 gives 1. None of the
            // arguments is read, so the answer depends only on the last value given to SetCurLv.
            return TargetLv > curLv ? 0 : 1;
        }

        /// <summary>
        /// 设置当前等级
        /// </summary>
        public void SetCurLv(int lv)
        {
            // This is the only place curLv changes, and the value stays until the next call.
            curLv = lv;
        }

        /// <summary>
        /// 读取目标角色
        /// </summary>
        public CharacterInfo GetTargetCharacterObject()
        {
            // Looks up the TargetCharacter key in DataStorage. The as cast yields null when the
            // stored object is not a CharacterInfo.
            return DataStorage.GetObject(TargetCharacter, typeof(CharacterInfo)) as CharacterInfo;
        }

        /// <summary>
        /// Starts at 0, so any positive TargetLv gives 0 until SetCurLv is called. It is not read,
        /// written, cloned, compared or exchanged, so a reloaded or copied condition starts at 0
        /// again.
        /// </summary>
        private int curLv = 0;

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionCharacterLv(IDataReader reader)
        {
            // Builds a new instance from the three named nodes, which leaves curLv at its default
            // of 0.
            var value = new ConditionCharacterLv();
            value.TargetCharacter = ObjectType.ReadString(reader.Node("TargetCharacter"));
            value.TargetLv = ObjectType.ReadInt32(reader.Node("TargetLv"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionCharacterLv(IDataWriter writer, object value)
        {
            // The direct cast throws if the value is of another type. A null value passes the cast
            // and then returns without writing anything.
            var v = (ConditionCharacterLv)value;


            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetCharacter"), v.TargetCharacter);
            ObjectType.WriteInt32(writer.Node("TargetLv"), v.TargetLv);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionCharacterLv(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                // For a null source, autoNew chooses between returning a blank instance and
                // returning null.
                return autoNew ? new ConditionCharacterLv() : null;
            }

            var src = (ConditionCharacterLv)source;
            // Fills the given target when there is one, so callers can copy into an existing
            // object; otherwise it allocates a new one. The target's curLv is left as it was.
            var v = (ConditionCharacterLv)target ?? new ConditionCharacterLv();


            v.TargetCharacter = src.TargetCharacter;
            v.TargetLv = src.TargetLv;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionCharacterLv(object obj1, object obj2)
        {
            var l = (ConditionCharacterLv)obj1;
            var r = (ConditionCharacterLv)obj2;

            // Two nulls count as equal, and exactly one null counts as unequal.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetCharacter != r.TargetCharacter) return false;
            if (l.TargetLv != r.TargetLv) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionCharacterLv(object obj, IExchange ex)
        {
            var v = (ConditionCharacterLv)obj;

            if(v == null)
                return;

            // Each field is handed to the exchanger under its node name and replaced by what comes
            // back. The cast requires the exchanger to return the same type.
            v.TargetCharacter = (string)ex.Exchange("TargetCharacter", v.TargetCharacter);
            v.TargetLv = (int)ex.Exchange("TargetLv", v.TargetLv);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
