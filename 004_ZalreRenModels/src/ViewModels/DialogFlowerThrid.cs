/*
 * Dialog node holding a DialogInfo, three title strings (TalkTitle, DrinkTitle and RunTitle) and
 * RunDialog, a nested DialogBase kept inline. The static helpers read, write, clone, compare and
 * exchange these five fields under node names that match the field names. Info is handled by
 * DialogInfoTypeInfo, and RunDialog by the general ObjectType object routines. Adding or renaming
 * a field means changing all five helpers together.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerThrid : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public string TalkTitle;
		public string DrinkTitle;
		public string RunTitle;
		public DialogBase RunDialog;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogFlowerThrid()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerThrid(IDataReader reader)
		{
			DialogFlowerThrid result = new DialogFlowerThrid();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.TalkTitle = ObjectType.ReadString(reader.Node("TalkTitle"));
			result.DrinkTitle = ObjectType.ReadString(reader.Node("DrinkTitle"));
			result.RunTitle = ObjectType.ReadString(reader.Node("RunTitle"));
			// ReadObject receives no type, and the result is cast to DialogBase; any other object
			// type read here throws InvalidCastException.
			result.RunDialog = (DialogBase)ObjectType.ReadObject(reader.Node("RunDialog"), null);

			return result;
		}

		public static void WriteDialogFlowerThrid(IDataWriter writer, object value)
		{
			DialogFlowerThrid obj = (DialogFlowerThrid)value;
			// A null value writes no nodes at all.
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("TalkTitle"), obj.TalkTitle);
			ObjectType.WriteString(writer.Node("DrinkTitle"), obj.DrinkTitle);
			ObjectType.WriteString(writer.Node("RunTitle"), obj.RunTitle);
			// RunDialog uses the general object writer, which pairs with ReadObject in Read.
			ObjectType.WriteObject(writer.Node("RunDialog"), obj.RunDialog, false);
		}

		public static object CloneDialogFlowerThrid(object source, object target, bool autoNew)
		{
			// With no source, autoNew picks between an empty instance and null.
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerThrid();
				else
					return null;
			}

			DialogFlowerThrid src = (DialogFlowerThrid)source;
			DialogFlowerThrid result = target != null ? (DialogFlowerThrid)target : new DialogFlowerThrid();

			// Info is cloned with a null target, so the result gets a separately built DialogInfo;
			// the three strings are reassigned because strings are immutable.
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.TalkTitle = src.TalkTitle;
			result.DrinkTitle = src.DrinkTitle;
			result.RunTitle = src.RunTitle;
			// The nested dialog is cloned instead of having its reference copied.
			result.RunDialog = (DialogBase)ObjectType.Clone<DialogBase>(src.RunDialog, null, autoNew);

			return result;
		}

		public static bool ObjectEqualsDialogFlowerThrid(object obj1, object obj2)
		{
			DialogFlowerThrid val1 = (DialogFlowerThrid)obj1;
			DialogFlowerThrid val2 = (DialogFlowerThrid)obj2;

			// Two nulls are equal and one null is unequal; otherwise all five fields must match in
			// turn.
			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.TalkTitle != val2.TalkTitle) return false;
			if (val1.DrinkTitle != val2.DrinkTitle) return false;
			if (val1.RunTitle != val2.RunTitle) return false;
			// RunDialog is compared through ObjectType.ObjectEquals rather than by reference.
			if (!ObjectType.ObjectEquals(val1.RunDialog, val2.RunDialog)) return false;
			return true;
		}

		public static void ExchangeDialogFlowerThrid(object obj, IExchange ex)
		{
			DialogFlowerThrid val = (DialogFlowerThrid)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.TalkTitle = (string)ex.Exchange("TalkTitle", val.TalkTitle);
			val.DrinkTitle = (string)ex.Exchange("DrinkTitle", val.DrinkTitle);
			val.RunTitle = (string)ex.Exchange("RunTitle", val.RunTitle);
			// Each field is replaced by what the exchange returns for its name, and RunDialog's
			// result must be a DialogBase or null.
			val.RunDialog = (DialogBase)ex.Exchange("RunDialog", val.RunDialog);
		}

	}
}
