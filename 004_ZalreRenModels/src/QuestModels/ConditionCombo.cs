/*
 * A quest condition that is fed by FightCombo events. It returns the event's combo count when the
 * event's combo Type matches the configured Type, and 0 for any other type. The static helpers
 * persist, copy, compare and exchange the two fields Type and Desc.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 连击任务
    /// </summary>
    public class ConditionCombo : QuestCondition
    {
        /// <summary>
        /// 类型
        /// </summary>
        public int Type;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;


        /// <summary>
        /// 关联的事件Key
        /// </summary>
        public override IEnumerable<string> EventKeys
            => new List<string> { CoreFunction.FightCombo };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // This is an unboxing cast, so the Type argument must be a boxed int.
            var type = (int)context.GetArgument("Type");
            if(Type != type)
            {
                // Combos of any other type contribute nothing.
                return 0;
            }

            var count = (int)context.GetArgument("Count");
            // The count is returned unchanged, with no cap. For example, with Type 2, an event of
            // type 2 with Count 15 returns 15, and an event of type 1 returns 0.
            return count;
        }


        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionCombo(IDataReader reader)
        {
            // Builds a new instance from the Type and Desc nodes.
            var value = new ConditionCombo();
            value.Type = ObjectType.ReadInt32(reader.Node("Type"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionCombo(IDataWriter writer, object value)
        {
            var v = (ConditionCombo)value;


            // Skips writing when given null. A non-ConditionCombo value makes the cast above
            // throw.
            if (v == null)
                return;

            ObjectType.WriteInt32(writer.Node("Type"), v.Type);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionCombo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionCombo() : null;
            }

            var src = (ConditionCombo)source;
            // Copies into the given target when there is one; otherwise it creates a new instance.
            var v = (ConditionCombo)target ?? new ConditionCombo();


            v.Type = src.Type;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionCombo(object obj1, object obj2)
        {
            var l = (ConditionCombo)obj1;
            var r = (ConditionCombo)obj2;

            // Both null counts as equal, and one null counts as unequal. Otherwise Type and Desc
            // must both match.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.Type != r.Type) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionCombo(object obj, IExchange ex)
        {
            var v = (ConditionCombo)obj;

            if(v == null)
                return;

            // The exchanged Type must come back as a boxed int, or the cast throws.
            v.Type = (int)ex.Exchange("Type", v.Type);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
