/*
 * Describes one option made of a text string, a string key naming a dialog step, and a boolean
 * flag. The key is resolved only when GetOptionObject is called. The class does not derive from
 * DialogBase and holds only plain values. Its static routines therefore read, write, clone,
 * compare and exchange the three fields in the order TextOption, Option, IsTrue, without any
 * nested handler.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogQuestSwichInfo
    {
        public string TextOption;

        public string Option;
        /// <summary>
        /// Does a DataStorage lookup on every call. The as cast keeps any DialogBase subclass and
        /// gives null for other types.
        /// </summary>
        public DialogBase GetOptionObject()
        {
            return DataStorage.GetObject(this.Option, typeof(DialogBase)) as DialogBase;
        }

        public bool IsTrue;
        

        public static object ReadDialogQuestSwichInfo(IDataReader reader)
        {
            DialogQuestSwichInfo obj = new DialogQuestSwichInfo();
			obj.TextOption = ObjectType.ReadString(reader.Node("TextOption"));
			obj.Option = ObjectType.ReadString(reader.Node("Option"));
			obj.IsTrue = ObjectType.ReadBoolean(reader.Node("IsTrue"));
            return obj;
        }

        public static void WriteDialogQuestSwichInfo(IDataWriter writer, object value)
        {
            DialogQuestSwichInfo obj = (DialogQuestSwichInfo)value;
            if (obj == null)
                return;

			ObjectType.WriteString(writer.Node("TextOption"), obj.TextOption);
			ObjectType.WriteString(writer.Node("Option"), obj.Option);
			ObjectType.WriteBoolean(writer.Node("IsTrue"), obj.IsTrue);

        }

        public static object CloneDialogQuestSwichInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogQuestSwichInfo();
                }
                else
                {
                    return null;
                }
            }

            DialogQuestSwichInfo src = (DialogQuestSwichInfo)source;
            // A given target is overwritten field by field. All three fields are values or
            // immutable strings, so the clone shares nothing that could change later.
            DialogQuestSwichInfo resultObj = target != null ? (DialogQuestSwichInfo)target : new DialogQuestSwichInfo();

			resultObj.TextOption = src.TextOption;
			resultObj.Option = src.Option;
			resultObj.IsTrue = src.IsTrue;
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogQuestSwichInfo(object obj1, object obj2)
        {
            DialogQuestSwichInfo a = (DialogQuestSwichInfo)obj1;
            DialogQuestSwichInfo b = (DialogQuestSwichInfo)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

			// String comparisons use content equality, and the first field that differs ends the
			// check.
			if (a.TextOption != b.TextOption) return false;
			if (a.Option != b.Option) return false;
			if (!(a.IsTrue == b.IsTrue)) return false;
            return true;
        }

        public static void ExchangeDialogQuestSwichInfo(object obj, IExchange ex)
        {
            DialogQuestSwichInfo dest = (DialogQuestSwichInfo)obj;
            if (dest == null)
                return;

			dest.TextOption = (string)ex.Exchange("TextOption", dest.TextOption);
			dest.Option = (string)ex.Exchange("Option", dest.Option);
			// The exchange has to return a boxed bool here; a null result would throw when it is
			// unboxed.
			dest.IsTrue = (bool)ex.Exchange("IsTrue", dest.IsTrue);
        }

    }
}
