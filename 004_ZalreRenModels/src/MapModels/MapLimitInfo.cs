/*
 * Holds three lists: DuringApTime entries from CoreModels and two lists of string identifiers. It
 * supplies the static Read, Write, Clone, ObjectEquals and Exchange routines for them. Read and
 * Write treat each list as a named array, in the order Time, FinishQuest, InQuest. Each
 * DuringApTime goes through CoreModelFormatter.DuringApTimeTypeInfo, and the strings go straight
 * through ObjectType. Clone rebuilds the target's lists from the source, and ObjectEquals compares
 * them position by position.
 */
namespace ZalreRen.Models.MapModels
{
    using System.Collections.Generic;
    using Melvitor;
    using ZalreRen.Models.CoreModels;

    public class MapLimitInfo
    {
        /// <summary>
        /// 允许的时间
        /// </summary>
        public List<DuringApTime> Time = new List<DuringApTime>();
        /// <summary>
        /// 需要完成的迷雾地图ID
        /// </summary>
        public List<string> FinishQuest = new List<string>();
        /// <summary>
        /// 正在进行的迷雾地图ID
        /// </summary>
        public List<string> InQuest = new List<string>();
    /// <summary>
    /// MapLimitInfo读取
    /// </summary>
    public static object ReadMapLimitInfo(IDataReader reader)
        {
            MapLimitInfo obj = new MapLimitInfo();
            // Each list grows by one entry per child node, in stored order. A list with no
            // children stays empty.
            foreach (var child in reader.Nodes("Time"))
            {
                obj.Time.Add((DuringApTime)CoreModelFormatter.DuringApTimeTypeInfo.Read(child));
            }
            foreach (var child in reader.Nodes("FinishQuest"))
            {
                obj.FinishQuest.Add(ObjectType.ReadString(child));
            }
            foreach (var child in reader.Nodes("InQuest"))
            {
                obj.InQuest.Add(ObjectType.ReadString(child));
            }
            return obj;
        }
    /// <summary>
    /// MapLimitInfo写入
    /// </summary>
    public static void WriteMapLimitInfo(IDataWriter writer, object value)
        {
            MapLimitInfo obj = (MapLimitInfo)value;
            if (obj == null) return;
            // A null list is written as an empty array with count 0, so it reads back as an empty
            // list rather than being left out.
            if (obj.Time != null)
            {
                // Nodes takes the element count before any Item is requested, and Finish closes
                // the array after the last one.
                var arr = writer.Nodes("Time", obj.Time.Count);
                foreach (var item in obj.Time)
                {
                    CoreModelFormatter.DuringApTimeTypeInfo.Write(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("Time", 0).Finish();
            }
            if (obj.FinishQuest != null)
            {
                var arr = writer.Nodes("FinishQuest", obj.FinishQuest.Count);
                foreach (var item in obj.FinishQuest)
                {
                    ObjectType.WriteString(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("FinishQuest", 0).Finish();
            }
            if (obj.InQuest != null)
            {
                var arr = writer.Nodes("InQuest", obj.InQuest.Count);
                foreach (var item in obj.InQuest)
                {
                    ObjectType.WriteString(arr.Item(), item);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("InQuest", 0).Finish();
            }
        }
    /// <summary>
    /// 克隆MapLimitInfo
    /// </summary>
    public static object CloneMapLimitInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew true gives a fresh empty object and false gives null. The
            // target is not touched in that case.
            if (source == null) return autoNew ? new MapLimitInfo() : null;
            MapLimitInfo sourceObj = (MapLimitInfo)source;
            MapLimitInfo targetObj = target != null ? (MapLimitInfo)target : new MapLimitInfo();
            // Clearing before copying makes the target an exact copy. A target holding times A, B
            // and C, cloned from a source holding only D, ends with just a copy of D. DuringApTime
            // entries go through the formatter's Clone with a null target, while strings are added
            // by reference, which is enough because strings are immutable.
            targetObj.Time.Clear();
            foreach (var srcItem in sourceObj.Time)
            {
                targetObj.Time.Add((DuringApTime)CoreModelFormatter.DuringApTimeTypeInfo.Clone(srcItem, null, autoNew));
            }
            targetObj.FinishQuest.Clear();
            foreach (var srcItem in sourceObj.FinishQuest)
            {
                targetObj.FinishQuest.Add(srcItem);
            }
            targetObj.InQuest.Clear();
            foreach (var srcItem in sourceObj.InQuest)
            {
                targetObj.InQuest.Add(srcItem);
            }
            return targetObj;
        }
    /// <summary>
    /// 检测MapLimitInfo是否匹配
    /// </summary>
    public static bool ObjectEqualsMapLimitInfo(object obj1, object obj2)
        {
            MapLimitInfo source = (MapLimitInfo)obj1;
            MapLimitInfo target = (MapLimitInfo)obj2;
            if (source == null && target == null) return true;
            if (source == null || target == null) return false;
            // Each list is compared count first, then in order. FinishQuest ["a","b"] against
            // ["b","a"] has equal counts but fails at index 0.
            if (source.Time.Count != target.Time.Count) return false;
            for (int i = 0; i < source.Time.Count; i++)
            {
                if (!CoreModelFormatter.DuringApTimeTypeInfo.ObjectEquals(source.Time[i], target.Time[i])) return false;
            }
            if (source.FinishQuest.Count != target.FinishQuest.Count) return false;
            for (int i = 0; i < source.FinishQuest.Count; i++)
            {
                // The string != operator compares contents, so equal text held in distinct
                // instances still matches.
                if (source.FinishQuest[i] != target.FinishQuest[i]) return false;
            }
            if (source.InQuest.Count != target.InQuest.Count) return false;
            for (int i = 0; i < source.InQuest.Count; i++)
            {
                if (source.InQuest[i] != target.InQuest[i]) return false;
            }
            return true;
        }
    /// <summary>
    /// 交换MapLimitInfo
    /// </summary>
    public static void ExchangeMapLimitInfo(object obj, IExchange ex)
        {
            MapLimitInfo val = (MapLimitInfo)obj;
            if (val == null) return;
            // Each list field is replaced by whatever Exchange returns for its name. That value
            // must be a list of the right element type or null, or the cast throws.
            val.Time = (List<DuringApTime>)ex.Exchange("Time", val.Time);
            val.FinishQuest = (List<string>)ex.Exchange("FinishQuest", val.FinishQuest);
            val.InQuest = (List<string>)ex.Exchange("InQuest", val.InQuest);
        }
    }
}
