/*
 * Holds the fields of a dialog step: a follow-on DialogBase, a CameraTargetType, two string keys,
 * a ChangeCameraAnimType and two ints. It also has static functions that read, write, clone,
 * compare and exchange the step. Every function handles the fields in the same order, Next first.
 * Apart from Next, every field is an enum, string or int, so Next is the only one that needs a
 * nested clone or comparison. TargetNpcID is a key that is resolved to a CharacterInfo through
 * DataStorage only on demand.
 */
using ZalreRen.Models.CityModel;
using Melvitor;
using System;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChangeCameraTarget : DialogBase
    {
        public DialogBase Next;

        public CameraTargetType Type;

        public string TargetKeyID;

        public string TargetNpcID;

        /// <summary>
        /// Looks up TargetNpcID in DataStorage on every call. The as cast yields null when the
        /// stored object is not a CharacterInfo.
        /// </summary>
        public CharacterInfo GetTargetNpcIDObject()
        {
            return DataStorage.GetObject(TargetNpcID, typeof(CharacterInfo)) as CharacterInfo;
        }

        public ChangeCameraAnimType Anim;

        public int ShowFogDelay;

        public int ShowFogSize;

        public static object ReadDialogChangeCameraTarget(IDataReader reader)
        {
            DialogChangeCameraTarget dialog = new DialogChangeCameraTarget();
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            // ReadEnum takes the enum's Type and returns object, so the result is unboxed back
            // into the field's enum type.
            dialog.Type = (CameraTargetType)ObjectType.ReadEnum(reader.Node("Type"), typeof(CameraTargetType));
            dialog.TargetKeyID = ObjectType.ReadString(reader.Node("TargetKeyID"));
            dialog.TargetNpcID = ObjectType.ReadString(reader.Node("TargetNpcID"));
            dialog.Anim = (ChangeCameraAnimType)ObjectType.ReadEnum(reader.Node("Anim"), typeof(ChangeCameraAnimType));
            // Both ints are read without range checks, so zero or negative values pass through
            // unchanged.
            dialog.ShowFogDelay = ObjectType.ReadInt32(reader.Node("ShowFogDelay"));
            dialog.ShowFogSize = ObjectType.ReadInt32(reader.Node("ShowFogSize"));
            return dialog;
        }

        public static void WriteDialogChangeCameraTarget(IDataWriter writer, object value)
        {
            DialogChangeCameraTarget dialog = (DialogChangeCameraTarget)value;
            // A null value writes no nodes.
            if (dialog == null)
            {
                return;
            }

            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
            ObjectType.WriteEnum(writer.Node("Type"), dialog.Type);
            ObjectType.WriteString(writer.Node("TargetKeyID"), dialog.TargetKeyID);
            ObjectType.WriteString(writer.Node("TargetNpcID"), dialog.TargetNpcID);
            ObjectType.WriteEnum(writer.Node("Anim"), dialog.Anim);
            ObjectType.WriteInt32(writer.Node("ShowFogDelay"), dialog.ShowFogDelay);
            ObjectType.WriteInt32(writer.Node("ShowFogSize"), dialog.ShowFogSize);
        }

        public static object CloneDialogChangeCameraTarget(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew picks a blank step or null, and target is ignored.
                return autoNew ? new DialogChangeCameraTarget() : null;
            }

            DialogChangeCameraTarget from = (DialogChangeCameraTarget)source;
            DialogChangeCameraTarget to = target != null ? (DialogChangeCameraTarget)target : new DialogChangeCameraTarget();
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            // Enums, ints and strings are assigned directly, because copying them cannot link the
            // two steps.
            to.Type = from.Type;
            to.TargetKeyID = from.TargetKeyID;
            to.TargetNpcID = from.TargetNpcID;
            to.Anim = from.Anim;
            to.ShowFogDelay = from.ShowFogDelay;
            to.ShowFogSize = from.ShowFogSize;
            return to;
        }

        public static bool ObjectEqualsDialogChangeCameraTarget(object obj1, object obj2)
        {
            DialogChangeCameraTarget left = (DialogChangeCameraTarget)obj1;
            DialogChangeCameraTarget right = (DialogChangeCameraTarget)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // Next is checked first, so if it differs the remaining fields are never compared. All
            // seven fields must match for the result to be true.
            return ObjectType.ObjectEquals(left.Next, right.Next)
                && left.Type == right.Type
                && left.TargetKeyID == right.TargetKeyID
                && left.TargetNpcID == right.TargetNpcID
                && left.Anim == right.Anim
                && left.ShowFogDelay == right.ShowFogDelay
                && left.ShowFogSize == right.ShowFogSize;
        }

        public static void ExchangeDialogChangeCameraTarget(object obj, IExchange ex)
        {
            DialogChangeCameraTarget dialog = (DialogChangeCameraTarget)obj;
            if (dialog == null)
            {
                return;
            }

            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
            // Enum and int fields are boxed when passed to ex and unboxed by the cast on return. A
            // returned value of an incompatible type throws InvalidCastException, and a null
            // returned for an enum or int field throws NullReferenceException.
            dialog.Type = (CameraTargetType)ex.Exchange("Type", dialog.Type);
            dialog.TargetKeyID = (string)ex.Exchange("TargetKeyID", dialog.TargetKeyID);
            dialog.TargetNpcID = (string)ex.Exchange("TargetNpcID", dialog.TargetNpcID);
            dialog.Anim = (ChangeCameraAnimType)ex.Exchange("Anim", dialog.Anim);
            dialog.ShowFogDelay = (int)ex.Exchange("ShowFogDelay", dialog.ShowFogDelay);
            dialog.ShowFogSize = (int)ex.Exchange("ShowFogSize", dialog.ShowFogSize);
        }
    }
}
