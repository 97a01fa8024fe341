/*
 * Defines two dialog nodes that show a character, named by a key string, together with a
 * DialogInfo. DialogNpcShowAndStory also carries a StoryDialogInfo. Neither type holds a follow-up
 * DialogBase, so their static hooks stay flat. Read builds a new node from named child nodes, and
 * Write emits the same nodes. Clone copies into a given or new instance, ObjectEquals compares
 * field by field, and Exchange replaces each field with what IExchange returns.
 */
using Melvitor;
using Melvitor.Helpers;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogNpcShow : DialogBase
    {
        /// <summary>
        /// DialogInfoTypeInfo reads, writes, clones and compares this field under the node name
        /// "Info".
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// Holds only the character key; GetNpcObject looks up the CharacterInfo on demand.
        /// </summary>
        [SettingColumn("人物", "Npc"), SettingColumn("人物", "Npc.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Npc_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Npc;

        /// <summary>
        /// Returns null when no object is stored under the key or the stored object is not a
        /// CharacterInfo.
        /// </summary>
        public CharacterInfo GetNpcObject() { return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo; }

        public static object ReadDialogNpcShow(IDataReader reader)
        {
            // Always a fresh instance; a reader is never applied to an existing dialog.
            DialogNpcShow dialog = new DialogNpcShow();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Npc = ObjectType.ReadString(reader.Node("Npc"));
            return dialog;
        }

        public static void WriteDialogNpcShow(IDataWriter writer, object value)
        {
            DialogNpcShow dialog = (DialogNpcShow)value;
            // Writing a null dialog emits no nodes at all.
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ObjectType.WriteString(writer.Node("Npc"), dialog.Npc);
            }
        }

        public static object CloneDialogNpcShow(object source, object target, bool autoNew)
        {
            // A null source discards target: autoNew true returns a new DialogNpcShow with null
            // fields, and false returns null.
            if (source == null)
                return autoNew ? new DialogNpcShow() : null;

            DialogNpcShow from = (DialogNpcShow)source;
            DialogNpcShow to = target != null ? (DialogNpcShow)target : new DialogNpcShow();
            // A null nested target means to's existing Info is not reused as the clone
            // destination.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // The key string is shared, which is enough because strings are immutable.
            to.Npc = from.Npc;
            return to;
        }

        public static bool ObjectEqualsDialogNpcShow(object obj1, object obj2)
        {
            DialogNpcShow left = (DialogNpcShow)obj1;
            DialogNpcShow right = (DialogNpcShow)obj2;
            // Both null is equal and one null is unequal, checked before any field access.
            if (left == null || right == null)
                return left == null && right == null;

            // Info is compared through the type-info helper first, and the Npc string comparison
            // runs only if Info matches.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.Npc == right.Npc;
        }

        public static void ExchangeDialogNpcShow(object obj, IExchange ex)
        {
            DialogNpcShow dialog = (DialogNpcShow)obj;
            if (dialog != null)
            {
                // Both fields take the exchange's returned values, and a mismatched type throws at
                // the cast.
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                dialog.Npc = (string)ex.Exchange("Npc", dialog.Npc);
            }
        }
    }
    /// <summary>
    /// Extends the DialogNpcShow layout with a Story field. Every hook visits Info, Npc, Story in
    /// that order.
    /// </summary>
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogNpcShowAndStory : DialogBase
    {
        public DialogInfo Info;
        [SettingColumn("人物", "Npc"), SettingColumn("人物", "Npc.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Npc_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Npc;
        /// <summary>
        /// StoryDialogInfoTypeInfo handles this field in every hook, under the node name "Story".
        /// </summary>
        public StoryDialogInfo Story;

        public CharacterInfo GetNpcObject() { return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo; }

        public static object ReadDialogNpcShowAndStory(IDataReader reader)
        {
            DialogNpcShowAndStory dialog = new DialogNpcShowAndStory();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Npc = ObjectType.ReadString(reader.Node("Npc"));
            // The three node names read here must match the ones Write emits, or the field comes
            // back unset on reload.
            dialog.Story = (StoryDialogInfo)ViewModelFormatter.StoryDialogInfoTypeInfo.Read(reader.Node("Story"));
            return dialog;
        }

        public static void WriteDialogNpcShowAndStory(IDataWriter writer, object value)
        {
            DialogNpcShowAndStory dialog = (DialogNpcShowAndStory)value;
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ObjectType.WriteString(writer.Node("Npc"), dialog.Npc);
                // Story is written last, after Info and Npc, mirroring the read order.
                ViewModelFormatter.StoryDialogInfoTypeInfo.Write(writer.Node("Story"), dialog.Story);
            }
        }

        public static object CloneDialogNpcShowAndStory(object source, object target, bool autoNew)
        {
            // Same null-source rule as the other clone hooks: target is ignored and autoNew picks
            // a new empty node or null.
            if (source == null)
                return autoNew ? new DialogNpcShowAndStory() : null;

            DialogNpcShowAndStory from = (DialogNpcShowAndStory)source;
            // A caller-supplied target is overwritten in place, and all three fields are assigned
            // below.
            DialogNpcShowAndStory to = target != null ? (DialogNpcShowAndStory)target : new DialogNpcShowAndStory();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Npc = from.Npc;
            // Story is cloned with a null target, so to's previous Story is not reused as the
            // destination.
            to.Story = (StoryDialogInfo)ViewModelFormatter.StoryDialogInfoTypeInfo.Clone(from.Story, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogNpcShowAndStory(object obj1, object obj2)
        {
            DialogNpcShowAndStory left = (DialogNpcShowAndStory)obj1;
            DialogNpcShowAndStory right = (DialogNpcShowAndStory)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // All three parts must match. A difference in Info or Npc returns false before Story
            // is compared.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.Npc == right.Npc
                && ViewModelFormatter.StoryDialogInfoTypeInfo.ObjectEquals(left.Story, right.Story);
        }

        public static void ExchangeDialogNpcShowAndStory(object obj, IExchange ex)
        {
            DialogNpcShowAndStory dialog = (DialogNpcShowAndStory)obj;
            if (dialog != null)
            {
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                dialog.Npc = (string)ex.Exchange("Npc", dialog.Npc);
                // A value of another type returned for "Story" throws at this cast.
                dialog.Story = (StoryDialogInfo)ex.Exchange("Story", dialog.Story);
            }
        }
    }
}
