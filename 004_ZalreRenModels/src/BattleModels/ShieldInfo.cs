/*
 * Tracks the shield granted by one buff, identified by BuffId, as a list of separate shield
 * amounts kept in the order they were added. GetShieldValue sums them, and ReduceShieldValue
 * absorbs damage starting from the oldest entry. RemoveShieldValue takes off the oldest entry, and
 * UpdateShieldData drops entries at zero or below. ReduceShieldValue leaves emptied entries in the
 * list at zero, so Count and GetShieldValue still see them until UpdateShieldData runs. The static
 * hooks read, write, clone, compare and exchange BuffId and the whole list under the node keys
 * "BuffId" and "ShieldValue".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 护盾信息
    /// </summary>
    public class ShieldInfo
    {
        /// <summary>
        /// buff的主键
        /// </summary>
        public String BuffId;

        /// <summary>
        /// 护盾值
        /// </summary>
        public List<Int32> ShieldValue = new List<Int32>();

        public ShieldInfo()
        {}
        /// <summary>
        /// Starts the list with one entry, so new ShieldInfo("k", 50) holds [50].
        /// </summary>
        public ShieldInfo(string key, int v)
        {
            BuffId = key;
            AddShield(v);
        }

        /// <summary>
        /// 获取护盾值
        /// </summary>
        /// <returns>护盾值</returns>
        public Int32 GetShieldValue()
        {
            // Adds up every entry, including zeros left by ReduceShieldValue, so [0, 40] gives 40.
            Int32 result = 0;
            for (int i = 0; i < ShieldValue.Count; i++)
            {
                result += ShieldValue[i];
            }

            return result;
        }

        /// <summary>
        /// 减少护盾值
        /// </summary>
        /// <param name="v">需要减少的护盾值</param>
        public void ReduceShieldValue(Int32 v)
        {
            // Damage v is taken from entries in list order. An entry larger than v absorbs all of
            // it and the loop stops; otherwise the entry is zeroed and the rest of v moves on. For
            // [30, 50] and v = 40, the first entry becomes 0 with 10 left and the second becomes
            // 40. Damage beyond the total zeroes every entry, and the remainder is dropped.
            for (int i = 0; i < ShieldValue.Count; i++)
            {
                if (ShieldValue[i] > v)
                {
                    ShieldValue[i] -= v;
                    break;
                }
                else
                {
                    v -= ShieldValue[i];
                    ShieldValue[i] = 0;
                }
            }
        }

        /// <summary>
        /// 增加护盾值
        /// </summary>
        /// <param name="v">需要增加的护盾值</param>
        public void AddShield(Int32 v)
        {
            ShieldValue.Add(v);
        }

        /// <summary>
        /// 移除并获取当前护盾值
        /// </summary>
        /// <returns>护盾值</returns>
        public Int32 RemoveShieldValue()
        {
            int result = 0;
            // An empty list returns 0 and changes nothing; otherwise the first, oldest entry is
            // removed and its amount returned.
            if (ShieldValue.Count > 0)
            {
                result = ShieldValue[0];
                ShieldValue.RemoveAt(0);
            }

            return result;
        }

        /// <summary>
        /// 整理数据
        /// </summary>
        public void UpdateShieldData()
        {
            for (int i = 0; i < ShieldValue.Count; i++)
            {
                if(ShieldValue[i] <= 0)
                {
                    // After RemoveAt the next entry shifts into index i, so i is stepped back to
                    // test that entry too; [0, 0, 20] ends as [20].
                    ShieldValue.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Counts list entries, not shield points, and includes zeroed entries not yet cleared.
        /// </summary>
        public int Count => ShieldValue.Count;

        #region Serializer Methods

        public static object ReadShieldInfo(IDataReader reader)
        {
            ShieldInfo obj = new ShieldInfo();

            obj.BuffId = ObjectType.ReadString(reader.Node("BuffId"));
            // Each array item becomes one list entry, keeping the written order.
            foreach (var o in reader.Nodes("ShieldValue"))
            {
                obj.ShieldValue.Add(ObjectType.ReadInt32(o));
            }

            return obj;
        }

        public static void WriteShieldInfo(IDataWriter writer, object value)
        {
            ShieldInfo obj = (ShieldInfo)value;
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("BuffId"), obj.BuffId);
// A null list is written as an empty array, so reading it back yields an empty list rather than
// null.
if (obj.ShieldValue != null)
{
IDataArrayWriter count = writer.Nodes("ShieldValue", obj.ShieldValue.Count);
foreach (var o in obj.ShieldValue)
{
ObjectType.WriteInt32(count.Item(), o);
}
count.Finish();
}
else writer.Nodes("ShieldValue", 0).Finish();
        }

        public static object CloneShieldInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new ShieldInfo();
                return null;
            }

            else
            {
                ShieldInfo src = (ShieldInfo)source;
                ShieldInfo dest = target != null ? (ShieldInfo)target : new ShieldInfo();

                dest.BuffId = src.BuffId;
// The target's list is cleared and refilled one element at a time, so dest never shares src's list
// instance.
dest.ShieldValue.Clear();
foreach (var o in src.ShieldValue)
{
dest.ShieldValue.Add(o);
}
                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsShieldInfo(object obj1, object obj2)
        {
            ShieldInfo src = (ShieldInfo)obj1;
            ShieldInfo dest = (ShieldInfo)obj2;

            if (src == null && dest == null) return true;
            if (src == null || dest == null) return false;

            if (src.BuffId != dest.BuffId) return false;
// The lists must match in length and at each position, so [10, 20] and [20, 10] differ.
if (src.ShieldValue.Count != dest.ShieldValue.Count) return false;
for (int i = 0; i < src.ShieldValue.Count; i++)
{
if (src.ShieldValue[i] != dest.ShieldValue[i]) return false;
}

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeShieldInfo(object obj, IExchange ex)
        {
            ShieldInfo dest = (ShieldInfo)obj;
            if (dest == null) return;

            dest.BuffId = (String)ex.Exchange("BuffId", dest.BuffId);
// The list itself is replaced by the object the exchange returns.
dest.ShieldValue = (List<Int32>)ex.Exchange("ShieldValue", dest.ShieldValue);
        }

        #endregion
    }
}
