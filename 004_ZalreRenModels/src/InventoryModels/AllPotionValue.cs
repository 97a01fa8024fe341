/*
 * Holds twelve integer potion attributes, each reachable by an ItemPotionTypes key, with
 * arithmetic that works on one field or on whole records. The keyed methods switch on the enum to
 * reach one field, while the overloads that take another AllPotionValue touch all twelve fields in
 * declaration order. CmpAndSetValue copies the differing fields from another record and returns
 * them as key and value pairs that SetValues accepts, so detected changes can be applied to a
 * second copy. The static Read, Write, Clone, ObjectEquals and Exchange helpers each list the
 * twelve fields by name, and the key strings used for reading, writing and exchange must stay
 * identical for stored data to load back.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.InventoryModels
{
    public class AllPotionValue
    {
        //药剂属性值
        public int Strong;
        /// <summary>
        /// Hp, HpMax and HpAdd are separate counters. Nothing in this class links them, so Hp is
        /// never limited by HpMax here.
        /// </summary>
        public int Hp;
        public int HpMax;
        public int HpAdd;
        public int Mp;
        /// <summary>
        /// Atk, Def and Speed are also stored apart from their Add counterparts, and no method here
        /// combines a base value with its addition.
        /// </summary>
        public int Atk;
        public int AtkAdd;
        public int Def;
        public int DefAdd;
        public int Speed;
        public int SpeedAdd;
        public int Exp;
        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetValue(ItemPotionTypes type)
        {
            // Unmatched enum values take the default branch and read as 0, the same as a field
            // holding zero.
            switch (type)
            {
                case ItemPotionTypes.Strong:
                    {
                        return Strong;
                    }
                case ItemPotionTypes.Hp:
                    {
                        return Hp;
                    }
                case ItemPotionTypes.HpMax:
                    {
                        return HpMax;
                    }
                case ItemPotionTypes.HpAdd:
                    {
                        return HpAdd;
                    }
                case ItemPotionTypes.Mp:
                    {
                        return Mp;
                    }
                case ItemPotionTypes.Atk:
                    {
                        return Atk;
                    }
                case ItemPotionTypes.AtkAdd:
                    {
                        return AtkAdd;
                    }
                case ItemPotionTypes.Def:
                    {
                        return Def;
                    }
                case ItemPotionTypes.DefAdd:
                    {
                        return DefAdd;
                    }
                case ItemPotionTypes.Speed:
                    {
                        return Speed;
                    }
                case ItemPotionTypes.SpeedAdd:
                    {
                        return SpeedAdd;
                    }
                case ItemPotionTypes.Exp:
                    {
                        return Exp;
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
        public void SetValue(ItemPotionTypes type, int value)
        {
            // There is no default branch, so an unmatched type leaves all twelve fields untouched
            // and raises no error.
            switch (type)
            {
                case ItemPotionTypes.Strong:
                    {
                        Strong = value;
                        break;
                    }
                case ItemPotionTypes.Hp:
                    {
                        Hp = value;
                        break;
                    }
                case ItemPotionTypes.HpMax:
                    {
                        HpMax = value;
                        break;
                    }
                case ItemPotionTypes.HpAdd:
                    {
                        HpAdd = value;
                        break;
                    }
                case ItemPotionTypes.Mp:
                    {
                        Mp = value;
                        break;
                    }
                case ItemPotionTypes.Atk:
                    {
                        Atk = value;
                        break;
                    }
                case ItemPotionTypes.AtkAdd:
                    {
                        AtkAdd = value;
                        break;
                    }
                case ItemPotionTypes.Def:
                    {
                        Def = value;
                        break;
                    }
                case ItemPotionTypes.DefAdd:
                    {
                        DefAdd = value;
                        break;
                    }
                case ItemPotionTypes.Speed:
                    {
                        Speed = value;
                        break;
                    }
                case ItemPotionTypes.SpeedAdd:
                    {
                        SpeedAdd = value;
                        break;
                    }
                case ItemPotionTypes.Exp:
                    {
                        Exp = value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 设置批量元素数值
        /// </summary>
        /// <param name="keyValues"></param>
        public void SetValues(List<(ItemPotionTypes type, int value)> keyValues)
        {
            // Pairs are applied one at a time in list order, so a repeated key keeps its last
            // value: [(Hp, 10), (Hp, 4)] leaves Hp at 4. An empty list does nothing, and a null
            // list throws when the loop starts.
            foreach (var t in keyValues)
            {
                var type = t.type;
                var value = t.value;

                this.SetValue(type, value);
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void Add(ItemPotionTypes type, int value)
        {
            // Adds to the stored value of one field. Negative amounts subtract and nothing limits
            // the result, so Hp can end above HpMax or below zero.
            switch (type)
            {
                case ItemPotionTypes.Strong:
                    {
                        Strong += value;
                        break;
                    }
                case ItemPotionTypes.Hp:
                    {
                        Hp += value;
                        break;
                    }
                case ItemPotionTypes.HpMax:
                    {
                        HpMax += value;
                        break;
                    }
                case ItemPotionTypes.HpAdd:
                    {
                        HpAdd += value;
                        break;
                    }
                case ItemPotionTypes.Mp:
                    {
                        Mp += value;
                        break;
                    }
                case ItemPotionTypes.Atk:
                    {
                        Atk += value;
                        break;
                    }
                case ItemPotionTypes.AtkAdd:
                    {
                        AtkAdd += value;
                        break;
                    }
                case ItemPotionTypes.Def:
                    {
                        Def += value;
                        break;
                    }
                case ItemPotionTypes.DefAdd:
                    {
                        DefAdd += value;
                        break;
                    }
                case ItemPotionTypes.Speed:
                    {
                        Speed += value;
                        break;
                    }
                case ItemPotionTypes.SpeedAdd:
                    {
                        SpeedAdd += value;
                        break;
                    }
                case ItemPotionTypes.Exp:
                    {
                        Exp += value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="value"></param>
        public void Add(AllPotionValue value)
        {
            // Adds every field of the argument into this record: Atk 5 plus Atk 3 gives 8. The
            // argument is not changed and must not be null.
            Strong += value.Strong;
            Hp += value.Hp;
            HpMax += value.HpMax;
            HpAdd += value.HpAdd;
            Mp += value.Mp;
            Atk += value.Atk;
            AtkAdd += value.AtkAdd;
            Def += value.Def;
            DefAdd += value.DefAdd;
            Speed += value.Speed;
            SpeedAdd += value.SpeedAdd;
            Exp += value.Exp;
        }
        /// <summary>
        /// 清理
        /// </summary>
        public void Clear()
        {
            // Sets all twelve fields to zero, leaving an instance that ObjectEqualsAllPotionValue
            // finds equal to a newly constructed one.
            Strong = 0;
            Hp = 0;
            HpMax = 0;
            HpAdd = 0;
            Mp = 0;
            Atk = 0;
            AtkAdd = 0;
            Def = 0;
            DefAdd = 0;
            Speed = 0;
            SpeedAdd = 0;
            Exp = 0;
        }
        /// <summary>
        /// 乘以倍数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void Multiply(ItemPotionTypes type, int value)
        {
            // Scales one field in place by an integer factor, with no fractional scaling. A factor
            // of 0 zeroes the field, and an unmatched type is ignored.
            switch (type)
            {
                case ItemPotionTypes.Strong:
                    {
                        Strong *= value;
                        break;
                    }
                case ItemPotionTypes.Hp:
                    {
                        Hp *= value;
                        break;
                    }
                case ItemPotionTypes.HpMax:
                    {
                        HpMax *= value;
                        break;
                    }
                case ItemPotionTypes.HpAdd:
                    {
                        HpAdd *= value;
                        break;
                    }
                case ItemPotionTypes.Mp:
                    {
                        Mp *= value;
                        break;
                    }
                case ItemPotionTypes.Atk:
                    {
                        Atk *= value;
                        break;
                    }
                case ItemPotionTypes.AtkAdd:
                    {
                        AtkAdd *= value;
                        break;
                    }
                case ItemPotionTypes.Def:
                    {
                        Def *= value;
                        break;
                    }
                case ItemPotionTypes.DefAdd:
                    {
                        DefAdd *= value;
                        break;
                    }
                case ItemPotionTypes.Speed:
                    {
                        Speed *= value;
                        break;
                    }
                case ItemPotionTypes.SpeedAdd:
                    {
                        SpeedAdd *= value;
                        break;
                    }
                case ItemPotionTypes.Exp:
                    {
                        Exp *= value;
                        break;
                    }
            }
        }
        /// <summary>
        /// 乘以倍数
        /// </summary>
        /// <param name="value"></param>
        public void Multiply(AllPotionValue value)
        {
            // Each field is multiplied by the matching field of the argument, not by a single
            // scalar: Speed 4 times Speed 3 gives 12. A new AllPotionValue has every field at 0
            // and would zero the whole record, so a field that should stay the same needs a
            // multiplier of 1.
            Strong *= value.Strong;
            Hp *= value.Hp;
            HpMax *= value.HpMax;
            HpAdd *= value.HpAdd;
            Mp *= value.Mp;
            Atk *= value.Atk;
            AtkAdd *= value.AtkAdd;
            Def *= value.Def;
            DefAdd *= value.DefAdd;
            Speed *= value.Speed;
            SpeedAdd *= value.SpeedAdd;
            Exp *= value.Exp;
        }
        /// <summary>
        /// 比较元素数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<(ItemPotionTypes type, int value)> CmpAndSetValue(AllPotionValue value)
        {
            // Fields are checked in declaration order, Strong through Exp. Only those that differ
            // are copied and recorded with the argument's value, so the list comes out in that
            // order and is empty when the two records already match.
            var value1 = new List<(ItemPotionTypes type, int value)>();

            // Example: this Strong 2, Hp 50 against the argument Strong 2, Hp 30 produces [(Hp,
            // 30)] and sets this Hp to 30, leaving Strong as it was.
            if (this.Strong != value.Strong)
            {
                this.Strong = value.Strong;
                value1.Add((ItemPotionTypes.Strong, value.Strong));
            }
            if (this.Hp != value.Hp)
            {
                this.Hp = value.Hp;
                value1.Add((ItemPotionTypes.Hp, value.Hp));
            }
            if (this.HpMax != value.HpMax)
            {
                this.HpMax = value.HpMax;
                value1.Add((ItemPotionTypes.HpMax, value.HpMax));
            }
            if (this.HpAdd != value.HpAdd)
            {
                this.HpAdd = value.HpAdd;
                value1.Add((ItemPotionTypes.HpAdd, value.HpAdd));
            }
            if (this.Mp != value.Mp)
            {
                this.Mp = value.Mp;
                value1.Add((ItemPotionTypes.Mp, value.Mp));
            }
            if (this.Atk != value.Atk)
            {
                this.Atk = value.Atk;
                value1.Add((ItemPotionTypes.Atk, value.Atk));
            }
            if (this.AtkAdd != value.AtkAdd)
            {
                this.AtkAdd = value.AtkAdd;
                value1.Add((ItemPotionTypes.AtkAdd, value.AtkAdd));
            }
            if (this.Def != value.Def)
            {
                this.Def = value.Def;
                value1.Add((ItemPotionTypes.Def, value.Def));
            }
            if (this.DefAdd != value.DefAdd)
            {
                this.DefAdd = value.DefAdd;
                value1.Add((ItemPotionTypes.DefAdd, value.DefAdd));
            }
            if (this.Speed != value.Speed)
            {
                this.Speed = value.Speed;
                value1.Add((ItemPotionTypes.Speed, value.Speed));
            }
            if (this.SpeedAdd != value.SpeedAdd)
            {
                this.SpeedAdd = value.SpeedAdd;
                value1.Add((ItemPotionTypes.SpeedAdd, value.SpeedAdd));
            }
            if (this.Exp != value.Exp)
            {
                this.Exp = value.Exp;
                value1.Add((ItemPotionTypes.Exp, value.Exp));
            }

            // On return this instance equals the argument field for field, and the argument itself
            // is unchanged.
            return value1;
        }

        #region Object ReadAllPotionValue(ISaveReader reader)

        public static object ReadAllPotionValue(Melvitor.IDataReader reader)
        {
            AllPotionValue obj = new AllPotionValue();
            // Constructs a new instance and fills each field from the child node named after it.
            // These keys are the ones WriteAllPotionValue writes.
            obj.Strong = (int)ObjectType.ReadInt32(reader.Node("Strong"));
            obj.Hp = (int)ObjectType.ReadInt32(reader.Node("Hp"));
            obj.HpMax = (int)ObjectType.ReadInt32(reader.Node("HpMax"));
            obj.HpAdd = (int)ObjectType.ReadInt32(reader.Node("HpAdd"));
            obj.Mp = (int)ObjectType.ReadInt32(reader.Node("Mp"));
            obj.Atk = (int)ObjectType.ReadInt32(reader.Node("Atk"));
            obj.AtkAdd = (int)ObjectType.ReadInt32(reader.Node("AtkAdd"));
            obj.Def = (int)ObjectType.ReadInt32(reader.Node("Def"));
            obj.DefAdd = (int)ObjectType.ReadInt32(reader.Node("DefAdd"));
            obj.Speed = (int)ObjectType.ReadInt32(reader.Node("Speed"));
            obj.SpeedAdd = (int)ObjectType.ReadInt32(reader.Node("SpeedAdd"));
            obj.Exp = (int)ObjectType.ReadInt32(reader.Node("Exp"));

            return obj;
        }

        #endregion

        #region void WriteAllPotionValue(ISaveWriter writer, Object value)

        public static void WriteAllPotionValue(Melvitor.IDataWriter writer, Object value)
        {
            // A null value casts to null and nothing is written. A value of any other type makes
            // the cast throw InvalidCastException before any field is written.
            AllPotionValue obj = (AllPotionValue)value;
            if (obj == null)
            {
                return;
            }

            // Keys mirror those in ReadAllPotionValue, so a key must be renamed in both places
            // together.
            ObjectType.WriteInt32(writer.Node("Strong"), (Int32)obj.Strong);
            ObjectType.WriteInt32(writer.Node("Hp"), (Int32)obj.Hp);
            ObjectType.WriteInt32(writer.Node("HpMax"), (Int32)obj.HpMax);
            ObjectType.WriteInt32(writer.Node("HpAdd"), (Int32)obj.HpAdd);
            ObjectType.WriteInt32(writer.Node("Mp"), (Int32)obj.Mp);
            ObjectType.WriteInt32(writer.Node("Atk"), (Int32)obj.Atk);
            ObjectType.WriteInt32(writer.Node("AtkAdd"), (Int32)obj.AtkAdd);
            ObjectType.WriteInt32(writer.Node("Def"), (Int32)obj.Def);
            ObjectType.WriteInt32(writer.Node("DefAdd"), (Int32)obj.DefAdd);
            ObjectType.WriteInt32(writer.Node("Speed"), (Int32)obj.Speed);
            ObjectType.WriteInt32(writer.Node("SpeedAdd"), (Int32)obj.SpeedAdd);
            ObjectType.WriteInt32(writer.Node("Exp"), (Int32)obj.Exp);
        }

        #endregion

        #region Object CloneAllPotionValue(object source, object target, bool autoNew)

        public static object CloneAllPotionValue(object source, object target, bool autoNew)
        {
            // A missing source gives an all-zero instance or null, depending on autoNew.
            if (source == null)
            {
                if (autoNew)
                {
                    return new AllPotionValue();
                }
                else
                {
                    return null;
                }
            }

            AllPotionValue s = (AllPotionValue)source;
            // A supplied target is overwritten in place and returned, so the caller's object
            // itself changes; otherwise the copy goes into a new instance. A target that is not an
            // AllPotionValue makes the cast throw.
            AllPotionValue t = target != null ? (AllPotionValue)target : new AllPotionValue();

            t.Strong = s.Strong;
            t.Hp = s.Hp;
            t.HpMax = s.HpMax;
            t.HpAdd = s.HpAdd;
            t.Mp = s.Mp;
            t.Atk = s.Atk;
            t.AtkAdd = s.AtkAdd;
            t.Def = s.Def;
            t.DefAdd = s.DefAdd;
            t.Speed = s.Speed;
            t.SpeedAdd = s.SpeedAdd;
            t.Exp = s.Exp;

            return t;
        }

        #endregion

        #region bool ObjectEqualsAllPotionValue(object obj1, object obj2)

        public static bool ObjectEqualsAllPotionValue(object obj1, object obj2)
        {
            AllPotionValue s = (AllPotionValue)obj1;
            AllPotionValue t = (AllPotionValue)obj2;

            // Two nulls are equal and a single null is unequal. Otherwise the twelve fields are
            // compared one by one, and the first mismatch returns false.
            if (s == null && t == null)
            {
                return true;
            }
            else if (s == null && t != null || s != null && t == null)
            {
                return false;
            }

            if (s.Strong != t.Strong) return false;
            if (s.Hp != t.Hp) return false;
            if (s.HpMax != t.HpMax) return false;
            if (s.HpAdd != t.HpAdd) return false;
            if (s.Mp != t.Mp) return false;
            if (s.Atk != t.Atk) return false;
            if (s.AtkAdd != t.AtkAdd) return false;
            if (s.Def != t.Def) return false;
            if (s.DefAdd != t.DefAdd) return false;
            if (s.Speed != t.Speed) return false;
            if (s.SpeedAdd != t.SpeedAdd) return false;
            if (s.Exp != t.Exp) return false;

            return true;
        }

        #endregion

        #region void ExchangeAllPotionValue(object obj, IExchange ex)

        public static void ExchangeAllPotionValue(object obj, Melvitor.IExchange ex)
        {
            // A null object is skipped. Otherwise each field is handed to the exchange under the
            // same key string used by Read and Write, and replaced by the returned value cast to
            // int.
            AllPotionValue target = (AllPotionValue)obj;
            if (target == null)
            {
                return;
            }

            target.Strong = (int)ex.Exchange("Strong", target.Strong);
            target.Hp = (int)ex.Exchange("Hp", target.Hp);
            target.HpMax = (int)ex.Exchange("HpMax", target.HpMax);
            target.HpAdd = (int)ex.Exchange("HpAdd", target.HpAdd);
            target.Mp = (int)ex.Exchange("Mp", target.Mp);
            target.Atk = (int)ex.Exchange("Atk", target.Atk);
            target.AtkAdd = (int)ex.Exchange("AtkAdd", target.AtkAdd);
            target.Def = (int)ex.Exchange("Def", target.Def);
            target.DefAdd = (int)ex.Exchange("DefAdd", target.DefAdd);
            target.Speed = (int)ex.Exchange("Speed", target.Speed);
            target.SpeedAdd = (int)ex.Exchange("SpeedAdd", target.SpeedAdd);
            target.Exp = (int)ex.Exchange("Exp", target.Exp);
        }

        #endregion

    }
}
