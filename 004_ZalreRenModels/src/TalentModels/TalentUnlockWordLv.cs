/*
 * Extends TalentExInfo with an integer level and supplies the read, write, clone, equality and
 * exchange routines the data layer calls for it. Read and Write both use the "Lv" node, so a round
 * trip keeps the number; members inherited from TalentExInfo are not handled here.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockWordLv : TalentExInfo
    {
        public int Lv;

        public static object ReadTalentUnlockWordLv(IDataReader reader)
        {
            TalentUnlockWordLv obj = new TalentUnlockWordLv();
            obj.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
            return obj;
        }

        public static void WriteTalentUnlockWordLv(IDataWriter writer, object value)
        {
            TalentUnlockWordLv obj = (TalentUnlockWordLv)value;
            if (obj != null)
            {
                ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);
            }
        }

        public static object CloneTalentUnlockWordLv(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a fresh instance with Lv 0 only when autoNew is true.
                return autoNew ? new TalentUnlockWordLv() : null;
            }

            TalentUnlockWordLv from = (TalentUnlockWordLv)source;
            TalentUnlockWordLv to = target != null ? (TalentUnlockWordLv)target : new TalentUnlockWordLv();
            to.Lv = from.Lv;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockWordLv(object obj1, object obj2)
        {
            TalentUnlockWordLv left = (TalentUnlockWordLv)obj1;
            TalentUnlockWordLv right = (TalentUnlockWordLv)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // A plain integer comparison: levels 3 and 3 are equal, while 3 and 4 are not.
            return left.Lv == right.Lv;
        }

        public static void ExchangeTalentUnlockWordLv(object obj, IExchange ex)
        {
            TalentUnlockWordLv item = (TalentUnlockWordLv)obj;
            if (item != null)
            {
                // The result is unboxed to int, so the exchange must hand back a boxed int.
                item.Lv = (int)ex.Exchange("Lv", (object)item.Lv);
            }
        }
    }
}
