/*
 * One pool entry: a string key naming a dialog step, an integer weight, and a second key named
 * Nlms. Each key becomes its object only when its getter is called, through DataStorage. The
 * static routines read, write, clone, compare and exchange the three fields in the order Dialog,
 * Weight, Nlms. Every field is an int or an immutable string, so a clone shares nothing mutable
 * with its source.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogPoolCell
    {
        public string Dialog;
        /// <summary>
        /// The as cast returns any DialogBase subclass unchanged and null for any other type.
        /// </summary>
        public DialogBase GetDialogObject()
        {
            return DataStorage.GetObject(this.Dialog, typeof(DialogBase)) as DialogBase;
        }

        /// <summary>
        /// There is no range check here, so zero and negative weights are read, written, cloned and
        /// compared unchanged.
        /// </summary>
        public int Weight;

        public string Nlms;
        /// <summary>
        /// Looked up on every call, like the Dialog key. A result of another type yields null.
        /// </summary>
        public PoolNlmsInfo GetNlmsObject()
        {
            return DataStorage.GetObject(this.Nlms, typeof(PoolNlmsInfo)) as PoolNlmsInfo;
        }
        

        public static object ReadDialogPoolCell(IDataReader reader)
        {
            DialogPoolCell obj = new DialogPoolCell();
			obj.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
			obj.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
			obj.Nlms = ObjectType.ReadString(reader.Node("Nlms"));
            return obj;
        }

        public static void WriteDialogPoolCell(IDataWriter writer, object value)
        {
            DialogPoolCell obj = (DialogPoolCell)value;
            if (obj == null)
                return;

			ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
			ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
			ObjectType.WriteString(writer.Node("Nlms"), obj.Nlms);

        }

        public static object CloneDialogPoolCell(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogPoolCell();
                }
                else
                {
                    return null;
                }
            }

            DialogPoolCell src = (DialogPoolCell)source;
            // A given target is overwritten field by field. With a null source it is ignored, and
            // the result depends only on autoNew.
            DialogPoolCell resultObj = target != null ? (DialogPoolCell)target : new DialogPoolCell();

			resultObj.Dialog = src.Dialog;
			resultObj.Weight = src.Weight;
			resultObj.Nlms = src.Nlms;
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogPoolCell(object obj1, object obj2)
        {
            DialogPoolCell a = (DialogPoolCell)obj1;
            DialogPoolCell b = (DialogPoolCell)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

			if (a.Dialog != b.Dialog) return false;
			if (!(a.Weight == b.Weight)) return false;
			if (a.Nlms != b.Nlms) return false;
            return true;
        }

        public static void ExchangeDialogPoolCell(object obj, IExchange ex)
        {
            DialogPoolCell dest = (DialogPoolCell)obj;
            if (dest == null)
                return;

			dest.Dialog = (string)ex.Exchange("Dialog", dest.Dialog);
			// The exchange must return a boxed int here; a null return would throw when it is
			// unboxed.
			dest.Weight = (int)ex.Exchange("Weight", dest.Weight);
			dest.Nlms = (string)ex.Exchange("Nlms", dest.Nlms);
        }

    }
}
