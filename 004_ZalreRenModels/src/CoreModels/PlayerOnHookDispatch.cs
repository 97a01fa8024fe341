/*
 * Stores the state of a PlayerOnHookDispatch: level, experience, current order ids, cell index,
 * two timestamps and a refresh count. Static routines read and write it as named nodes, copy it,
 * compare it and pass it through an IExchange. Each routine takes object and casts, so another
 * type throws InvalidCastException while null passes. OrderList is the only reference-typed field;
 * every other field is copied and compared by value. The two timestamps are 64-bit and use the
 * Int64 calls, while the remaining numbers use Int32.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerOnHookDispatch
    {
        /// <summary>
        /// 弟子等级
        /// </summary>
        public int Lv;
        /// <summary>
        /// 经验
        /// </summary>
        public int Exp;
        /// <summary>
        /// 当前的弟子任务
        /// </summary>
        public List<string> OrderList = new List<string>();
        /// <summary>
        /// 位置
        /// </summary>
        public int CellIndex;
        /// <summary>
        /// 上次刷新时间
        /// </summary>
        public long OrderRefreshTiem;
        /// <summary>
        /// 完成时间
        /// </summary>
        public long OrderFinishTime;
        /// <summary>
        /// 刷新次数
        /// </summary>
        public int RefreshNum;

        /// <summary>
        /// Creates a new instance and reads each field from its named node. OrderList starts empty
        /// and gains one string per child node of the OrderList array.
        /// </summary>
        public static object ReadPlayerOnHookDispatch(IDataReader reader)
        {
            PlayerOnHookDispatch dispatch = new PlayerOnHookDispatch();
            dispatch.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
            dispatch.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
            foreach (IDataReader node in reader.Nodes("OrderList"))
            {
                dispatch.OrderList.Add(ObjectType.ReadString(node));
            }
            dispatch.CellIndex = ObjectType.ReadInt32(reader.Node("CellIndex"));
            // The node key is spelled exactly like the field, OrderRefreshTiem, so the spelling
            // must stay unchanged for existing data to load.
            dispatch.OrderRefreshTiem = ObjectType.ReadInt64(reader.Node("OrderRefreshTiem"));
            dispatch.OrderFinishTime = ObjectType.ReadInt64(reader.Node("OrderFinishTime"));
            dispatch.RefreshNum = ObjectType.ReadInt32(reader.Node("RefreshNum"));
            return dispatch;
        }

        /// <summary>
        /// A null dispatch writes nothing; otherwise every field is written under the same key that
        /// Read uses.
        /// </summary>
        public static void WritePlayerOnHookDispatch(IDataWriter writer, object value)
        {
            PlayerOnHookDispatch dispatch = (PlayerOnHookDispatch)value;
            if (dispatch == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Lv"), dispatch.Lv);
            ObjectType.WriteInt32(writer.Node("Exp"), dispatch.Exp);
            // A null OrderList is written as a zero-length array, so it reads back as an empty
            // list.
            if (dispatch.OrderList != null)
            {
                // The declared count equals the number of Item() calls the loop makes, and
                // Finish() closes the array before the scalar fields that follow.
                IDataArrayWriter array = writer.Nodes("OrderList", dispatch.OrderList.Count);
                foreach (string order in dispatch.OrderList)
                {
                    ObjectType.WriteString(array.Item(), order);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("OrderList", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CellIndex"), dispatch.CellIndex);
            ObjectType.WriteInt64(writer.Node("OrderRefreshTiem"), dispatch.OrderRefreshTiem);
            ObjectType.WriteInt64(writer.Node("OrderFinishTime"), dispatch.OrderFinishTime);
            ObjectType.WriteInt32(writer.Node("RefreshNum"), dispatch.RefreshNum);
        }

        /// <summary>
        /// A null source gives a default instance when autoNew is set, else null. Otherwise the
        /// values are copied into target, or into a new instance when target is null. OrderList is
        /// cleared and refilled, so dest keeps its own list while the string elements are shared
        /// references.
        /// </summary>
        public static object ClonePlayerOnHookDispatch(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerOnHookDispatch() : null;
            }

            PlayerOnHookDispatch src = (PlayerOnHookDispatch)source;
            PlayerOnHookDispatch dest = target != null ? (PlayerOnHookDispatch)target : new PlayerOnHookDispatch();
            dest.Lv = src.Lv;
            dest.Exp = src.Exp;
            dest.OrderList.Clear();
            foreach (string order in src.OrderList)
            {
                dest.OrderList.Add(order);
            }
            dest.CellIndex = src.CellIndex;
            dest.OrderRefreshTiem = src.OrderRefreshTiem;
            dest.OrderFinishTime = src.OrderFinishTime;
            dest.RefreshNum = src.RefreshNum;
            return dest;
        }

        /// <summary>
        /// Compares fields in declaration order and stops at the first difference. OrderList must
        /// match in length and order, e.g. ["a","b"] against ["b","a"] is unequal.
        /// </summary>
        public static bool ObjectEqualsPlayerOnHookDispatch(object obj1, object obj2)
        {
            PlayerOnHookDispatch left = (PlayerOnHookDispatch)obj1;
            PlayerOnHookDispatch right = (PlayerOnHookDispatch)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Lv != right.Lv) return false;
            if (left.Exp != right.Exp) return false;
            if (left.OrderList.Count != right.OrderList.Count) return false;
            for (int i = 0; i < left.OrderList.Count; i++)
            {
                if (left.OrderList[i] != right.OrderList[i]) return false;
            }
            if (left.CellIndex != right.CellIndex) return false;
            if (left.OrderRefreshTiem != right.OrderRefreshTiem) return false;
            if (left.OrderFinishTime != right.OrderFinishTime) return false;
            return left.RefreshNum == right.RefreshNum;
        }

        /// <summary>
        /// Each value returned by ex is cast back to its field's type. The long fields need a boxed
        /// long; a boxed int would fail the (long) unboxing cast. OrderList is replaced by the
        /// returned list.
        /// </summary>
        public static void ExchangePlayerOnHookDispatch(object obj, IExchange ex)
        {
            PlayerOnHookDispatch dispatch = (PlayerOnHookDispatch)obj;
            if (dispatch == null)
            {
                return;
            }

            dispatch.Lv = (int)ex.Exchange("Lv", dispatch.Lv);
            dispatch.Exp = (int)ex.Exchange("Exp", dispatch.Exp);
            dispatch.OrderList = (List<string>)ex.Exchange("OrderList", dispatch.OrderList);
            dispatch.CellIndex = (int)ex.Exchange("CellIndex", dispatch.CellIndex);
            dispatch.OrderRefreshTiem = (long)ex.Exchange("OrderRefreshTiem", dispatch.OrderRefreshTiem);
            dispatch.OrderFinishTime = (long)ex.Exchange("OrderFinishTime", dispatch.OrderFinishTime);
            dispatch.RefreshNum = (int)ex.Exchange("RefreshNum", dispatch.RefreshNum);
        }
    }
}
