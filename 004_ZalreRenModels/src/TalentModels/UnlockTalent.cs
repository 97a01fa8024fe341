/*
 * Pairs a talent key with an integer cost as a request and supplies the read, write, clone,
 * equality and exchange routines the data layer calls for it. Write emits "Talent" and then
 * "CostSp", and Read reads them in the same order into a new instance, so a round trip keeps both.
 * GetTalentObject resolves the key through DataStorage as a TalentInfo.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class UnlockTalent
    {
        public string Talent;
        public int CostSp;

        public TalentInfo GetTalentObject()
        {
            // Returns null when the stored object is not a TalentInfo.
            return DataStorage.GetObject(this.Talent, typeof(TalentInfo)) as TalentInfo;
        }

        public static object ReadUnlockTalent(IDataReader reader)
        {
            UnlockTalent obj = new UnlockTalent();
            obj.Talent = ObjectType.ReadString(reader.Node("Talent"));
            obj.CostSp = ObjectType.ReadInt32(reader.Node("CostSp"));
            return obj;
        }

        public static void WriteUnlockTalent(IDataWriter writer, object value)
        {
            UnlockTalent obj = (UnlockTalent)value;
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Talent"), obj.Talent);
                ObjectType.WriteInt32(writer.Node("CostSp"), obj.CostSp);
            }
        }

        public static object CloneUnlockTalent(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockTalent() : null;
            }

            UnlockTalent from = (UnlockTalent)source;
            // Both fields are overwritten on a reused target.
            UnlockTalent to = target != null ? (UnlockTalent)target : new UnlockTalent();
            to.Talent = from.Talent;
            to.CostSp = from.CostSp;
            return to;
        }

        public static bool ObjectEqualsUnlockTalent(object obj1, object obj2)
        {
            UnlockTalent left = (UnlockTalent)obj1;
            UnlockTalent right = (UnlockTalent)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Both fields must match, so the same talent with costs 5 and 6 is unequal.
            return left.Talent == right.Talent && left.CostSp == right.CostSp;
        }

        public static void ExchangeUnlockTalent(object obj, IExchange ex)
        {
            UnlockTalent item = (UnlockTalent)obj;
            if (item != null)
            {
                item.Talent = (string)ex.Exchange("Talent", (object)item.Talent);
                // CostSp is unboxed from the exchange result, so that result must be a boxed int.
                item.CostSp = (int)ex.Exchange("CostSp", (object)item.CostSp);
            }
        }
    }
}
