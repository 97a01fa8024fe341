/*
 * Links a string key to a list of map ID strings and can resolve the key to a HandBookInfo through
 * DataStorage. The static routines read and write the key under "Info" and the list as the
 * "MapIDs" array. Cloning copies the strings, and equality compares the key and then the list in
 * order.
 */
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CollectPlace
    {
        /// <summary>
        /// Holds a lookup key, not the object itself; GetInfoObject resolves it on each call.
        /// </summary>
        public string Info;
        /// <summary>
        /// 获取Info值对应对象
        /// </summary>
        public HandBookInfo GetInfoObject()
        {
            // The as-cast yields null when DataStorage returns null or an object of another type,
            // so callers need a null check.
            return DataStorage.GetObject(Info, typeof(HandBookInfo)) as HandBookInfo;
        }

        /// <summary>
        /// Starts as an empty list, so reading and cloning can append without allocating.
        /// </summary>
        public List<string> MapIDs = new List<string>();

        public static object ReadCollectPlace(IDataReader reader)
        {
            CollectPlace value = new CollectPlace();
            value.Info = Melvitor.ObjectType.ReadString(reader.Node("Info"));
            // Each element of the "MapIDs" array is appended in stored order.
            foreach (IDataReader readerMapIDs in reader.Nodes("MapIDs"))
            {
                value.MapIDs.Add(Melvitor.ObjectType.ReadString(readerMapIDs));
            }
            return value;
        }

        public static void WriteCollectPlace(IDataWriter writer, object value)
        {
            CollectPlace source = (CollectPlace)value;
            if (source == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Info"), source.Info);
            // A null list is written as an empty array, so it reads back as an empty list.
            if (source.MapIDs != null)
            {
                IDataArrayWriter writerMapIDs = writer.Nodes("MapIDs", source.MapIDs.Count);
                foreach (string itMapIDs in source.MapIDs)
                {
                    Melvitor.ObjectType.WriteString(writerMapIDs.Item(), itMapIDs);
                }
                writerMapIDs.Finish();
            }
            else
            {
                writer.Nodes("MapIDs", 0).Finish();
            }
        }

        /// <summary>
        /// Strings are immutable, so copying their references gives an independent list; the
        /// destination list is emptied first so a reused target keeps no old IDs.
        /// </summary>
        public static object CloneCollectPlace(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CollectPlace() : null;
            }
            CollectPlace srcObj = (CollectPlace)source;
            CollectPlace desObj = target != null ? (CollectPlace)target : new CollectPlace();
            desObj.Info = srcObj.Info;
            desObj.MapIDs.Clear();
            foreach (string itMapIDs in srcObj.MapIDs)
            {
                desObj.MapIDs.Add(itMapIDs);
            }
            return desObj;
        }

        /// <summary>
        /// Comparing strings with != compares their contents, not references; the map IDs must
        /// match in count and in order.
        /// </summary>
        public static bool ObjectEqualsCollectPlace(object obj1, object obj2)
        {
            CollectPlace aVal = (CollectPlace)obj1;
            CollectPlace bVal = (CollectPlace)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (aVal.Info != bVal.Info) return false;
            if (aVal.MapIDs.Count != bVal.MapIDs.Count) return false;
            for (int i = 0; i < aVal.MapIDs.Count; i++)
            {
                if (aVal.MapIDs[i] != bVal.MapIDs[i]) return false;
            }
            return true;
        }

        public static void ExchangeCollectPlace(object obj, IExchange ex)
        {
            CollectPlace val = (CollectPlace)obj;
            if (val == null)
            {
                return;
            }
            val.Info = (string)ex.Exchange("Info", val.Info);
            val.MapIDs = (System.Collections.Generic.List<string>)ex.Exchange("MapIDs", val.MapIDs);
        }
    }
}
