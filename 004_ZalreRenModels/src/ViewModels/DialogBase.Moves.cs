/*
 * Defines two dialog nodes, each with static hooks that read, write, clone, compare and exchange
 * their fields. DialogMove pairs a DialogInfo with a MoveToEvent and hands both fields to the
 * matching type-info helpers on ViewModelFormatter. DialogMeditation carries only a meditation
 * place key, which DataStorage resolves. Neither type has a DialogBase field, so unlike the
 * branching dialogs their hooks never recurse into a follow-up dialog.
 */
using Melvitor;
using Melvitor.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.ViewModels
{
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogMove : DialogBase
    {
        /// <summary>
        /// In every hook DialogInfoTypeInfo handles Info and MoveToEventTypeInfo handles Move. The
        /// node names "Info" and "Move" must stay identical across Read, Write and Exchange for
        /// data to read back.
        /// </summary>
        public DialogInfo Info;
        public MoveToEvent Move;

        public static object ReadDialogMove(IDataReader reader)
        {
            // Always builds a new instance and never reuses an existing one.
            DialogMove dialog = new DialogMove();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Read(reader.Node("Move"));
            return dialog;
        }

        public static void WriteDialogMove(IDataWriter writer, object value)
        {
            DialogMove dialog = (DialogMove)value;
            // A null dialog leaves the writer untouched.
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ViewModelFormatter.MoveToEventTypeInfo.Write(writer.Node("Move"), dialog.Move);
            }
        }

        public static object CloneDialogMove(object source, object target, bool autoNew)
        {
            // A null source ignores target, and autoNew chooses between a new DialogMove with null
            // fields and null.
            if (source == null)
                return autoNew ? new DialogMove() : null;

            DialogMove from = (DialogMove)source;
            DialogMove to = target != null ? (DialogMove)target : new DialogMove();
            // A null nested target is passed, so to's existing Info and Move are not reused as
            // clone destinations, even when the caller supplied to.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Clone(from.Move, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogMove(object obj1, object obj2)
        {
            DialogMove left = (DialogMove)obj1;
            DialogMove right = (DialogMove)obj2;
            // Both null gives true and exactly one null gives false, before any field is read.
            if (left == null || right == null)
                return left == null && right == null;

            // The type-info helpers decide equality of the nested objects, not reference identity,
            // and a differing Info skips the Move comparison.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ViewModelFormatter.MoveToEventTypeInfo.ObjectEquals(left.Move, right.Move);
        }

        public static void ExchangeDialogMove(object obj, IExchange ex)
        {
            DialogMove dialog = (DialogMove)obj;
            if (dialog != null)
            {
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                dialog.Move = (MoveToEvent)ex.Exchange("Move", dialog.Move);
            }
        }
    }
    /// <summary>
    /// Stores only the key of a meditation place. It has no Info field, so every hook deals with
    /// that single string.
    /// </summary>
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogMeditation : DialogBase
    {
        [SettingColumn("场所", "Meditation"), SettingColumn("场所", "Meditation.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Meditation_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Meditation;

        /// <summary>
        /// Looks the key up on every call and yields null when nothing is stored under it or the
        /// result is not a MeditationPlaceInfo.
        /// </summary>
        public MeditationPlaceInfo GetMeditationObject() { return DataStorage.GetObject(Meditation, typeof(MeditationPlaceInfo)) as MeditationPlaceInfo; }

        public static object ReadDialogMeditation(IDataReader reader)
        {
            DialogMeditation dialog = new DialogMeditation();
            dialog.Meditation = ObjectType.ReadString(reader.Node("Meditation"));
            return dialog;
        }

        public static void WriteDialogMeditation(IDataWriter writer, object value)
        {
            DialogMeditation dialog = (DialogMeditation)value;
            // Writes nothing when the dialog is null.
            if (dialog != null)
                ObjectType.WriteString(writer.Node("Meditation"), dialog.Meditation);
        }

        public static object CloneDialogMeditation(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new DialogMeditation() : null;

            DialogMeditation from = (DialogMeditation)source;
            DialogMeditation to = target != null ? (DialogMeditation)target : new DialogMeditation();
            // Copying the string reference is enough, since strings are immutable.
            to.Meditation = from.Meditation;
            return to;
        }

        public static bool ObjectEqualsDialogMeditation(object obj1, object obj2)
        {
            DialogMeditation left = (DialogMeditation)obj1;
            DialogMeditation right = (DialogMeditation)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // Ordinal value comparison, so two nodes whose Meditation is null compare equal.
            return left.Meditation == right.Meditation;
        }

        public static void ExchangeDialogMeditation(object obj, IExchange ex)
        {
            DialogMeditation dialog = (DialogMeditation)obj;
            // The field takes whatever the exchange returns for "Meditation"; a non-string result
            // throws at the cast.
            if (dialog != null)
                dialog.Meditation = (string)ex.Exchange("Meditation", dialog.Meditation);
        }
    }
}
