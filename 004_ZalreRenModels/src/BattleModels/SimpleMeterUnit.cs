/*
 * Records combat totals for one unit key: attack, being attacked and cure, plus whether the unit
 * is a monster. The static hooks read, write, clone, compare and exchange all five fields. Each
 * field goes under a node key equal to its field name, in the order Unit, Atk, BeAtk, Cure,
 * IsMonster. Nothing here adds to or alters the totals once they are set.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 记录的战斗单位信息
    /// </summary>
    public class SimpleMeterUnit
    {
        /// <summary>
        /// 战斗单位
        /// </summary>
        public String Unit;

        /// <summary>
        /// 攻击爽度
        /// </summary>
        public Int32 Atk;

        /// <summary>
        /// 被打爽度
        /// </summary>
        public Int32 BeAtk;

        /// <summary>
        /// 治疗爽度
        /// </summary>
        public Int32 Cure;

        /// <summary>
        /// 是否为怪物
        /// </summary>
        public Boolean IsMonster;

        #region Serializer Methods

        public static object ReadSimpleMeterUnit(IDataReader reader)
        {
            // Fields are read under the same keys WriteSimpleMeterUnit writes, so renaming one key
            // in only one hook breaks round-tripping.
            SimpleMeterUnit obj = new SimpleMeterUnit();

            obj.Unit = ObjectType.ReadString(reader.Node("Unit"));
            obj.Atk = ObjectType.ReadInt32(reader.Node("Atk"));
            obj.BeAtk = ObjectType.ReadInt32(reader.Node("BeAtk"));
            obj.Cure = ObjectType.ReadInt32(reader.Node("Cure"));
            obj.IsMonster = ObjectType.ReadBoolean(reader.Node("IsMonster"));
            return obj;
        }

        public static void WriteSimpleMeterUnit(IDataWriter writer, object value)
        {
            SimpleMeterUnit obj = (SimpleMeterUnit)value;
            // A null value writes nothing.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Unit"), obj.Unit);
            ObjectType.WriteInt32(writer.Node("Atk"), obj.Atk);
            ObjectType.WriteInt32(writer.Node("BeAtk"), obj.BeAtk);
            ObjectType.WriteInt32(writer.Node("Cure"), obj.Cure);
            ObjectType.WriteBoolean(writer.Node("IsMonster"), obj.IsMonster);
        }

        public static object CloneSimpleMeterUnit(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew gives either a default instance or null. The default has
                // a null Unit, zero totals and IsMonster false.
                if (autoNew) return new SimpleMeterUnit();
                return null;
            }

            else
            {
                SimpleMeterUnit src = (SimpleMeterUnit)source;
                // A supplied target is reused and overwritten in place.
                SimpleMeterUnit dest = target != null ? (SimpleMeterUnit)target : new SimpleMeterUnit();

                dest.Unit = src.Unit;
                dest.Atk = src.Atk;
                dest.BeAtk = src.BeAtk;
                dest.Cure = src.Cure;
                dest.IsMonster = src.IsMonster;
                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsSimpleMeterUnit(object obj1, object obj2)
        {
            SimpleMeterUnit src = (SimpleMeterUnit)obj1;
            SimpleMeterUnit dest = (SimpleMeterUnit)obj2;

            if (src == null && dest == null) return true;
            if (src == null || dest == null) return false;

            // All five fields must match, and Unit is compared by string value. Two records for
            // the same unit with Atk 10 and Atk 12 are therefore unequal.
            if (src.Unit != dest.Unit) return false;
            if (src.Atk != dest.Atk) return false;
            if (src.BeAtk != dest.BeAtk) return false;
            if (src.Cure != dest.Cure) return false;
            if (src.IsMonster != dest.IsMonster) return false;

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeSimpleMeterUnit(object obj, IExchange ex)
        {
            SimpleMeterUnit dest = (SimpleMeterUnit)obj;
            if (dest == null) return;

            // Each field takes the exchanged value under its own name. The casts require the
            // exchange to return the matching type, or unboxing throws.
            dest.Unit = (String)ex.Exchange("Unit", dest.Unit);
            dest.Atk = (Int32)ex.Exchange("Atk", dest.Atk);
            dest.BeAtk = (Int32)ex.Exchange("BeAtk", dest.BeAtk);
            dest.Cure = (Int32)ex.Exchange("Cure", dest.Cure);
            dest.IsMonster = (Boolean)ex.Exchange("IsMonster", dest.IsMonster);
        }

        #endregion
    }
}
