/*
 * Extends TalentExInfo with a string key named Value and supplies the read, write, clone, equality
 * and exchange routines the data layer calls for it. GetValueObject resolves that key through
 * DataStorage as a RefineInfo. Read and Write use the "Value" node, so a round trip keeps the key,
 * and the other routines handle this one field only.
 */
using Melvitor;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUpRefineValue : TalentExInfo
    {
        public string Value;

        public RefineInfo GetValueObject()
        {
            // The as cast yields null for an object of another type.
            return DataStorage.GetObject(Value, typeof(RefineInfo)) as RefineInfo;
        }

        public static object ReadTalentUpRefineValue(IDataReader reader)
        {
            TalentUpRefineValue obj = new TalentUpRefineValue();
            obj.Value = ObjectType.ReadString(reader.Node("Value"));
            return obj;
        }

        public static void WriteTalentUpRefineValue(IDataWriter writer, object value)
        {
            TalentUpRefineValue obj = (TalentUpRefineValue)value;
            // A null value produces no node.
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Value"), obj.Value);
            }
        }

        public static object CloneTalentUpRefineValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUpRefineValue() : null;
            }

            TalentUpRefineValue from = (TalentUpRefineValue)source;
            // Reuses the target when one is given and otherwise creates one; either way only Value
            // is set.
            TalentUpRefineValue to = target != null ? (TalentUpRefineValue)target : new TalentUpRefineValue();
            to.Value = from.Value;
            return to;
        }

        public static bool ObjectEqualsTalentUpRefineValue(object obj1, object obj2)
        {
            TalentUpRefineValue left = (TalentUpRefineValue)obj1;
            TalentUpRefineValue right = (TalentUpRefineValue)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Compares the key strings, not the RefineInfo objects they resolve to.
            return left.Value == right.Value;
        }

        public static void ExchangeTalentUpRefineValue(object obj, IExchange ex)
        {
            TalentUpRefineValue item = (TalentUpRefineValue)obj;
            if (item != null)
            {
                item.Value = (string)ex.Exchange("Value", (object)item.Value);
            }
        }
    }
}
