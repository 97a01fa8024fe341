/*
 * Adds a single integer Value to the abstract TalentExInfo so it can sit in TalentInfo.ExInfo, and
 * supplies the five static hooks TalentModelFormatter registers for it. Read, write, clone, equals
 * and exchange each touch only that one field.
 */
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// 天赋解锁灵酒槽位
    /// </summary>
    public class TalentUnlockAnimaWineSlot : TalentExInfo
    {
        public int Value;

        public static object ReadTalentUnlockAnimaWineSlot(IDataReader reader)
        {
            TalentUnlockAnimaWineSlot slot = new TalentUnlockAnimaWineSlot();
            slot.Value = ObjectType.ReadInt32(reader.Node("Value"));
            return slot;
        }

        /// <summary>
        /// A null value writes nothing.
        /// </summary>
        public static void WriteTalentUnlockAnimaWineSlot(IDataWriter writer, object value)
        {
            TalentUnlockAnimaWineSlot slot = (TalentUnlockAnimaWineSlot)value;
            if (slot == null)
                return;

            ObjectType.WriteInt32(writer.Node("Value"), slot.Value);
        }

        /// <summary>
        /// A null source yields a new slot with Value 0 when autoNew is set, and null otherwise. A
        /// target that is given is overwritten in place.
        /// </summary>
        public static object CloneTalentUnlockAnimaWineSlot(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUnlockAnimaWineSlot() : null;
            }

            TalentUnlockAnimaWineSlot from = (TalentUnlockAnimaWineSlot)source;
            TalentUnlockAnimaWineSlot to = target != null ? (TalentUnlockAnimaWineSlot)target : new TalentUnlockAnimaWineSlot();
            to.Value = from.Value;
            return to;
        }

        /// <summary>
        /// Both null counts as equal and one null as unequal. Otherwise slots match when their
        /// Values match, so 2 and 2 are equal while 2 and 3 are not.
        /// </summary>
        public static bool ObjectEqualsTalentUnlockAnimaWineSlot(object obj1, object obj2)
        {
            TalentUnlockAnimaWineSlot left = (TalentUnlockAnimaWineSlot)obj1;
            TalentUnlockAnimaWineSlot right = (TalentUnlockAnimaWineSlot)obj2;

            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;

            return left.Value == right.Value;
        }

        public static void ExchangeTalentUnlockAnimaWineSlot(object obj, IExchange ex)
        {
            TalentUnlockAnimaWineSlot slot = (TalentUnlockAnimaWineSlot)obj;
            if (slot == null)
                return;

            slot.Value = (int)ex.Exchange("Value", slot.Value);
        }
    }
}
