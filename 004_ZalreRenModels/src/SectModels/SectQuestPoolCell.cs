/*
 * A weighted entry in a quest pool, where Quest is a key resolved through Melvitor.DataStorage and
 * Weight is an integer. The static routines read both fields from named nodes, write them back
 * under the same names, copy them field by field, compare them and pass them through an IExchange.
 * All five routines use the node names "Quest" and "Weight", so renaming one means changing all of
 * them together.
 */
namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectQuestPoolCell
    /// </summary>
    public class SectQuestPoolCell
    {
        /// <summary>
        /// Quest
        /// </summary>
        public string Quest;

        /// <summary>
        /// GetQuestObject
        /// </summary>
        public ZalreRen.Models.QuestModels.QuestInfo GetQuestObject()
        {
            // Quest holds a key into Melvitor.DataStorage; the "as" cast yields null when the stored
            // object is not a QuestInfo.
            return Melvitor.DataStorage.GetObject(Quest, typeof(QuestModels.QuestInfo)) as QuestModels.QuestInfo;
        }
        /// <summary>
        /// Weight
        /// </summary>
        public int Weight;

        // ##Format_Methods
        /// <summary>
        /// SectQuestPoolCell从IDataReader读取
        /// </summary>
        public static object ReadSectQuestPoolCell(Melvitor.IDataReader reader)
        {
            SectQuestPoolCell value = new SectQuestPoolCell();
            // Each field is read from a child node named after it; the writer below uses the same
            // names and order.
            value.Quest = Melvitor.ObjectType.ReadString(reader.Node(@"Quest"));
            value.Weight = Melvitor.ObjectType.ReadInt32(reader.Node(@"Weight"));
            return value;
        }


        /// <summary>
        /// SectQuestPoolCell写入IDataWriter
        /// </summary>
        public static void WriteSectQuestPoolCell(Melvitor.IDataWriter writer, object value)
        {
            SectQuestPoolCell v = (SectQuestPoolCell)value;
            // A null value writes nothing at all, not even empty Quest or Weight nodes.
            if (v == null)
            {
                return;
            }
        
            Melvitor.ObjectType.WriteString(writer.Node(@"Quest"), v.Quest);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"Weight"), v.Weight);
        }
        /// <summary>
        /// SectQuestPoolCell复制
        /// </summary>
        public static object CloneSectQuestPoolCell(object source, object target, bool autoNew)
        {
        
            // With no source, autoNew chooses between a fresh default cell (Quest null, Weight 0)
            // and null.
            if (source == null)
            {
                if (autoNew)
                    return new SectQuestPoolCell();
                else
                    return null;
            }
        
            SectQuestPoolCell s = (SectQuestPoolCell)source;
            // A supplied target is overwritten in place and returned, so callers can reuse an
            // existing object; otherwise a new one is made.
            SectQuestPoolCell t = (target != null) ? ((SectQuestPoolCell)target) : new SectQuestPoolCell();
        
            t.Quest = s.Quest;
            t.Weight = s.Weight;
        
            return t;
        }
        /// <summary>
        /// SectQuestPoolCell比较
        /// </summary>
        public static bool ObjectEqualsSectQuestPoolCell(object obj1, object obj2)
        {
        
            SectQuestPoolCell value1 = (SectQuestPoolCell)obj1;
            SectQuestPoolCell value2 = (SectQuestPoolCell)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // String != compares by value, so equal text from different instances matches, while
            // null and an empty string do not.
            if (value1.Quest != value2.Quest)
                return false;
            if (value1.Weight != value2.Weight)
                return false;
        
            return true;
        }
        /// <summary>
        /// SectQuestPoolCell交换
        /// </summary>
        public static void ExchangeSectQuestPoolCell(object obj, Melvitor.IExchange ex)
        {
            SectQuestPoolCell v = (SectQuestPoolCell)obj;
            if (v == null)
            {
                return;
            }
        
                // Each field's current value goes to ex.Exchange under its name, and the returned
                // object is cast back to the field's type and stored.
                v.Quest = (string)ex.Exchange(@"Quest", v.Quest);
                v.Weight = (int)ex.Exchange(@"Weight", v.Weight);
        }
        // ##Format_Methods
    }
}
