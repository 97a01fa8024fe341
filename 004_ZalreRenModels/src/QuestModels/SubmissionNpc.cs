/*
 * Holds a quest submission that names a target NPC and carries a dialog key, a description and an
 * effect flag, along with static routines that read, write, clone, compare and exchange those
 * fields. Every routine handles the fields in the same order: TargetNpc, Dialog, Desc,
 * IsNeedEffect. TargetNpc is passed to the core formatter's TargetNpcInfo type info, while the
 * string and bool fields are handled directly.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.QuestModels
{
    public class SubmissionNpc : QuestSubmissionMethod
    {
        public TargetNpcInfo TargetNpc;
        public string Dialog;
        public string Desc;
        public bool IsNeedEffect;
        /// <summary>
        /// Resolves the Dialog key through DataStorage, asking for a DialogBase; the as cast yields
        /// null when the stored object is not a DialogBase.
        /// </summary>
        public DialogBase GetDialogObject()
        {
            return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
        }

        /// <summary>
        /// Always builds a new instance and fills each field from a child node of the same name, so
        /// it cannot read into an existing object.
        /// </summary>
        public static object ReadSubmissionNpc(IDataReader reader)
        {
            SubmissionNpc item = new SubmissionNpc();
            item.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Read(reader.Node("TargetNpc"));
            item.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
            item.Desc = ObjectType.ReadString(reader.Node("Desc"));
            item.IsNeedEffect = ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
            return item;
        }

        public static void WriteSubmissionNpc(IDataWriter writer, object value)
        {
            SubmissionNpc item = (SubmissionNpc)value;
            // A null value writes nothing, so none of the four nodes appear in the writer.
            if (item == null)
            {
                return;
            }
            CoreModelFormatter.TargetNpcInfoTypeInfo.Write(writer.Node("TargetNpc"), (object)item.TargetNpc);
            ObjectType.WriteString(writer.Node("Dialog"), item.Dialog);
            ObjectType.WriteString(writer.Node("Desc"), item.Desc);
            ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), item.IsNeedEffect);
        }

        public static object CloneSubmissionNpc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew chooses between an empty new instance and null; the
                // target argument is ignored in this case.
                return autoNew ? new SubmissionNpc() : null;
            }
            SubmissionNpc from = (SubmissionNpc)source;
            // An existing target is filled in place and returned; otherwise a fresh instance
            // receives the copy.
            SubmissionNpc to = target != null ? (SubmissionNpc)target : new SubmissionNpc();
            // TargetNpc is cloned through its type info with a null target and the caller's
            // autoNew flag, while the strings are copied by reference, which is enough because
            // strings are immutable.
            to.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Clone((object)from.TargetNpc, null, autoNew);
            to.Dialog = from.Dialog;
            to.Desc = from.Desc;
            to.IsNeedEffect = from.IsNeedEffect;
            return to;
        }

        public static bool ObjectEqualsSubmissionNpc(object obj1, object obj2)
        {
            SubmissionNpc left = (SubmissionNpc)obj1;
            SubmissionNpc right = (SubmissionNpc)obj2;
            // Two nulls count as equal and a single null as unequal, before any field is
            // inspected.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (!CoreModelFormatter.TargetNpcInfoTypeInfo.ObjectEquals((object)left.TargetNpc, (object)right.TargetNpc))
            {
                return false;
            }
            // C# string inequality compares values here, not references.
            if (left.Dialog != right.Dialog)
            {
                return false;
            }
            if (left.Desc != right.Desc)
            {
                return false;
            }
            return left.IsNeedEffect == right.IsNeedEffect;
        }

        public static void ExchangeSubmissionNpc(object obj, IExchange ex)
        {
            SubmissionNpc item = (SubmissionNpc)obj;
            if (item == null)
            {
                return;
            }
            // Each field is handed to the exchange under its node name and replaced by whatever
            // comes back, so the exchange can both observe and rewrite the object.
            item.TargetNpc = (TargetNpcInfo)ex.Exchange("TargetNpc", (object)item.TargetNpc);
            item.Dialog = (string)ex.Exchange("Dialog", (object)item.Dialog);
            item.Desc = (string)ex.Exchange("Desc", (object)item.Desc);
            item.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", (object)item.IsNeedEffect);
        }
    }
}
