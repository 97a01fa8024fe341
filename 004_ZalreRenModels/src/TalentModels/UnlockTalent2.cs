/*
 * Carries a single talent key as a request and supplies the read, write, clone, equality and
 * exchange routines the data layer calls for it. GetTalentObject resolves the key through
 * DataStorage as a TalentInfo. Read and Write use the "Talent" node, so a round trip keeps the
 * key.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class UnlockTalent2
    {
        public string Talent;

        public TalentInfo GetTalentObject()
        {
            // The as cast yields null when the stored object is not a TalentInfo.
            return DataStorage.GetObject(this.Talent, typeof(TalentInfo)) as TalentInfo;
        }

        public static object ReadUnlockTalent2(IDataReader reader)
        {
            UnlockTalent2 obj = new UnlockTalent2();
            obj.Talent = ObjectType.ReadString(reader.Node("Talent"));
            return obj;
        }

        public static void WriteUnlockTalent2(IDataWriter writer, object value)
        {
            UnlockTalent2 obj = (UnlockTalent2)value;
            // A null value emits no node.
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Talent"), obj.Talent);
            }
        }

        public static object CloneUnlockTalent2(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // When there is nothing to copy, autoNew decides between a fresh empty instance
                // and null.
                return autoNew ? new UnlockTalent2() : null;
            }

            UnlockTalent2 from = (UnlockTalent2)source;
            UnlockTalent2 to = target != null ? (UnlockTalent2)target : new UnlockTalent2();
            to.Talent = from.Talent;
            return to;
        }

        public static bool ObjectEqualsUnlockTalent2(object obj1, object obj2)
        {
            UnlockTalent2 left = (UnlockTalent2)obj1;
            UnlockTalent2 right = (UnlockTalent2)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Strings are compared by value, so two null keys are equal.
            return left.Talent == right.Talent;
        }

        public static void ExchangeUnlockTalent2(object obj, IExchange ex)
        {
            UnlockTalent2 item = (UnlockTalent2)obj;
            if (item != null)
            {
                item.Talent = (string)ex.Exchange("Talent", (object)item.Talent);
            }
        }
    }
}
