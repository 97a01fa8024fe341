/*
 * Defines two dialog nodes that act on a character named by a key and then continue to a single
 * Next dialog. DialogNpcResetPos holds only the character key, and DialogNpcPathMove adds two more
 * string keys, StartKey and EndKey. Both types expose the same static hooks, which visit fields in
 * declaration order. Read fills a new node from named child nodes and Write mirrors it. Clone
 * copies strings and recursively clones Next, ObjectEquals compares the strings before walking
 * Next, and Exchange replaces each field with what IExchange returns.
 */
using Melvitor;
using Melvitor.Helpers;
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogNpcResetPos : DialogBase
    {
        /// <summary>
        /// Stores a character key rather than a CharacterInfo, and GetNpcObject resolves it against
        /// DataStorage on each call.
        /// </summary>
        [SettingColumn("人物", "Npc"), SettingColumn("人物", "Npc.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Npc_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Npc;
        public DialogBase Next;

        /// <summary>
        /// A missing key, or a stored object of another type, yields null through the as cast.
        /// </summary>
        public CharacterInfo GetNpcObject() { return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo; }

        public static object ReadDialogNpcResetPos(IDataReader reader)
        {
            DialogNpcResetPos dialog = new DialogNpcResetPos();
            dialog.Npc = ObjectType.ReadString(reader.Node("Npc"));
            // No expected type is given, so Next may hold any DialogBase subclass the reader
            // produces. The cast throws if the node yields a non-dialog object.
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return dialog;
        }

        public static void WriteDialogNpcResetPos(IDataWriter writer, object value)
        {
            DialogNpcResetPos dialog = (DialogNpcResetPos)value;
            // A null dialog produces no output nodes.
            if (dialog != null)
            {
                ObjectType.WriteString(writer.Node("Npc"), dialog.Npc);
                ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
            }
        }

        public static object CloneDialogNpcResetPos(object source, object target, bool autoNew)
        {
            // When source is null, target is never touched: autoNew true gives a new node with
            // null Npc and Next, and false gives null.
            if (source == null)
                return autoNew ? new DialogNpcResetPos() : null;

            DialogNpcResetPos from = (DialogNpcResetPos)source;
            DialogNpcResetPos to = target != null ? (DialogNpcResetPos)target : new DialogNpcResetPos();
            to.Npc = from.Npc;
            // A null nested target is passed, so the old to.Next is not reused as the destination;
            // the follow-up chain is cloned through ObjectType.
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogNpcResetPos(object obj1, object obj2)
        {
            DialogNpcResetPos left = (DialogNpcResetPos)obj1;
            DialogNpcResetPos right = (DialogNpcResetPos)obj2;
            // Two null arguments are equal and one null is unequal, which also keeps the field
            // reads below off a null reference.
            if (left == null || right == null)
                return left == null && right == null;

            // Npc is compared first, so differing keys return false without walking the Next
            // chain.
            return left.Npc == right.Npc
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogNpcResetPos(object obj, IExchange ex)
        {
            DialogNpcResetPos dialog = (DialogNpcResetPos)obj;
            if (dialog != null)
            {
                dialog.Npc = (string)ex.Exchange("Npc", dialog.Npc);
                dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
            }
        }
    }
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogNpcPathMove : DialogBase
    {
        [SettingColumn("人物", "Npc"), SettingColumn("人物", "Npc.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Npc_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Npc;
        /// <summary>
        /// StartKey and EndKey are plain strings with no association attributes, and no method here
        /// resolves them to objects.
        /// </summary>
        public string StartKey;
        public string EndKey;
        public DialogBase Next;

        public CharacterInfo GetNpcObject() { return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo; }

        public static object ReadDialogNpcPathMove(IDataReader reader)
        {
            DialogNpcPathMove dialog = new DialogNpcPathMove();
            dialog.Npc = ObjectType.ReadString(reader.Node("Npc"));
            // Each key is read under its own node name. Renaming a field in only one of Read,
            // Write or Exchange stops it from round-tripping.
            dialog.StartKey = ObjectType.ReadString(reader.Node("StartKey"));
            dialog.EndKey = ObjectType.ReadString(reader.Node("EndKey"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return dialog;
        }

        public static void WriteDialogNpcPathMove(IDataWriter writer, object value)
        {
            DialogNpcPathMove dialog = (DialogNpcPathMove)value;
            if (dialog != null)
            {
                ObjectType.WriteString(writer.Node("Npc"), dialog.Npc);
                ObjectType.WriteString(writer.Node("StartKey"), dialog.StartKey);
                ObjectType.WriteString(writer.Node("EndKey"), dialog.EndKey);
                ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
            }
        }

        public static object CloneDialogNpcPathMove(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new DialogNpcPathMove() : null;

            DialogNpcPathMove from = (DialogNpcPathMove)source;
            // A supplied target is overwritten in place. All four fields are assigned, so nothing
            // from its earlier state remains.
            DialogNpcPathMove to = target != null ? (DialogNpcPathMove)target : new DialogNpcPathMove();
            to.Npc = from.Npc;
            to.StartKey = from.StartKey;
            to.EndKey = from.EndKey;
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogNpcPathMove(object obj1, object obj2)
        {
            DialogNpcPathMove left = (DialogNpcPathMove)obj1;
            DialogNpcPathMove right = (DialogNpcPathMove)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // All three keys must match by value. For example, equal Npc and StartKey with
            // different EndKey returns false before Next is compared.
            return left.Npc == right.Npc
                && left.StartKey == right.StartKey
                && left.EndKey == right.EndKey
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogNpcPathMove(object obj, IExchange ex)
        {
            DialogNpcPathMove dialog = (DialogNpcPathMove)obj;
            if (dialog != null)
            {
                // Each field is handed to the exchange and replaced by its result, and the cast
                // throws if a result has the wrong type.
                dialog.Npc = (string)ex.Exchange("Npc", dialog.Npc);
                dialog.StartKey = (string)ex.Exchange("StartKey", dialog.StartKey);
                dialog.EndKey = (string)ex.Exchange("EndKey", dialog.EndKey);
                dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
            }
        }
    }
}
