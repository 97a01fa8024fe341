/*
 * Wraps a list of GonggaoInfo entries and hands every per-element step to
 * LoginModelFormatter.GonggaoInfoTypeInfo, so element format, copying and equality live there and
 * this class deals only with the list. Read appends one element for each msgList node. Write emits
 * a counted node group, Clone rebuilds the target list from element clones, and ObjectEquals walks
 * both lists in step.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetGonggaoResult
    {
        /// <summary>
        /// The list starts empty rather than null, so Read and Clone can add to it straight away.
        /// Exchange may swap it for another list.
        /// </summary>
        public List<GonggaoInfo> msgList = new List<GonggaoInfo>();
        
        public static object ReadGetGonggaoResult(IDataReader reader)
        {
            GetGonggaoResult value = new GetGonggaoResult();

            // When there are no msgList nodes the loop never runs, and the result keeps its empty
            // list.
            foreach(var rd_msgList in reader.Nodes("msgList"))
            {
                value.msgList.Add((GonggaoInfo)LoginModelFormatter.GonggaoInfoTypeInfo.Read(rd_msgList));
            }

            return value;
        }

        public static void WriteGetGonggaoResult(IDataWriter writer, object value)
        {
            GetGonggaoResult obj = (GetGonggaoResult)value;
            
            if (obj == null) return;

            if (obj.msgList != null)
            {
                // The element count goes in before any element. Then each element takes one Item()
                // slot, and Finish closes the group: three entries give Nodes("msgList", 3), three
                // Item() calls and one Finish.
                var wt_msgList = writer.Nodes("msgList", obj.msgList.Count);
                foreach (var item in obj.msgList)
                {
                    LoginModelFormatter.GonggaoInfoTypeInfo.Write(wt_msgList.Item(), item);
                }
                wt_msgList.Finish();
            }
            else
            {
                // A null list is written as a zero-count group, so reading it back gives an empty
                // list rather than null.
                writer.Nodes("msgList", 0).Finish();
            }
        }

        public static object CloneGetGonggaoResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetGonggaoResult();
                }

                return null;
            }

            var src = (GetGonggaoResult)source;
            var obj = target != null ? (GetGonggaoResult)target : new GetGonggaoResult();

            // Clearing first stops entries already in a supplied target from surviving next to the
            // copied ones.
            obj.msgList.Clear();
            foreach (var item in src.msgList)
            {
                // Each element is cloned into a new object because the target passed is null.
                // autoNew is passed on, so a null element stays null unless autoNew is set, in
                // which case it becomes a default GonggaoInfo.
                obj.msgList.Add((GonggaoInfo)LoginModelFormatter.GonggaoInfoTypeInfo.Clone(item, null, autoNew));
            }

            return obj;
        }

        public static bool ObjectEqualsGetGonggaoResult(object obj1, object obj2)
        {
            GetGonggaoResult first = (GetGonggaoResult)obj1;
            GetGonggaoResult second = (GetGonggaoResult)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Counts are checked first so the indexed loop below stays in range for both lists.
if (first.msgList.Count != second.msgList.Count) return false;
for (int i0 = 0; i0 < first.msgList.Count; i0++)
{
    // Elements are paired by position, so [A, B] and [B, A] are unequal even though they hold the
    // same entries.
    if(!LoginModelFormatter.GonggaoInfoTypeInfo.ObjectEquals(first.msgList[i0], second.msgList[i0])) return false;
}

            return true;
        }

        public static void ExchangeGetGonggaoResult(object obj, IExchange ex)
        {
            GetGonggaoResult value = (GetGonggaoResult)obj;

            if (value == null) return;

            // The whole list reference is replaced by what the exchange returns, with no
            // per-element handling here.
            value.msgList = (List<GonggaoInfo>)ex.Exchange("msgList", value.msgList);
        }
    }

}
