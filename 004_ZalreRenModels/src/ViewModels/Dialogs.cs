/*
 * Defines DialogMainNext, which pairs a DialogInfo with one follow-up dialog, and DialogLvCheck,
 * which holds a level, a character key and two alternative follow-up dialogs. Each type has static
 * hooks that read, write, clone, compare and exchange its fields. The DialogBase fields are
 * handled through ObjectType, so they recurse into whatever dialog tree hangs below. Lv is the
 * only non-string scalar here; it goes through ReadInt32 and WriteInt32, and an unboxing cast in
 * Exchange.
 */
using System;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using Melvitor;
using Melvitor.Helpers;

namespace ZalreRen.Models.ViewModels
{
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogMainNext : DialogBase
    {
        /// <summary>
        /// DialogInfoTypeInfo handles this field under the node name "Info" in every hook.
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// The single follow-up dialog; it may be any DialogBase subclass and is handled
        /// recursively.
        /// </summary>
        public DialogBase Next;

        public static object ReadDialogMainNext(IDataReader reader)
        {
            DialogMainNext dialog = new DialogMainNext();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // No expected type is passed, so Next is not pinned to one subclass. The cast throws
            // if the node yields a non-dialog object.
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return dialog;
        }

        public static void WriteDialogMainNext(IDataWriter writer, object value)
        {
            DialogMainNext dialog = (DialogMainNext)value;
            // A null dialog writes no nodes.
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
            }
        }

        public static object CloneDialogMainNext(object source, object target, bool autoNew)
        {
            // A null source ignores target; autoNew decides between a new empty DialogMainNext and
            // null.
            if (source == null)
                return autoNew ? new DialogMainNext() : null;

            DialogMainNext from = (DialogMainNext)source;
            DialogMainNext to = target != null ? (DialogMainNext)target : new DialogMainNext();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Passing a null target means the old to.Next is not reused; the follow-up chain is
            // cloned through ObjectType.
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogMainNext(object obj1, object obj2)
        {
            DialogMainNext left = (DialogMainNext)obj1;
            DialogMainNext right = (DialogMainNext)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // A differing Info returns false without walking the Next chain.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogMainNext(object obj, IExchange ex)
        {
            DialogMainNext dialog = (DialogMainNext)obj;
            if (dialog != null)
            {
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                // Each field is replaced by the exchange's result, and a mistyped result throws at
                // the cast.
                dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
            }
        }
    }
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogLvCheck : DialogBase
    {
        /// <summary>
        /// An int, so a newly constructed node, such as one from Clone with a null source and
        /// autoNew, starts at 0.
        /// </summary>
        [SettingNotNull]
        public int Lv;
        /// <summary>
        /// Stores the character key, and GetCharacterObject resolves it to a CharacterInfo.
        /// </summary>
        [SettingNotNull, SettingColumn("人物", "Character"), SettingColumn("人物", "Character.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Character_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Character;

        /// <summary>
        /// Two alternative successors. Every hook handles Option1 before Option2, and both are
        /// cloned and compared recursively.
        /// </summary>
        public DialogBase Option1;
        public DialogBase Option2;

        /// <summary>
        /// Yields null when nothing is stored under the key or the stored object is not a
        /// CharacterInfo.
        /// </summary>
        public CharacterInfo GetCharacterObject() { return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo; }

        public static object ReadDialogLvCheck(IDataReader reader)
        {
            DialogLvCheck dialog = new DialogLvCheck();
            // Lv is read as a 32-bit integer, matching WriteInt32 in the write hook.
            dialog.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
            dialog.Character = ObjectType.ReadString(reader.Node("Character"));
            dialog.Option1 = (DialogBase)ObjectType.ReadObject(reader.Node("Option1"), (Type)null);
            dialog.Option2 = (DialogBase)ObjectType.ReadObject(reader.Node("Option2"), (Type)null);
            return dialog;
        }

        public static void WriteDialogLvCheck(IDataWriter writer, object value)
        {
            DialogLvCheck dialog = (DialogLvCheck)value;
            // Writing a null dialog emits no nodes at all.
            if (dialog != null)
            {
                ObjectType.WriteInt32(writer.Node("Lv"), dialog.Lv);
                ObjectType.WriteString(writer.Node("Character"), dialog.Character);
                ObjectType.WriteObject(writer.Node("Option1"), dialog.Option1, false);
                ObjectType.WriteObject(writer.Node("Option2"), dialog.Option2, false);
            }
        }

        public static object CloneDialogLvCheck(object source, object target, bool autoNew)
        {
            // For example, Clone(null, t, true) returns a new node with Lv 0 and null Character,
            // Option1 and Option2, and leaves t unchanged.
            if (source == null)
                return autoNew ? new DialogLvCheck() : null;

            DialogLvCheck from = (DialogLvCheck)source;
            DialogLvCheck to = target != null ? (DialogLvCheck)target : new DialogLvCheck();
            // Lv is a value type, and Character is an immutable string, so plain assignment is a
            // full copy of both.
            to.Lv = from.Lv;
            to.Character = from.Character;
            to.Option1 = ObjectType.Clone<DialogBase>(from.Option1, null, autoNew);
            to.Option2 = ObjectType.Clone<DialogBase>(from.Option2, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogLvCheck(object obj1, object obj2)
        {
            DialogLvCheck left = (DialogLvCheck)obj1;
            DialogLvCheck right = (DialogLvCheck)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // Checks short-circuit. Lv 5 against Lv 6 returns false without comparing Character or
            // walking either option tree.
            return left.Lv == right.Lv
                && left.Character == right.Character
                && ObjectType.ObjectEquals(left.Option1, right.Option1)
                && ObjectType.ObjectEquals(left.Option2, right.Option2);
        }

        public static void ExchangeDialogLvCheck(object obj, IExchange ex)
        {
            DialogLvCheck dialog = (DialogLvCheck)obj;
            if (dialog != null)
            {
                // Unboxing needs a boxed int back from the exchange. A null result throws
                // NullReferenceException, and a boxed long or other type throws
                // InvalidCastException.
                dialog.Lv = (int)ex.Exchange("Lv", dialog.Lv);
                dialog.Character = (string)ex.Exchange("Character", dialog.Character);
                dialog.Option1 = (DialogBase)ex.Exchange("Option1", dialog.Option1);
                dialog.Option2 = (DialogBase)ex.Exchange("Option2", dialog.Option2);
            }
        }
    }
}
