/*
 * Dialog node types that each carry a DialogInfo and links to further DialogBase nodes, together
 * with the DialogInfo and DialogIconInfo records they use. Every class has five static functions.
 * Read builds a fresh instance from named reader nodes, Write emits the same named nodes, Clone
 * copies into a given or new instance, ObjectEquals compares field by field, and Exchange passes
 * each field through an IExchange and keeps what comes back. Nested DialogInfo values go through
 * ViewModelFormatter.DialogInfoTypeInfo and linked nodes go through Melvitor.ObjectType, so a
 * whole tree of nodes is handled by recursion through those helpers. String keys such as Quest,
 * City and Hotel are resolved through DataStorage only when a Get...Object method is called.
 */
using System.Linq;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Node with a DialogInfo, a Quest key and two outgoing links, Next and OnBagNot. All five
    /// static functions touch the four fields in the same order and under the same node names. A
    /// field added here must be added to each of them, or it is silently dropped on read, write,
    /// copy, compare or exchange.
    /// </summary>
    public class DialogGetQuest : DialogBase
    {
        public DialogInfo Info;
        public DialogBase Next;
        /// <summary>
        /// Holds only a key; the QuestInfo object itself is looked up again on every GetQuestObject
        /// call, and nothing is cached here.
        /// </summary>
        public string Quest;
        public DialogBase OnBagNot;

        public ZalreRen.Models.QuestModels.QuestInfo GetQuestObject()
        {
            // The `as` cast yields null instead of throwing when the stored object is not a
            // QuestInfo, so callers get null both for a missing key and for a wrong type and must
            // check for it.
            return DataStorage.GetObject(Quest, typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo;
        }

        public static object ReadDialogGetQuest(Melvitor.IDataReader reader)
        {
            // Always allocates a new instance rather than filling an existing one; each field
            // comes from the child node whose name matches the key used in WriteDialogGetQuest.
            DialogGetQuest item = new DialogGetQuest();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // The explicit cast throws InvalidCastException if the node holds an object that is
            // not a DialogBase; a null result passes through the cast unchanged.
            item.Next = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"), null);
            item.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));
            item.OnBagNot = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("OnBagNot"), null);
            return item;
        }

        public static void WriteDialogGetQuest(Melvitor.IDataWriter writer, object value)
        {
            DialogGetQuest item = (DialogGetQuest)value;
            // A null value produces no nodes at all, and neither Info nor the links are visited.
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            Melvitor.ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
            Melvitor.ObjectType.WriteString(writer.Node("Quest"), item.Quest);
            Melvitor.ObjectType.WriteObject(writer.Node("OnBagNot"), item.OnBagNot, false);
        }

        public static object CloneDialogGetQuest(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // The target is ignored on this path: CloneDialogGetQuest(null, existing, true)
                // returns a brand-new empty DialogGetQuest, not existing, and with autoNew false
                // it returns null.
                return autoNew ? new DialogGetQuest() : null;
            }
            DialogGetQuest from = (DialogGetQuest)source;
            // A supplied target is filled in place and returned, so callers can reuse an object;
            // the cast throws if target is some other type.
            DialogGetQuest to = target != null ? (DialogGetQuest)target : new DialogGetQuest();
            // Nested values are cloned with a null target, so the target's previous Info, Next and
            // OnBagNot objects are replaced rather than updated, and code still holding those old
            // objects keeps seeing their old values.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = Melvitor.ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            // Strings are immutable, so sharing the reference gives the copy the same independence
            // as a real copy.
            to.Quest = from.Quest;
            to.OnBagNot = Melvitor.ObjectType.Clone<DialogBase>(from.OnBagNot, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogGetQuest(object obj1, object obj2)
        {
            // Both arguments are cast before the null checks, so passing an object of another type
            // throws InvalidCastException instead of returning false.
            DialogGetQuest left = (DialogGetQuest)obj1;
            DialogGetQuest right = (DialogGetQuest)obj2;
            // Two nulls count as equal and a single null as unequal, the same rule every
            // ObjectEquals function here follows.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Stops at the first differing field; Quest uses C# string ==, an ordinal comparison,
            // so keys that differ only in case are unequal.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && Melvitor.ObjectType.ObjectEquals(left.Next, right.Next)
                && left.Quest == right.Quest
                && Melvitor.ObjectType.ObjectEquals(left.OnBagNot, right.OnBagNot);
        }

        public static void ExchangeDialogGetQuest(object obj, Melvitor.IExchange ex)
        {
            // A null item returns before any Exchange call. Otherwise each field is handed to the
            // exchange under its name and overwritten with the returned value, and a returned
            // value of the wrong type makes the cast throw.
            DialogGetQuest item = (DialogGetQuest)obj;
            if (item == null)
            {
                return;
            }
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
            item.Quest = (string)ex.Exchange("Quest", item.Quest);
            item.OnBagNot = (DialogBase)ex.Exchange("OnBagNot", item.OnBagNot);
        }
    }
    /// <summary>
    /// Same shape as DialogGetQuest without the OnBagNot link: Info, Next and a Quest key, kept in
    /// the same order across all five static functions.
    /// </summary>
    public class DialogGetQuestPool : DialogBase
    {
        public DialogInfo Info;
        public DialogBase Next;
        public string Quest;

        public ZalreRen.Models.QuestModels.QuestPool GetQuestObject()
        {
            // Same lookup as DialogGetQuest.GetQuestObject but requesting QuestPool; a key whose
            // stored object is not a QuestPool returns null.
            return DataStorage.GetObject(Quest, typeof(ZalreRen.Models.QuestModels.QuestPool)) as ZalreRen.Models.QuestModels.QuestPool;
        }

        public static object ReadDialogGetQuestPool(Melvitor.IDataReader reader)
        {
            // Always a new instance. Missing nodes are handled by whatever the Melvitor read
            // helpers do with them.
            DialogGetQuestPool item = new DialogGetQuestPool();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"), null);
            item.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));
            return item;
        }

        public static void WriteDialogGetQuestPool(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing, matching the other Write functions here.
            DialogGetQuestPool item = (DialogGetQuestPool)value;
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            Melvitor.ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
            Melvitor.ObjectType.WriteString(writer.Node("Quest"), item.Quest);
        }

        public static object CloneDialogGetQuestPool(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source the target is ignored; only autoNew decides between a new
                // empty node and null.
                return autoNew ? new DialogGetQuestPool() : null;
            }
            DialogGetQuestPool from = (DialogGetQuestPool)source;
            DialogGetQuestPool to = target != null ? (DialogGetQuestPool)target : new DialogGetQuestPool();
            // Info and Next are cloned with a null target, so any Info or Next already on a reused
            // target is replaced, not overwritten in place.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = Melvitor.ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            to.Quest = from.Quest;
            return to;
        }

        public static bool ObjectEqualsDialogGetQuestPool(object obj1, object obj2)
        {
            // The casts throw for objects of other types before the null checks run.
            DialogGetQuestPool left = (DialogGetQuestPool)obj1;
            DialogGetQuestPool right = (DialogGetQuestPool)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Short-circuits: once Info differs, neither Next nor the linked chain behind it is
            // compared.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && Melvitor.ObjectType.ObjectEquals(left.Next, right.Next)
                && left.Quest == right.Quest;
        }

        public static void ExchangeDialogGetQuestPool(object obj, Melvitor.IExchange ex)
        {
            // No exchange call happens for a null item. The cast on each returned value throws if
            // the exchange returns another type.
            DialogGetQuestPool item = (DialogGetQuestPool)obj;
            if (item == null)
            {
                return;
            }
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
            item.Quest = (string)ex.Exchange("Quest", item.Quest);
        }
    }
    /// <summary>
    /// Node with only Info and Next. It has no key field and so no DataStorage lookup method.
    /// </summary>
    public class DialogGetSectStatusReward : DialogBase
    {
        public DialogInfo Info;
        public DialogBase Next;

        public static object ReadDialogGetSectStatusReward(Melvitor.IDataReader reader)
        {
            // Always returns a new instance built from the Info and Next nodes.
            DialogGetSectStatusReward item = new DialogGetSectStatusReward();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"), null);
            return item;
        }

        public static void WriteDialogGetSectStatusReward(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing.
            DialogGetSectStatusReward item = (DialogGetSectStatusReward)value;
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            Melvitor.ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneDialogGetSectStatusReward(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a new empty node when autoNew is set, otherwise null,
                // regardless of target.
                return autoNew ? new DialogGetSectStatusReward() : null;
            }
            DialogGetSectStatusReward from = (DialogGetSectStatusReward)source;
            DialogGetSectStatusReward to = target != null ? (DialogGetSectStatusReward)target : new DialogGetSectStatusReward();
            // Cloned with a null target, so a reused target gets fresh Info and Next objects
            // rather than edited ones.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = Melvitor.ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogGetSectStatusReward(object obj1, object obj2)
        {
            // Casts throw for other types, so a mismatched pair never reaches the null checks.
            DialogGetSectStatusReward left = (DialogGetSectStatusReward)obj1;
            DialogGetSectStatusReward right = (DialogGetSectStatusReward)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The Next comparison recurses through ObjectType into whatever node follows, so
            // equality covers the linked chain as far as that helper goes.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && Melvitor.ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogGetSectStatusReward(object obj, Melvitor.IExchange ex)
        {
            // Null items are skipped. Returned values are cast back and throw on a type mismatch.
            DialogGetSectStatusReward item = (DialogGetSectStatusReward)obj;
            if (item == null)
            {
                return;
            }
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }
    /// <summary>
    /// Node with no DialogInfo and no Next field; it holds a City key and a single outgoing link,
    /// OnCountMax.
    /// </summary>
    public class DialogGoTimberPile : DialogBase
    {
        public string City;
        public DialogBase OnCountMax;

        public ZalreRen.Models.CityModel.CityInfo GetCityObject()
        {
            // Requests a CityInfo for the City key; the `as` cast gives null when the key is
            // absent or names an object of another type.
            return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
        }

        public static object ReadDialogGoTimberPile(Melvitor.IDataReader reader)
        {
            // Always a new instance filled from the City and OnCountMax nodes.
            DialogGoTimberPile item = new DialogGoTimberPile();
            item.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
            item.OnCountMax = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("OnCountMax"), null);
            return item;
        }

        public static void WriteDialogGoTimberPile(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing.
            DialogGoTimberPile item = (DialogGoTimberPile)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("City"), item.City);
            Melvitor.ObjectType.WriteObject(writer.Node("OnCountMax"), item.OnCountMax, false);
        }

        public static object CloneDialogGoTimberPile(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source the target is ignored: autoNew true gives a new empty node,
                // false gives null.
                return autoNew ? new DialogGoTimberPile() : null;
            }
            DialogGoTimberPile from = (DialogGoTimberPile)source;
            DialogGoTimberPile to = target != null ? (DialogGoTimberPile)target : new DialogGoTimberPile();
            // The key string is shared, which is enough since strings cannot change; OnCountMax is
            // cloned with a null target, so a reused target's old link is replaced.
            to.City = from.City;
            to.OnCountMax = Melvitor.ObjectType.Clone<DialogBase>(from.OnCountMax, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogGoTimberPile(object obj1, object obj2)
        {
            // Casts throw for objects of other types.
            DialogGoTimberPile left = (DialogGoTimberPile)obj1;
            DialogGoTimberPile right = (DialogGoTimberPile)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // City is compared first, so when the keys differ the OnCountMax chain is never
            // visited.
            return left.City == right.City
                && Melvitor.ObjectType.ObjectEquals(left.OnCountMax, right.OnCountMax);
        }

        public static void ExchangeDialogGoTimberPile(object obj, Melvitor.IExchange ex)
        {
            // Null items are skipped; each returned value is cast back to the field's type.
            DialogGoTimberPile item = (DialogGoTimberPile)obj;
            if (item == null)
            {
                return;
            }
            item.City = (string)ex.Exchange("City", item.City);
            item.OnCountMax = (DialogBase)ex.Exchange("OnCountMax", item.OnCountMax);
        }
    }
    /// <summary>
    /// Node with Info, a Hotel key and Next; all five static functions keep that same field order
    /// and the same node names.
    /// </summary>
    public class DialogHotel : DialogBase
    {
        public DialogInfo Info;
        public string Hotel;
        public DialogBase Next;

        public ZalreRen.Models.CoreModels.HotelInfo GetHotelObject()
        {
            // Requests a HotelInfo for the Hotel key and returns null when the stored object is
            // missing or of another type.
            return DataStorage.GetObject(Hotel, typeof(ZalreRen.Models.CoreModels.HotelInfo)) as ZalreRen.Models.CoreModels.HotelInfo;
        }

        public static object ReadDialogHotel(Melvitor.IDataReader reader)
        {
            // Always a new instance; the two casts throw if the nodes hold objects of the wrong
            // type.
            DialogHotel item = new DialogHotel();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Hotel = Melvitor.ObjectType.ReadString(reader.Node("Hotel"));
            item.Next = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"), null);
            return item;
        }

        public static void WriteDialogHotel(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing.
            DialogHotel item = (DialogHotel)value;
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            Melvitor.ObjectType.WriteString(writer.Node("Hotel"), item.Hotel);
            Melvitor.ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneDialogHotel(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source ignores target, returning a new empty node only when autoNew is
                // set.
                return autoNew ? new DialogHotel() : null;
            }
            DialogHotel from = (DialogHotel)source;
            DialogHotel to = target != null ? (DialogHotel)target : new DialogHotel();
            // Info and Next are cloned with a null target, so any existing objects on a reused
            // target are replaced; Hotel is shared because strings are immutable.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Hotel = from.Hotel;
            to.Next = Melvitor.ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogHotel(object obj1, object obj2)
        {
            // The casts run before the null checks and throw for other types.
            DialogHotel left = (DialogHotel)obj1;
            DialogHotel right = (DialogHotel)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Info is compared first, then the Hotel key with ordinal string ==, then the Next
            // chain; the first difference ends the comparison.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.Hotel == right.Hotel
                && Melvitor.ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogHotel(object obj, Melvitor.IExchange ex)
        {
            // Null items are skipped; each field is overwritten with whatever the exchange returns
            // for its name.
            DialogHotel item = (DialogHotel)obj;
            if (item == null)
            {
                return;
            }
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Hotel = (string)ex.Exchange("Hotel", item.Hotel);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }
    /// <summary>
    /// Plain record that does not derive from DialogBase: one string slot for each DialogIconType
    /// case that GetValue handles.
    /// </summary>
    public class DialogIconInfo
    {
        public string Normal;
        public string Happy;
        public string Angry;
        public string Sad;
        public string Joy;
        public string Other;

        public string GetValue(DialogIconType type)
        {
            // Maps a DialogIconType to its slot. The named cases return the stored field, which
            // may be null if it was never set.
            switch (type)
            {
                case DialogIconType.Normal:
                    return Normal;
                case DialogIconType.Happy:
                    return Happy;
                case DialogIconType.Angry:
                    return Angry;
                case DialogIconType.Sad:
                    return Sad;
                case DialogIconType.Joy:
                    return Joy;
                case DialogIconType.Other:
                    return Other;
                default:
                    // Any value without a case, such as (DialogIconType)99, gets an empty string
                    // rather than null. Callers can therefore see either "" or null depending on
                    // the path taken.
                    return "";
            }
        }

        public static object ReadDialogIconInfo(Melvitor.IDataReader reader)
        {
            // Always a new instance; each of the six slots comes from the node with the same name
            // as the field.
            DialogIconInfo item = new DialogIconInfo();
            item.Normal = Melvitor.ObjectType.ReadString(reader.Node("Normal"));
            item.Happy = Melvitor.ObjectType.ReadString(reader.Node("Happy"));
            item.Angry = Melvitor.ObjectType.ReadString(reader.Node("Angry"));
            item.Sad = Melvitor.ObjectType.ReadString(reader.Node("Sad"));
            item.Joy = Melvitor.ObjectType.ReadString(reader.Node("Joy"));
            item.Other = Melvitor.ObjectType.ReadString(reader.Node("Other"));
            return item;
        }

        public static void WriteDialogIconInfo(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing.
            DialogIconInfo item = (DialogIconInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Normal"), item.Normal);
            Melvitor.ObjectType.WriteString(writer.Node("Happy"), item.Happy);
            Melvitor.ObjectType.WriteString(writer.Node("Angry"), item.Angry);
            Melvitor.ObjectType.WriteString(writer.Node("Sad"), item.Sad);
            Melvitor.ObjectType.WriteString(writer.Node("Joy"), item.Joy);
            Melvitor.ObjectType.WriteString(writer.Node("Other"), item.Other);
        }

        public static object CloneDialogIconInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // The target is ignored when the source is null.
                return autoNew ? new DialogIconInfo() : null;
            }
            DialogIconInfo from = (DialogIconInfo)source;
            DialogIconInfo to = target != null ? (DialogIconInfo)target : new DialogIconInfo();
            // Every field is a string, so member-wise assignment gives a copy that shares nothing
            // mutable with the source.
            to.Normal = from.Normal;
            to.Happy = from.Happy;
            to.Angry = from.Angry;
            to.Sad = from.Sad;
            to.Joy = from.Joy;
            to.Other = from.Other;
            return to;
        }

        public static bool ObjectEqualsDialogIconInfo(object obj1, object obj2)
        {
            // The casts throw for objects of other types before the null checks.
            DialogIconInfo left = (DialogIconInfo)obj1;
            DialogIconInfo right = (DialogIconInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // All six slots are compared with ordinal string ==, stopping at the first difference.
            return left.Normal == right.Normal
                && left.Happy == right.Happy
                && left.Angry == right.Angry
                && left.Sad == right.Sad
                && left.Joy == right.Joy
                && left.Other == right.Other;
        }

        public static void ExchangeDialogIconInfo(object obj, Melvitor.IExchange ex)
        {
            // Null items are skipped; each slot is replaced with the exchange's return value for
            // its name.
            DialogIconInfo item = (DialogIconInfo)obj;
            if (item == null)
            {
                return;
            }
            item.Normal = (string)ex.Exchange("Normal", item.Normal);
            item.Happy = (string)ex.Exchange("Happy", item.Happy);
            item.Angry = (string)ex.Exchange("Angry", item.Angry);
            item.Sad = (string)ex.Exchange("Sad", item.Sad);
            item.Joy = (string)ex.Exchange("Joy", item.Joy);
            item.Other = (string)ex.Exchange("Other", item.Other);
        }
    }
    /// <summary>
    /// Flat record of fifteen fields: eight strings, one int, three enums and three bools. It holds
    /// no nested objects, which is why every function below copies or compares it field by field
    /// with no helper calls.
    /// </summary>
    public class DialogInfo
    {
        /// <summary>
        /// EventAnimInfo and OwerCharacter are keys that the two lookup methods below resolve
        /// through DataStorage.
        /// </summary>
        public string EventAnimInfo;
        public int EndIndex;
        public DialogOwerType OwerType;
        public string OwerCharacter;
        public DialogIconType OwerIconType;
        public string Ower;
        public string OwerIcon;
        public string Text;
        public string Pic;
        public ViewEffType Eff;
        public string ViewTip;
        public string MsgTip;
        public bool IsClose;
        public bool IsRight;
        public bool IsClearLastRole;

        public CharactEventInfo GetEventAnimInfoObject()
        {
            // Returns null when the key is absent or names an object that is not a
            // CharactEventInfo.
            return DataStorage.GetObject(EventAnimInfo, typeof(CharactEventInfo)) as CharactEventInfo;
        }
        public ZalreRen.Models.CoreModels.CharacterInfo GetOwerCharacterObject()
        {
            // Same null rule as above, but for a CharacterInfo keyed by OwerCharacter.
            return DataStorage.GetObject(OwerCharacter, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }

        public static object ReadDialogInfo(Melvitor.IDataReader reader)
        {
            // Always a new instance filled from fifteen same-named nodes.
            DialogInfo item = new DialogInfo();
            item.EventAnimInfo = Melvitor.ObjectType.ReadString(reader.Node("EventAnimInfo"));
            item.EndIndex = Melvitor.ObjectType.ReadInt32(reader.Node("EndIndex"));
            // Enums are read by passing the enum type to ReadEnum and casting the boxed result
            // back to that enum.
            item.OwerType = (DialogOwerType)Melvitor.ObjectType.ReadEnum(reader.Node("OwerType"), typeof(DialogOwerType));
            item.OwerCharacter = Melvitor.ObjectType.ReadString(reader.Node("OwerCharacter"));
            item.OwerIconType = (DialogIconType)Melvitor.ObjectType.ReadEnum(reader.Node("OwerIconType"), typeof(DialogIconType));
            item.Ower = Melvitor.ObjectType.ReadString(reader.Node("Ower"));
            item.OwerIcon = Melvitor.ObjectType.ReadString(reader.Node("OwerIcon"));
            item.Text = Melvitor.ObjectType.ReadString(reader.Node("Text"));
            item.Pic = Melvitor.ObjectType.ReadString(reader.Node("Pic"));
            item.Eff = (ViewEffType)Melvitor.ObjectType.ReadEnum(reader.Node("Eff"), typeof(ViewEffType));
            item.ViewTip = Melvitor.ObjectType.ReadString(reader.Node("ViewTip"));
            item.MsgTip = Melvitor.ObjectType.ReadString(reader.Node("MsgTip"));
            item.IsClose = Melvitor.ObjectType.ReadBoolean(reader.Node("IsClose"));
            item.IsRight = Melvitor.ObjectType.ReadBoolean(reader.Node("IsRight"));
            item.IsClearLastRole = Melvitor.ObjectType.ReadBoolean(reader.Node("IsClearLastRole"));
            return item;
        }

        public static void WriteDialogInfo(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing. The node names here must stay identical to those in
            // ReadDialogInfo, or a written value will not read back.
            DialogInfo item = (DialogInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("EventAnimInfo"), item.EventAnimInfo);
            Melvitor.ObjectType.WriteInt32(writer.Node("EndIndex"), item.EndIndex);
            Melvitor.ObjectType.WriteEnum(writer.Node("OwerType"), item.OwerType);
            Melvitor.ObjectType.WriteString(writer.Node("OwerCharacter"), item.OwerCharacter);
            Melvitor.ObjectType.WriteEnum(writer.Node("OwerIconType"), item.OwerIconType);
            Melvitor.ObjectType.WriteString(writer.Node("Ower"), item.Ower);
            Melvitor.ObjectType.WriteString(writer.Node("OwerIcon"), item.OwerIcon);
            Melvitor.ObjectType.WriteString(writer.Node("Text"), item.Text);
            Melvitor.ObjectType.WriteString(writer.Node("Pic"), item.Pic);
            Melvitor.ObjectType.WriteEnum(writer.Node("Eff"), item.Eff);
            Melvitor.ObjectType.WriteString(writer.Node("ViewTip"), item.ViewTip);
            Melvitor.ObjectType.WriteString(writer.Node("MsgTip"), item.MsgTip);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsClose"), item.IsClose);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsRight"), item.IsRight);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsClearLastRole"), item.IsClearLastRole);
        }

        public static object CloneDialogInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no nested objects, autoNew only matters on this null-source path, where the
                // target is also ignored.
                return autoNew ? new DialogInfo() : null;
            }
            DialogInfo from = (DialogInfo)source;
            // A supplied target is overwritten field by field and returned.
            DialogInfo to = target != null ? (DialogInfo)target : new DialogInfo();
            // Every field is a value type or an immutable string, so plain assignment makes the
            // copy fully independent of the source.
            to.EventAnimInfo = from.EventAnimInfo;
            to.EndIndex = from.EndIndex;
            to.OwerType = from.OwerType;
            to.OwerCharacter = from.OwerCharacter;
            to.OwerIconType = from.OwerIconType;
            to.Ower = from.Ower;
            to.OwerIcon = from.OwerIcon;
            to.Text = from.Text;
            to.Pic = from.Pic;
            to.Eff = from.Eff;
            to.ViewTip = from.ViewTip;
            to.MsgTip = from.MsgTip;
            to.IsClose = from.IsClose;
            to.IsRight = from.IsRight;
            to.IsClearLastRole = from.IsClearLastRole;
            return to;
        }

        public static bool ObjectEqualsDialogInfo(object obj1, object obj2)
        {
            // The casts throw for objects of other types before the null checks.
            DialogInfo left = (DialogInfo)obj1;
            DialogInfo right = (DialogInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // All fifteen fields are compared in declaration order, ending at the first mismatch;
            // strings use ordinal ==.
            return left.EventAnimInfo == right.EventAnimInfo
                && left.EndIndex == right.EndIndex
                && left.OwerType == right.OwerType
                && left.OwerCharacter == right.OwerCharacter
                && left.OwerIconType == right.OwerIconType
                && left.Ower == right.Ower
                && left.OwerIcon == right.OwerIcon
                && left.Text == right.Text
                && left.Pic == right.Pic
                && left.Eff == right.Eff
                && left.ViewTip == right.ViewTip
                && left.MsgTip == right.MsgTip
                && left.IsClose == right.IsClose
                && left.IsRight == right.IsRight
                && left.IsClearLastRole == right.IsClearLastRole;
        }

        public static void ExchangeDialogInfo(object obj, Melvitor.IExchange ex)
        {
            // A null item is skipped without calling the exchange.
            DialogInfo item = (DialogInfo)obj;
            if (item == null)
            {
                return;
            }
            item.EventAnimInfo = (string)ex.Exchange("EventAnimInfo", item.EventAnimInfo);
            // EndIndex, the three enums and the three bools are unboxed from the exchange's return
            // value. A null return throws NullReferenceException on these lines, and a boxed value
            // of an unrelated type throws InvalidCastException.
            item.EndIndex = (int)ex.Exchange("EndIndex", item.EndIndex);
            item.OwerType = (DialogOwerType)ex.Exchange("OwerType", item.OwerType);
            item.OwerCharacter = (string)ex.Exchange("OwerCharacter", item.OwerCharacter);
            item.OwerIconType = (DialogIconType)ex.Exchange("OwerIconType", item.OwerIconType);
            item.Ower = (string)ex.Exchange("Ower", item.Ower);
            item.OwerIcon = (string)ex.Exchange("OwerIcon", item.OwerIcon);
            item.Text = (string)ex.Exchange("Text", item.Text);
            item.Pic = (string)ex.Exchange("Pic", item.Pic);
            item.Eff = (ViewEffType)ex.Exchange("Eff", item.Eff);
            item.ViewTip = (string)ex.Exchange("ViewTip", item.ViewTip);
            item.MsgTip = (string)ex.Exchange("MsgTip", item.MsgTip);
            item.IsClose = (bool)ex.Exchange("IsClose", item.IsClose);
            item.IsRight = (bool)ex.Exchange("IsRight", item.IsRight);
            item.IsClearLastRole = (bool)ex.Exchange("IsClearLastRole", item.IsClearLastRole);
        }
    }
    /// <summary>
    /// Node with only Info and Next, handled exactly like DialogGetSectStatusReward: no key and no
    /// lookup method.
    /// </summary>
    public class DialogItem : DialogBase
    {
        public DialogInfo Info;
        public DialogBase Next;

        public static object ReadDialogItem(Melvitor.IDataReader reader)
        {
            // Always a new instance; the casts throw if the nodes hold objects of the wrong type.
            DialogItem item = new DialogItem();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"), null);
            return item;
        }

        public static void WriteDialogItem(Melvitor.IDataWriter writer, object value)
        {
            // Null writes nothing.
            DialogItem item = (DialogItem)value;
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            Melvitor.ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneDialogItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a new empty node when autoNew is set, otherwise null; the
                // target is ignored either way.
                return autoNew ? new DialogItem() : null;
            }
            DialogItem from = (DialogItem)source;
            DialogItem to = target != null ? (DialogItem)target : new DialogItem();
            // Cloned with a null target, so a reused target receives fresh Info and Next objects
            // in place of its old ones.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = Melvitor.ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogItem(object obj1, object obj2)
        {
            // Casts throw for objects of other types before the null checks.
            DialogItem left = (DialogItem)obj1;
            DialogItem right = (DialogItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Info is compared first, so the Next chain is only compared when the Info values
            // match.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && Melvitor.ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogItem(object obj, Melvitor.IExchange ex)
        {
            // Null items are skipped; each returned value is cast back and throws on a type
            // mismatch.
            DialogItem item = (DialogItem)obj;
            if (item == null)
            {
                return;
            }
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }
}
