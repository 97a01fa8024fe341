/*
 * A name and sort index for one quest sub type; SectQuestSubTypeConst holds four of these. Static
 * routines read, write, clone, compare and exchange the two fields. Name is handled as a string
 * node and SortIndex as an Int32 node, each under a child node named after the field.
 */
namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectQuestSubTypeConstInfo
    /// </summary>
    public class SectQuestSubTypeConstInfo
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name;

        /// <summary>
        /// SortIndex
        /// </summary>
        public int SortIndex;

        // ##Format_Methods
        /// <summary>
        /// SectQuestSubTypeConstInfo从IDataReader读取
        /// </summary>
        public static object ReadSectQuestSubTypeConstInfo(Melvitor.IDataReader reader)
        {
            SectQuestSubTypeConstInfo value = new SectQuestSubTypeConstInfo();
            // Name and SortIndex come from child nodes of the same names; the writer, comparer and
            // exchanger use the same two fields.
            value.Name = Melvitor.ObjectType.ReadString(reader.Node(@"Name"));
            value.SortIndex = Melvitor.ObjectType.ReadInt32(reader.Node(@"SortIndex"));
            return value;
        }


        /// <summary>
        /// SectQuestSubTypeConstInfo写入IDataWriter
        /// </summary>
        public static void WriteSectQuestSubTypeConstInfo(Melvitor.IDataWriter writer, object value)
        {
            SectQuestSubTypeConstInfo v = (SectQuestSubTypeConstInfo)value;
            // A null value returns before any node is created.
            if (v == null)
            {
                return;
            }
        
            Melvitor.ObjectType.WriteString(writer.Node(@"Name"), v.Name);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"SortIndex"), v.SortIndex);
        }
        /// <summary>
        /// SectQuestSubTypeConstInfo复制
        /// </summary>
        public static object CloneSectQuestSubTypeConstInfo(object source, object target, bool autoNew)
        {
        
            // With no source, autoNew true returns a default instance with Name null and SortIndex
            // 0, and false returns null.
            if (source == null)
            {
                if (autoNew)
                    return new SectQuestSubTypeConstInfo();
                else
                    return null;
            }
        
            SectQuestSubTypeConstInfo s = (SectQuestSubTypeConstInfo)source;
            // A given target has both fields overwritten and is returned; without one, a new
            // instance is filled.
            SectQuestSubTypeConstInfo t = (target != null) ? ((SectQuestSubTypeConstInfo)target) : new SectQuestSubTypeConstInfo();
        
            t.Name = s.Name;
            t.SortIndex = s.SortIndex;
        
            return t;
        }
        /// <summary>
        /// SectQuestSubTypeConstInfo比较
        /// </summary>
        public static bool ObjectEqualsSectQuestSubTypeConstInfo(object obj1, object obj2)
        {
        
            SectQuestSubTypeConstInfo value1 = (SectQuestSubTypeConstInfo)obj1;
            SectQuestSubTypeConstInfo value2 = (SectQuestSubTypeConstInfo)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // Name compares by string value, and SortIndex is checked only when the names match.
            if (value1.Name != value2.Name)
                return false;
            if (value1.SortIndex != value2.SortIndex)
                return false;
        
            return true;
        }
        /// <summary>
        /// SectQuestSubTypeConstInfo交换
        /// </summary>
        public static void ExchangeSectQuestSubTypeConstInfo(object obj, Melvitor.IExchange ex)
        {
            SectQuestSubTypeConstInfo v = (SectQuestSubTypeConstInfo)obj;
            if (v == null)
            {
                return;
            }
        
                // Each field is replaced by what ex.Exchange returns for its name, cast to string
                // or int.
                v.Name = (string)ex.Exchange(@"Name", v.Name);
                v.SortIndex = (int)ex.Exchange(@"SortIndex", v.SortIndex);
        }
        // ##Format_Methods
    }
}
