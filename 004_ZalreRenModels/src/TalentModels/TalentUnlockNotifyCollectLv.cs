/*
 * Carries one integer level as a notification and supplies the read, write, clone, equality and
 * exchange routines that the data layer calls through object parameters. Read takes "CollectLv"
 * from its node into a new instance and Write emits the same node, so a round trip keeps the
 * value.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockNotifyCollectLv
    {
        public int CollectLv;

        public static object ReadTalentUnlockNotifyCollectLv(IDataReader reader)
        {
            TalentUnlockNotifyCollectLv obj = new TalentUnlockNotifyCollectLv();
            // A new instance is created on each call, so Read never reuses an existing object.
            obj.CollectLv = ObjectType.ReadInt32(reader.Node("CollectLv"));
            return obj;
        }

        public static void WriteTalentUnlockNotifyCollectLv(IDataWriter writer, object value)
        {
            TalentUnlockNotifyCollectLv obj = (TalentUnlockNotifyCollectLv)value;
            // A null value produces no node.
            if (obj != null)
            {
                ObjectType.WriteInt32(writer.Node("CollectLv"), obj.CollectLv);
            }
        }

        public static object CloneTalentUnlockNotifyCollectLv(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a fresh instance, with CollectLv at the default 0, only when
                // autoNew is set; otherwise it gives null.
                return autoNew ? new TalentUnlockNotifyCollectLv() : null;
            }

            TalentUnlockNotifyCollectLv from = (TalentUnlockNotifyCollectLv)source;
            // A supplied target is overwritten in place and returned, so callers holding it see
            // the new level.
            TalentUnlockNotifyCollectLv to = target != null ? (TalentUnlockNotifyCollectLv)target : new TalentUnlockNotifyCollectLv();
            to.CollectLv = from.CollectLv;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockNotifyCollectLv(object obj1, object obj2)
        {
            TalentUnlockNotifyCollectLv left = (TalentUnlockNotifyCollectLv)obj1;
            TalentUnlockNotifyCollectLv right = (TalentUnlockNotifyCollectLv)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.CollectLv == right.CollectLv;
        }

        public static void ExchangeTalentUnlockNotifyCollectLv(object obj, IExchange ex)
        {
            TalentUnlockNotifyCollectLv item = (TalentUnlockNotifyCollectLv)obj;
            if (item != null)
            {
                // The exchange result is unboxed to int, so a null or non-int result would throw
                // here.
                item.CollectLv = (int)ex.Exchange("CollectLv", (object)item.CollectLv);
            }
        }
    }
}
