/*
 * Holds four int balances, Node, Gold, Diamond and Talent, and lets callers get, set, add to or
 * multiply one chosen by CurrencyTypes, or all four at once against another AllCurrencyValue.
 * CmpAndSetValue copies another instance's balances and returns the changed ones as (type, value)
 * pairs, the same shape SetValues applies, so a change list taken from one instance can be
 * replayed on another. The static routines below read, write, clone, compare and exchange the four
 * fields by their names.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 所有货币形式
    /// </summary>
    public class AllCurrencyValue
    {
        /// <summary>
        /// 银币
        /// </summary>
        public int Node;

        /// <summary>
        /// 金币
        /// </summary>
        public int Gold;

        /// <summary>
        /// 钻石
        /// </summary>
        public int Diamond;

        /// <summary>
        /// 天赋点/洗髓材料
        /// </summary>
        public int Talent;

        public int GetValue(CurrencyTypes type)
        {
            // Only the four listed types map to a field; any other CurrencyTypes value gets 0,
            // which cannot be told apart from a real zero balance.
            switch (type)
            {
                case CurrencyTypes.Node: return Node;
                case CurrencyTypes.Gold: return Gold;
                case CurrencyTypes.Diamond: return Diamond;
                case CurrencyTypes.Talent: return Talent;
                default: return 0;
            }
        }

        public void SetValue(CurrencyTypes type, int value)
        {
            // A type outside the four cases falls through the switch and nothing changes.
            switch (type)
            {
                case CurrencyTypes.Node: Node = value; break;
                case CurrencyTypes.Gold: Gold = value; break;
                case CurrencyTypes.Diamond: Diamond = value; break;
                case CurrencyTypes.Talent: Talent = value; break;
            }

        }

        public void SetValues(List<(CurrencyTypes type, int value)> keyValues)
        {
            // Pairs are applied in list order, so if one type appears twice the later value wins:
            // [(Gold, 5), (Gold, 9)] leaves Gold at 9.
            foreach (var item in keyValues)
            {
                var type = item.type;
                var value = item.value;
                SetValue(type, value);
            }
        }

        public void Add(CurrencyTypes type, int value)
        {
            // value is added as given with no bounds check, so a negative value lowers the balance
            // and can take it below zero.
            switch (type)
            {
                case CurrencyTypes.Node: Node += value; break;
                case CurrencyTypes.Gold: Gold += value; break;
                case CurrencyTypes.Diamond: Diamond += value; break;
                case CurrencyTypes.Talent: Talent += value; break;
            }
        }

        public void Add(AllCurrencyValue value)
        {
            // Sums each field with its counterpart; value has to be non-null.
            Node += value.Node;
            Gold += value.Gold;
            Diamond += value.Diamond;
            Talent += value.Talent;
        }

        public void Clear()
        {
            Node = 0;
            Gold = 0;
            Diamond = 0;
            Talent = 0;
        }

        public void Multiply(CurrencyTypes type, int value)
        {
            // Multiplies one balance in place; a value of 0 clears that balance and 1 leaves it
            // unchanged.
            switch (type)
            {
                case CurrencyTypes.Node: Node *= value; break;
                case CurrencyTypes.Gold: Gold *= value; break;
                case CurrencyTypes.Diamond: Diamond *= value; break;
                case CurrencyTypes.Talent: Talent *= value; break;
            }
        }

        public void Multiply(AllCurrencyValue value)
        {
            // This is a field-by-field product, not a single scale: Gold 10 times a multiplier
            // with Gold 3 gives 30, and any field left at 0 in the multiplier zeroes that balance.
            Node *= value.Node;
            Gold *= value.Gold;
            Diamond *= value.Diamond;
            Talent *= value.Talent;
        }

        public List<(CurrencyTypes type, int value)> CmpAndSetValue(AllCurrencyValue value)
        {
            // Fields are compared and recorded in the fixed order Node, Gold, Diamond, Talent. For
            // example, this Gold 5 against value Gold 8, with the rest equal, sets Gold to 8 and
            // returns [(Gold, 8)]; identical instances return an empty list.
            List<(CurrencyTypes type, int value)> lst = new List<(CurrencyTypes type, int value)>();
            if (Node != value.Node)
            {
                Node = value.Node;
                lst.Add((CurrencyTypes.Node, value.Node));
            }

            if (Gold != value.Gold)
            {
                Gold = value.Gold;
                lst.Add((CurrencyTypes.Gold, value.Gold));
            }

            if (Diamond != value.Diamond)
            {
                Diamond = value.Diamond;
                lst.Add((CurrencyTypes.Diamond, value.Diamond));
            }

            if (Talent != value.Talent)
            {
                Talent = value.Talent;
                lst.Add((CurrencyTypes.Talent, value.Talent));
            }

            return lst;
        }

        #region 静态支持
        public static object ReadAllCurrencyValue(IDataReader reader)
        {
            AllCurrencyValue value = new AllCurrencyValue();
            value.Node = ObjectType.ReadInt32(reader.Node("Node"));
            value.Gold = ObjectType.ReadInt32(reader.Node("Gold"));
            value.Diamond = ObjectType.ReadInt32(reader.Node("Diamond"));
            value.Talent = ObjectType.ReadInt32(reader.Node("Talent"));
            return value;
        }

        public static void WriteAllCurrencyValue(IDataWriter writer, object value)
        {
            AllCurrencyValue obj = (AllCurrencyValue)value;

            if (obj == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Node"), obj.Node);
            ObjectType.WriteInt32(writer.Node("Gold"), obj.Gold);
            ObjectType.WriteInt32(writer.Node("Diamond"), obj.Diamond);
            ObjectType.WriteInt32(writer.Node("Talent"), obj.Talent);
        }

        public static object CloneAllCurrencyValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AllCurrencyValue();
                }
                else
                {
                    return null;
                }
            }

            AllCurrencyValue s = (AllCurrencyValue)source;
            // A supplied target has all four balances overwritten and is returned.
            AllCurrencyValue t = target != null ? (AllCurrencyValue)target : new AllCurrencyValue();


            t.Node = s.Node;
            t.Gold = s.Gold;
            t.Diamond = s.Diamond;
            t.Talent = s.Talent;
            return t;
        }

        public static bool ObjectEqualsAllCurrencyValue(object obj1, object obj2)
        {
            AllCurrencyValue value1 = (AllCurrencyValue)obj1;
            AllCurrencyValue value2 = (AllCurrencyValue)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // All four balances must match; the check stops at the first differing one.
            if (value1.Node != value2.Node) return false;
            if (value1.Gold != value2.Gold) return false;
            if (value1.Diamond != value2.Diamond) return false;
            if (value1.Talent != value2.Talent) return false;
            return true;
        }


        public static void ExchangeAllCurrencyValue(object obj, IExchange ex)
        {
            AllCurrencyValue value = (AllCurrencyValue)obj;

            if (value == null)
            {
                return;
            }

            // Each balance is unboxed with an (int) cast from what ex.Exchange returns for its
            // key.
            value.Node = (int)ex.Exchange("Node", value.Node);
            value.Gold = (int)ex.Exchange("Gold", value.Gold);
            value.Diamond = (int)ex.Exchange("Diamond", value.Diamond);
            value.Talent = (int)ex.Exchange("Talent", value.Talent);
        }

        #endregion
    }
}
