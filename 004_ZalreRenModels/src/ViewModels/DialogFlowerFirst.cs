/*
 * Dialog node with a DialogInfo, two title strings, TalkTitle and RunTitle, and RunDialog, a
 * DialogBase held inline rather than by key. The static helpers read, write, clone, compare and
 * exchange those four fields under matching node names. RunDialog goes through the general
 * ObjectType routines instead of a type-specific formatter.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerFirst : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public string TalkTitle;
		public string RunTitle;
		public DialogBase RunDialog;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogFlowerFirst()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerFirst(IDataReader reader)
		{
			DialogFlowerFirst result = new DialogFlowerFirst();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.TalkTitle = ObjectType.ReadString(reader.Node("TalkTitle"));
			result.RunTitle = ObjectType.ReadString(reader.Node("RunTitle"));
			// ReadObject is given no type, and its result is cast to DialogBase; a node that
			// yields some other object type fails that cast with InvalidCastException.
			result.RunDialog = (DialogBase)ObjectType.ReadObject(reader.Node("RunDialog"), null);

			return result;
		}

		public static void WriteDialogFlowerFirst(IDataWriter writer, object value)
		{
			DialogFlowerFirst obj = (DialogFlowerFirst)value;
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("TalkTitle"), obj.TalkTitle);
			ObjectType.WriteString(writer.Node("RunTitle"), obj.RunTitle);
			// Pairs with ReadObject in Read, so the "RunDialog" node round-trips through the
			// general object path.
			ObjectType.WriteObject(writer.Node("RunDialog"), obj.RunDialog, false);
		}

		public static object CloneDialogFlowerFirst(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerFirst();
				else
					return null;
			}

			DialogFlowerFirst src = (DialogFlowerFirst)source;
			// When a target is passed, it is filled in place and returned as the result.
			DialogFlowerFirst result = target != null ? (DialogFlowerFirst)target : new DialogFlowerFirst();

			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.TalkTitle = src.TalkTitle;
			result.RunTitle = src.RunTitle;
			// The nested dialog is cloned with a null target instead of copying the reference;
			// with a null source it becomes a blank dialog or null, depending on autoNew.
			result.RunDialog = (DialogBase)ObjectType.Clone<DialogBase>(src.RunDialog, null, autoNew);

			return result;
		}

		public static bool ObjectEqualsDialogFlowerFirst(object obj1, object obj2)
		{
			DialogFlowerFirst val1 = (DialogFlowerFirst)obj1;
			DialogFlowerFirst val2 = (DialogFlowerFirst)obj2;

			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.TalkTitle != val2.TalkTitle) return false;
			if (val1.RunTitle != val2.RunTitle) return false;
			// Nested dialogs are compared through ObjectType.ObjectEquals rather than by
			// reference.
			if (!ObjectType.ObjectEquals(val1.RunDialog, val2.RunDialog)) return false;
			return true;
		}

		public static void ExchangeDialogFlowerFirst(object obj, IExchange ex)
		{
			DialogFlowerFirst val = (DialogFlowerFirst)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.TalkTitle = (string)ex.Exchange("TalkTitle", val.TalkTitle);
			val.RunTitle = (string)ex.Exchange("RunTitle", val.RunTitle);
			// The returned object is cast back to DialogBase, so the exchange has to return a
			// DialogBase or null.
			val.RunDialog = (DialogBase)ex.Exchange("RunDialog", val.RunDialog);
		}

	}
}
