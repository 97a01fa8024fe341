/*
 * Holds one integer for each of five collect actions, Hand, Axe, Hoe, Pick and Fishing, with
 * per-type access, whole-set arithmetic and the same static serializer routines as the other
 * models. GetValue, SetValue, Add and Multiply pick the field with a switch on CollectActionType,
 * and any type outside those five is ignored or reads as zero. CmpAndSetValue copies another
 * instance's values and reports the changes as type and value pairs. SetValues accepts that same
 * list shape, so a change list can be replayed onto another instance.
 */
using Melvitor;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 采集行为数值
    /// </summary>
    public class CollectActionValue
    {
        /// <summary>
        /// One of five counters reached through the CollectActionType switch methods below; all of
        /// them start at zero.
        /// </summary>
        public int Hand;

        public int Axe;

        public int Hoe;

        public int Pick;

        public int Fishing;

        /// <summary>
        /// Enum values without a case fall through to the default and read as 0, which cannot be
        /// told apart from a stored zero.
        /// </summary>
        public int GetValue(CollectActionType type)
        {
            switch (type)
            {
                case CollectActionType.Hand:
                    return Hand;

                case CollectActionType.Axe:
                    return Axe;

                case CollectActionType.Hoe:
                    return Hoe;

                case CollectActionType.Pick:
                    return Pick;

                case CollectActionType.Fishing:
                    return Fishing;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// A type without a case matches nothing and leaves every field unchanged.
        /// </summary>
        public void SetValue(CollectActionType type, int value)
        {
            switch (type)
            {
                case CollectActionType.Hand:
                    Hand = value;
                    break;

                case CollectActionType.Axe:
                    Axe = value;
                    break;

                case CollectActionType.Hoe:
                    Hoe = value;
                    break;

                case CollectActionType.Pick:
                    Pick = value;
                    break;

                case CollectActionType.Fishing:
                    Fishing = value;
                    break;
            }
        }

        /// <summary>
        /// Pairs are applied in list order, so a later pair for the same type wins: [(Axe, 3),
        /// (Axe, 5)] leaves Axe at 5.
        /// </summary>
        public void SetValues(List<(CollectActionType type, int value)> keyValues)
        {
            foreach ((CollectActionType type, int value) in keyValues)
            {
                SetValue(type, value);
            }
        }

        /// <summary>
        /// Adds to one counter; types without a case are ignored, and a negative value subtracts.
        /// </summary>
        public void Add(CollectActionType type, int value)
        {
            switch (type)
            {
                case CollectActionType.Hand:
                    Hand += value;
                    break;

                case CollectActionType.Axe:
                    Axe += value;
                    break;

                case CollectActionType.Hoe:
                    Hoe += value;
                    break;

                case CollectActionType.Pick:
                    Pick += value;
                    break;

                case CollectActionType.Fishing:
                    Fishing += value;
                    break;
            }
        }

        /// <summary>
        /// Adds field by field; Hand 2 plus Hand 3 gives 5, and every other field is summed the
        /// same way. A null argument throws NullReferenceException.
        /// </summary>
        public void Add(CollectActionValue value)
        {
            this.Hand += value.Hand;
            this.Axe += value.Axe;
            this.Hoe += value.Hoe;
            this.Pick += value.Pick;
            this.Fishing += value.Fishing;
        }

        /// <summary>
        /// Resets all five counters to zero, the same state as a freshly constructed instance.
        /// </summary>
        public void Clear()
        {
            this.Hand = 0;
            this.Axe = 0;
            this.Hoe = 0;
            this.Pick = 0;
            this.Fishing = 0;
        }

        /// <summary>
        /// Scales one counter by an integer factor; a factor of 0 zeroes it, and types without a
        /// case are ignored.
        /// </summary>
        public void Multiply(CollectActionType type, int value)
        {
            switch (type)
            {
                case CollectActionType.Hand:
                    Hand *= value;
                    break;

                case CollectActionType.Axe:
                    Axe *= value;
                    break;

                case CollectActionType.Hoe:
                    Hoe *= value;
                    break;

                case CollectActionType.Pick:
                    Pick *= value;
                    break;

                case CollectActionType.Fishing:
                    Fishing *= value;
                    break;
            }
        }

        /// <summary>
        /// Multiplies field by field, so a zero in any field of value zeroes the matching field
        /// here: Axe 4 times Axe 0 becomes 0.
        /// </summary>
        public void Multiply(CollectActionValue value)
        {
            this.Hand *= value.Hand;
            this.Axe *= value.Axe;
            this.Hoe *= value.Hoe;
            this.Pick *= value.Pick;
            this.Fishing *= value.Fishing;
        }

        /// <summary>
        /// Compares the fields in the fixed order Hand, Axe, Hoe, Pick, Fishing, copies each
        /// differing value into this instance and records it; equal fields are neither touched nor
        /// reported. For example, this Hand 1, Axe 2 against value Hand 1, Axe 4 returns [(Axe, 4)]
        /// and sets Axe to 4. Identical instances return an empty list.
        /// </summary>
        public List<(CollectActionType type, int value)> CmpAndSetValue(CollectActionValue value)
        {
            List<(CollectActionType type, int value)> changeValues = new List<(CollectActionType type, int value)>();
            if (this.Hand != value.Hand)
            {
                this.Hand = value.Hand;
                changeValues.Add((CollectActionType.Hand, value.Hand));
            }
            if (this.Axe != value.Axe)
            {
                this.Axe = value.Axe;
                changeValues.Add((CollectActionType.Axe, value.Axe));
            }
            if (this.Hoe != value.Hoe)
            {
                this.Hoe = value.Hoe;
                changeValues.Add((CollectActionType.Hoe, value.Hoe));
            }
            if (this.Pick != value.Pick)
            {
                this.Pick = value.Pick;
                changeValues.Add((CollectActionType.Pick, value.Pick));
            }
            if (this.Fishing != value.Fishing)
            {
                this.Fishing = value.Fishing;
                changeValues.Add((CollectActionType.Fishing, value.Fishing));
            }
            return changeValues;
        }

        /// <summary>
        /// Always builds a new instance from the five integer nodes named after the fields.
        /// </summary>
        public static object ReadCollectActionValue(IDataReader reader)
        {
            CollectActionValue value = new CollectActionValue();
            value.Hand = Melvitor.ObjectType.ReadInt32(reader.Node("Hand"));
            value.Axe = Melvitor.ObjectType.ReadInt32(reader.Node("Axe"));
            value.Hoe = Melvitor.ObjectType.ReadInt32(reader.Node("Hoe"));
            value.Pick = Melvitor.ObjectType.ReadInt32(reader.Node("Pick"));
            value.Fishing = Melvitor.ObjectType.ReadInt32(reader.Node("Fishing"));
            return value;
        }

        /// <summary>
        /// A null value writes nothing; otherwise the five counters are written under their field
        /// names.
        /// </summary>
        public static void WriteCollectActionValue(IDataWriter writer, object value)
        {
            CollectActionValue source = (CollectActionValue)value;
            if (source == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("Hand"), source.Hand);
            Melvitor.ObjectType.WriteInt32(writer.Node("Axe"), source.Axe);
            Melvitor.ObjectType.WriteInt32(writer.Node("Hoe"), source.Hoe);
            Melvitor.ObjectType.WriteInt32(writer.Node("Pick"), source.Pick);
            Melvitor.ObjectType.WriteInt32(writer.Node("Fishing"), source.Fishing);
        }

        /// <summary>
        /// Copies the five integers onto target or onto a new instance; a null source returns a
        /// blank instance only when autoNew is set.
        /// </summary>
        public static object CloneCollectActionValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CollectActionValue() : null;
            }
            CollectActionValue srcObj = (CollectActionValue)source;
            CollectActionValue desObj = target != null ? (CollectActionValue)target : new CollectActionValue();
            desObj.Hand = srcObj.Hand;
            desObj.Axe = srcObj.Axe;
            desObj.Hoe = srcObj.Hoe;
            desObj.Pick = srcObj.Pick;
            desObj.Fishing = srcObj.Fishing;
            return desObj;
        }

        /// <summary>
        /// Both null is equal, one null is unequal, and otherwise all five counters must match.
        /// </summary>
        public static bool ObjectEqualsCollectActionValue(object obj1, object obj2)
        {
            CollectActionValue aVal = (CollectActionValue)obj1;
            CollectActionValue bVal = (CollectActionValue)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (aVal.Hand != bVal.Hand) return false;
            if (aVal.Axe != bVal.Axe) return false;
            if (aVal.Hoe != bVal.Hoe) return false;
            if (aVal.Pick != bVal.Pick) return false;
            if (aVal.Fishing != bVal.Fishing) return false;
            return true;
        }

        /// <summary>
        /// Each counter is passed to the exchanger by name and its result unboxed with an int cast.
        /// </summary>
        public static void ExchangeCollectActionValue(object obj, IExchange ex)
        {
            CollectActionValue val = (CollectActionValue)obj;
            if (val == null)
            {
                return;
            }
            val.Hand = (int)ex.Exchange("Hand", val.Hand);
            val.Axe = (int)ex.Exchange("Axe", val.Axe);
            val.Hoe = (int)ex.Exchange("Hoe", val.Hoe);
            val.Pick = (int)ex.Exchange("Pick", val.Pick);
            val.Fishing = (int)ex.Exchange("Fishing", val.Fishing);
        }
    }
}
