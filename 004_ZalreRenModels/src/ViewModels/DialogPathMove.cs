/*
 * Dialog step holding a start key, an end key and a follow-up step in Next. Next can be any
 * DialogBase subclass, so steps can be linked into a chain. The two keys are plain strings, copied
 * and compared by value. Next is read, written, cloned and compared through the general ObjectType
 * routines rather than a type-specific handler.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogPathMove : DialogBase
    {
        public string StartKey;

        public string EndKey;

        /// <summary>
        /// Typed as the base class, so it may hold any dialog step, including another
        /// DialogPathMove.
        /// </summary>
        public DialogBase Next;

        public static object ReadDialogPathMove(IDataReader reader)
        {
            DialogPathMove obj = new DialogPathMove();
			obj.StartKey = ObjectType.ReadString(reader.Node("StartKey"));
			obj.EndKey = ObjectType.ReadString(reader.Node("EndKey"));
			// Read through ObjectType.ReadObject because the field type does not fix the concrete
			// step type.
			obj.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return obj;
        }

        public static void WriteDialogPathMove(IDataWriter writer, object value)
        {
            DialogPathMove obj = (DialogPathMove)value;
            if (obj == null)
                return;

			ObjectType.WriteString(writer.Node("StartKey"), obj.StartKey);
			ObjectType.WriteString(writer.Node("EndKey"), obj.EndKey);
			// Written through ObjectType.WriteObject for the same reason, which keeps it symmetric
			// with the read above.
			ObjectType.WriteObject(writer.Node("Next"), obj.Next, false);

        }

        public static object CloneDialogPathMove(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogPathMove();
                }
                else
                {
                    return null;
                }
            }

            DialogPathMove src = (DialogPathMove)source;
            DialogPathMove resultObj = target != null ? (DialogPathMove)target : new DialogPathMove();

			resultObj.StartKey = src.StartKey;
			resultObj.EndKey = src.EndKey;
			// Next is copied with a null target, so the target's existing Next object is replaced
			// rather than overwritten in place.
			resultObj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogPathMove(object obj1, object obj2)
        {
            DialogPathMove a = (DialogPathMove)obj1;
            DialogPathMove b = (DialogPathMove)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

			if (a.StartKey != b.StartKey) return false;
			if (a.EndKey != b.EndKey) return false;
			// Next is compared through ObjectType.ObjectEquals because its runtime type can be any
			// dialog step.
			if (!ObjectType.ObjectEquals(a.Next, b.Next)) return false;
            return true;
        }

        public static void ExchangeDialogPathMove(object obj, IExchange ex)
        {
            DialogPathMove dest = (DialogPathMove)obj;
            if (dest == null)
                return;

			dest.StartKey = (string)ex.Exchange("StartKey", dest.StartKey);
			// The same node names as in Read and Write are used, so the exchange sees each field
			// under one consistent key.
			dest.EndKey = (string)ex.Exchange("EndKey", dest.EndKey);
			dest.Next = (DialogBase)ex.Exchange("Next", dest.Next);
        }

    }
}
