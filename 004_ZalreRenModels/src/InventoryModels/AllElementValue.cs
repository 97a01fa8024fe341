/*
 * Holds seven integer counters: five elemental values plus All and Node. Single fields are reached
 * by an ItemElementTypes key, and whole records can be combined field by field. GetValue,
 * SetValue, Add and Multiply switch on the enum to reach one field, while the overloads that take
 * another AllElementValue work on all seven fields at once. CmpAndSetValue brings this instance in
 * line with another and returns the changed keys as a list that SetValues accepts, so a change set
 * taken from one copy can be applied to another. The static Read, Write, Clone, ObjectEquals and
 * Exchange helpers each list the same seven field names, so a new field must be added to every one
 * of them to be kept.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.InventoryModels
{
    public class AllElementValue
    {
        //五行+全元素值
        public int Gold;
        public int Wood;
        public int Water;
        public int Fire;
        public int Soil;
        /// <summary>
        /// GetValue and SetValue treat this like the five elements, but GetValueEx ignores this
        /// field and Node and returns the largest of the five elements instead.
        /// </summary>
        public int All;
        public int Node;//节点元素
              /// <summary>
              /// 获取数值
              /// </summary>
              /// <param name="type"></param>
              /// <returns></returns>
        public int GetValue(ItemElementTypes type)
        {
            // An enum value not matched below falls to the default and reads as 0, so callers
            // cannot tell an unknown key from a stored zero.
            switch (type)
            {
                case ItemElementTypes.Gold:
                    {
                        return Gold;
                    }
                case ItemElementTypes.Wood:
                    {
                        return Wood;
                    }
                case ItemElementTypes.Water:
                    {
                        return Water;
                    }
                case ItemElementTypes.Fire:
                    {
                        return Fire;
                    }
                case ItemElementTypes.Soil:
                    {
                        return Soil;
                    }
                case ItemElementTypes.All:
                    {
                        return All;
                    }
                case ItemElementTypes.Node:
                    {
                        return Node;
                    }
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 设置数值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void SetValue(ItemElementTypes type, int value)
        {
            // Unlike GetValue there is no default branch, so an unmatched type leaves every field
            // unchanged and raises no error.
            switch (type)
            {
                case ItemElementTypes.Gold:
                    {
                        Gold = value;
                        break;
                    }
                case ItemElementTypes.Wood:
                    {
                        Wood = value;
                        break;
                    }
                case ItemElementTypes.Water:
                    {
                        Water = value;
                        break;
                    }
                case ItemElementTypes.Fire:
                    {
                        Fire = value;
                        break;
                    }
                case ItemElementTypes.Soil:
                    {
                        Soil = value;
                        break;
                    }
                case ItemElementTypes.All:
                    {
                        All = value;
                        break;
                    }
                case ItemElementTypes.Node:
                    {
                        Node = value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 设置批量元素数值
        /// </summary>
        /// <param name="keyValues"></param>
        public void SetValues(List<(ItemElementTypes type, int value)> keyValues)
        {
            // Entries are applied in list order, so if the same type appears twice the later value
            // wins: [(Gold, 3), (Gold, 8)] leaves Gold at 8. An empty list changes nothing, and a
            // null list throws when foreach asks for its enumerator.
            foreach (var t in keyValues)
            {
                var type = t.type;
                var value = t.value;

                SetValue(type, value);
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void Add(ItemElementTypes type, int value)
        {
            // Works like SetValue but adds to the stored value. A negative value subtracts, and an
            // unmatched type is ignored. No clamping is applied, so a field can go below zero.
            switch (type)
            {
                case ItemElementTypes.Gold:
                    {
                        Gold += value;
                        break;
                    }
                case ItemElementTypes.Wood:
                    {
                        Wood += value;
                        break;
                    }
                case ItemElementTypes.Water:
                    {
                        Water += value;
                        break;
                    }
                case ItemElementTypes.Fire:
                    {
                        Fire += value;
                        break;
                    }
                case ItemElementTypes.Soil:
                    {
                        Soil += value;
                        break;
                    }
                case ItemElementTypes.All:
                    {
                        All += value;
                        break;
                    }
                case ItemElementTypes.Node:
                    {
                        Node += value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="value"></param>
        public void Add(AllElementValue value)
        {
            // Sums field by field, including All and Node: Gold 2 plus Gold 5 gives 7. The
            // argument must not be null, since each of its fields is read directly.
            Gold += value.Gold;
            Wood += value.Wood;
            Water += value.Water;
            Fire += value.Fire;
            Soil += value.Soil;
            All += value.All;
            Node += value.Node;
        }
        /// <summary>
        /// 清理
        /// </summary>
        public void Clear()
        {
            // Zeroes all seven fields, including All, which ResetValue leaves as it is.
            Gold = 0;
            Wood = 0;
            Water = 0;
            Fire = 0;
            Soil = 0;
            All = 0;
            Node = 0;
        }
        /// <summary>
        /// 乘以倍数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void Multiply(ItemElementTypes type, int value)
        {
            // Scales a single field in place. A factor of 0 zeroes it, and an unmatched type is
            // ignored.
            switch (type)
            {
                case ItemElementTypes.Gold:
                    {
                        Gold *= value;
                        break;
                    }
                case ItemElementTypes.Wood:
                    {
                        Wood *= value;
                        break;
                    }
                case ItemElementTypes.Water:
                    {
                        Water *= value;
                        break;
                    }
                case ItemElementTypes.Fire:
                    {
                        Fire *= value;
                        break;
                    }
                case ItemElementTypes.Soil:
                    {
                        Soil *= value;
                        break;
                    }
                case ItemElementTypes.All:
                    {
                        All *= value;
                        break;
                    }
                case ItemElementTypes.Node:
                    {
                        Node *= value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 乘以倍数
        /// </summary>
        /// <param name="value"></param>
        public void Multiply(AllElementValue value)
        {
            // Multiplies field by field rather than by one scalar: Gold 3 times Gold 4 gives 12. A
            // newly constructed multiplier has every field at 0, so passing one zeroes this whole
            // record. To keep a field unchanged, its multiplier must be 1.
            Gold *= value.Gold;
            Wood *= value.Wood;
            Water *= value.Water;
            Fire *= value.Fire;
            Soil *= value.Soil;
            All *= value.All;
            Node *= value.Node;
        }
        /// <summary>
        /// 比较元素数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<(ItemElementTypes type, int value)> CmpAndSetValue(AllElementValue value)
        {
            // Checks the fields in the fixed order Gold, Wood, Water, Fire, Soil, All, Node and
            // collects only those that differ. Each differing field is copied from the argument,
            // so afterwards this instance equals it field for field, and the list is empty when
            // nothing differed. For example, with this Gold 1, Fire 4 and the argument Gold 1,
            // Fire 6, the result is [(Fire, 6)] and Fire becomes 6.
            var value1 = new List<(ItemElementTypes type, int value)>();

            if (this.Gold != value.Gold)
            {
                this.Gold = value.Gold;
                value1.Add((ItemElementTypes.Gold, value.Gold));
            }
            if (this.Wood != value.Wood)
            {
                this.Wood = value.Wood;
                value1.Add((ItemElementTypes.Wood, value.Wood));
            }
            if (this.Water != value.Water)
            {
                this.Water = value.Water;
                value1.Add((ItemElementTypes.Water, value.Water));
            }
            if (this.Fire != value.Fire)
            {
                this.Fire = value.Fire;
                value1.Add((ItemElementTypes.Fire, value.Fire));
            }
            if (this.Soil != value.Soil)
            {
                this.Soil = value.Soil;
                value1.Add((ItemElementTypes.Soil, value.Soil));
            }
            if (this.All != value.All)
            {
                this.All = value.All;
                value1.Add((ItemElementTypes.All, value.All));
            }
            if (this.Node != value.Node)
            {
                this.Node = value.Node;
                value1.Add((ItemElementTypes.Node, value.Node));
            }

            return value1;
        }
        /// <summary>
        /// 重置数据
        /// </summary>
        public void ResetValue()
        {
            // Zeroes Node and the five elements but not All. Use Clear when All must be zeroed
            // too.
            Node = 0;
            Gold = 0;
            Wood = 0;
            Water = 0;
            Fire = 0;
            Soil = 0;
        }
        /// <summary>
        /// 对比五行元素数值是否均不低于指定数据
        /// </summary>
        /// <param name="e1">数据一</param>
        public bool ComparingElement(AllElementValue e1)
        {
            // Starts false, so a loop that visits no values returns false rather than true.
            var result = false;
            // Visits every enum value from Gold through Soil inclusive; All and Node are not
            // compared. A value in that range that matches no GetValue case reads as 0 on both
            // sides and so passes.
            for (var type = ItemElementTypes.Gold; type <= ItemElementTypes.Soil; type++)
            {
                var value = this.GetValue(type);
                var value1 = e1.GetValue(type);
                // A tie counts as meeting the other record's value, and the first value below it
                // ends the loop with false. For example, this Gold 5, Wood 2 against Gold 4, Wood
                // 3 passes Gold, fails at Wood, and returns false.
                if (value >= value1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// 获取数值，全元素或节点元素取五行元素中的最大值
        /// </summary>
        public int GetValueEx(ItemElementTypes type)
        {
            switch (type)
            {
                case ItemElementTypes.Gold:
                    {
                        return Gold;
                    }
                case ItemElementTypes.Wood:
                    {
                        return Wood;
                    }
                case ItemElementTypes.Water:
                    {
                        return Water;
                    }
                case ItemElementTypes.Fire:
                    {
                        return Fire;
                    }
                case ItemElementTypes.Soil:
                    {
                        return Soil;
                    }
                case ItemElementTypes.All:
                case ItemElementTypes.Node:
                    {
                        // The maximum starts at 0, so if every element is zero or negative the
                        // result is 0 rather than the largest negative value.
                        var score = 0;
                        // Visits each enum value from Gold up to but not including All. For
                        // example, Gold 3, Wood 7, Water 1, Fire 0, Soil 2 gives 7 for both All
                        // and Node, whatever those two fields hold.
                        for (var t = ItemElementTypes.Gold; t < ItemElementTypes.All; t++)
                        {
                            if (score < GetValue(t))
                            {
                                score = GetValue(t);
                            }
                        }

                        return score;
                    }
                default:
                    return 0;
            }
        }

        #region Object ReadAllElementValue(ISaveReader reader)

        /// <summary>
        /// Builds a new instance and fills each of the seven fields from a child node named after
        /// that field. These keys must match the ones WriteAllElementValue writes.
        /// </summary>
        public static object ReadAllElementValue(Melvitor.IDataReader reader)
        {
            AllElementValue obj = new AllElementValue();
            obj.Gold = (int)ObjectType.ReadInt32(reader.Node("Gold"));
            obj.Wood = (int)ObjectType.ReadInt32(reader.Node("Wood"));
            obj.Water = (int)ObjectType.ReadInt32(reader.Node("Water"));
            obj.Fire = (int)ObjectType.ReadInt32(reader.Node("Fire"));
            obj.Soil = (int)ObjectType.ReadInt32(reader.Node("Soil"));
            obj.All = (int)ObjectType.ReadInt32(reader.Node("All"));
            obj.Node = (int)ObjectType.ReadInt32(reader.Node("Node"));

            return obj;
        }

        #endregion

        #region void WriteAllElementValue(ISaveWriter writer, Object value)

        public static void WriteAllElementValue(Melvitor.IDataWriter writer, Object value)
        {
            // Casting a null value yields null, and the method returns without writing anything. A
            // value of another type makes the cast throw InvalidCastException.
            AllElementValue obj = (AllElementValue)value;
            if (obj == null)
            {
                return;
            }

            // Writes the seven fields under the same keys ReadAllElementValue reads, so a key must
            // be renamed on both sides together.
            ObjectType.WriteInt32(writer.Node("Gold"), (Int32)obj.Gold);
            ObjectType.WriteInt32(writer.Node("Wood"), (Int32)obj.Wood);
            ObjectType.WriteInt32(writer.Node("Water"), (Int32)obj.Water);
            ObjectType.WriteInt32(writer.Node("Fire"), (Int32)obj.Fire);
            ObjectType.WriteInt32(writer.Node("Soil"), (Int32)obj.Soil);
            ObjectType.WriteInt32(writer.Node("All"), (Int32)obj.All);
            ObjectType.WriteInt32(writer.Node("Node"), (Int32)obj.Node);
        }

        #endregion

        #region Object CloneAllElementValue(object source, object target, bool autoNew)

        public static object CloneAllElementValue(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between an all-zero instance and null.
            if (source == null)
            {
                if (autoNew)
                {
                    return new AllElementValue();
                }
                else
                {
                    return null;
                }
            }

            AllElementValue s = (AllElementValue)source;
            // A supplied target is overwritten in place and returned, so the caller's own object
            // changes. Otherwise the copy goes into a new instance, and a target of another type
            // makes the cast throw.
            AllElementValue t = target != null ? (AllElementValue)target : new AllElementValue();

            t.Gold = s.Gold;
            t.Wood = s.Wood;
            t.Water = s.Water;
            t.Fire = s.Fire;
            t.Soil = s.Soil;
            t.All = s.All;
            t.Node = s.Node;

            return t;
        }

        #endregion

        #region bool ObjectEqualsAllElementValue(object obj1, object obj2)

        public static bool ObjectEqualsAllElementValue(object obj1, object obj2)
        {
            AllElementValue s = (AllElementValue)obj1;
            AllElementValue t = (AllElementValue)obj2;

            // Two nulls are equal and exactly one null is unequal. Otherwise every field,
            // including All and Node, must match.
            if (s == null && t == null)
            {
                return true;
            }
            else if (s == null && t != null || s != null && t == null)
            {
                return false;
            }

            if (s.Gold != t.Gold) return false;
            if (s.Wood != t.Wood) return false;
            if (s.Water != t.Water) return false;
            if (s.Fire != t.Fire) return false;
            if (s.Soil != t.Soil) return false;
            if (s.All != t.All) return false;
            if (s.Node != t.Node) return false;

            return true;
        }

        #endregion

        #region void ExchangeAllElementValue(object obj, IExchange ex)

        public static void ExchangeAllElementValue(object obj, Melvitor.IExchange ex)
        {
            // A null object is skipped. Otherwise each field is passed to the exchange under its
            // name and replaced by whatever value the exchange returns, cast back to int.
            AllElementValue target = (AllElementValue)obj;
            if (target == null)
            {
                return;
            }

            target.Gold = (int)ex.Exchange("Gold", target.Gold);
            target.Wood = (int)ex.Exchange("Wood", target.Wood);
            target.Water = (int)ex.Exchange("Water", target.Water);
            target.Fire = (int)ex.Exchange("Fire", target.Fire);
            target.Soil = (int)ex.Exchange("Soil", target.Soil);
            target.All = (int)ex.Exchange("All", target.All);
            target.Node = (int)ex.Exchange("Node", target.Node);
        }

        #endregion

    }
}
