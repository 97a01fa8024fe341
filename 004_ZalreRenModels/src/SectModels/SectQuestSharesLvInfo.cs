/*
 * Three integers, Lv, LevelLimit and SharesAdd, with static routines to read them from named
 * nodes, write them back, copy them, compare them and pass them through an IExchange. Every
 * routine handles the fields in the same order and under the same node names. Adding a field
 * therefore means extending all five routines.
 */
namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectQuestSharesLvInfo
    /// </summary>
    public class SectQuestSharesLvInfo
    {
        /// <summary>
        /// Lv
        /// </summary>
        public int Lv;

        /// <summary>
        /// LevelLimit
        /// </summary>
        public int LevelLimit;

        /// <summary>
        /// SharesAdd
        /// </summary>
        public int SharesAdd;

        // ##Format_Methods
        /// <summary>
        /// SectQuestSharesLvInfo从IDataReader读取
        /// </summary>
        public static object ReadSectQuestSharesLvInfo(Melvitor.IDataReader reader)
        {
            SectQuestSharesLvInfo value = new SectQuestSharesLvInfo();
            // Each integer comes from a child node of the same name via ReadInt32; the writer uses
            // these names and this order too.
            value.Lv = Melvitor.ObjectType.ReadInt32(reader.Node(@"Lv"));
            value.LevelLimit = Melvitor.ObjectType.ReadInt32(reader.Node(@"LevelLimit"));
            value.SharesAdd = Melvitor.ObjectType.ReadInt32(reader.Node(@"SharesAdd"));
            return value;
        }


        /// <summary>
        /// SectQuestSharesLvInfo写入IDataWriter
        /// </summary>
        public static void WriteSectQuestSharesLvInfo(Melvitor.IDataWriter writer, object value)
        {
            SectQuestSharesLvInfo v = (SectQuestSharesLvInfo)value;
            // A null value leaves the writer untouched.
            if (v == null)
            {
                return;
            }
        
            Melvitor.ObjectType.WriteInt32(writer.Node(@"Lv"), v.Lv);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"LevelLimit"), v.LevelLimit);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"SharesAdd"), v.SharesAdd);
        }
        /// <summary>
        /// SectQuestSharesLvInfo复制
        /// </summary>
        public static object CloneSectQuestSharesLvInfo(object source, object target, bool autoNew)
        {
        
            // Without a source, autoNew true gives a new instance with all three values 0; false
            // gives null.
            if (source == null)
            {
                if (autoNew)
                    return new SectQuestSharesLvInfo();
                else
                    return null;
            }
        
            SectQuestSharesLvInfo s = (SectQuestSharesLvInfo)source;
            // Values are copied into the supplied target when there is one, overwriting its
            // fields; otherwise they go into a new instance.
            SectQuestSharesLvInfo t = (target != null) ? ((SectQuestSharesLvInfo)target) : new SectQuestSharesLvInfo();
        
            t.Lv = s.Lv;
            t.LevelLimit = s.LevelLimit;
            t.SharesAdd = s.SharesAdd;
        
            return t;
        }
        /// <summary>
        /// SectQuestSharesLvInfo比较
        /// </summary>
        public static bool ObjectEqualsSectQuestSharesLvInfo(object obj1, object obj2)
        {
        
            SectQuestSharesLvInfo value1 = (SectQuestSharesLvInfo)obj1;
            SectQuestSharesLvInfo value2 = (SectQuestSharesLvInfo)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // Fields are checked in declaration order and the first difference returns false. For
            // example, Lv 2 with LevelLimit 10 against Lv 2 with LevelLimit 20 fails at
            // LevelLimit.
            if (value1.Lv != value2.Lv)
                return false;
            if (value1.LevelLimit != value2.LevelLimit)
                return false;
            if (value1.SharesAdd != value2.SharesAdd)
                return false;
        
            return true;
        }
        /// <summary>
        /// SectQuestSharesLvInfo交换
        /// </summary>
        public static void ExchangeSectQuestSharesLvInfo(object obj, Melvitor.IExchange ex)
        {
            SectQuestSharesLvInfo v = (SectQuestSharesLvInfo)obj;
            if (v == null)
            {
                return;
            }
        
                // The object returned by ex.Exchange is unboxed with (int), so it has to be a
                // boxed int for each field.
                v.Lv = (int)ex.Exchange(@"Lv", v.Lv);
                v.LevelLimit = (int)ex.Exchange(@"LevelLimit", v.LevelLimit);
                v.SharesAdd = (int)ex.Exchange(@"SharesAdd", v.SharesAdd);
        }
        // ##Format_Methods
    }
}
