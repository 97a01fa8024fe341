/*
 * Dialog node holding a DialogInfo, the strings TalkTitle and RunTitle, and an embedded DialogBase
 * in RunDialog. The five static helpers share the node names "Info", "TalkTitle", "RunTitle" and
 * "RunDialog". Read and Write must use the same order and names for a saved node to load back. The
 * nested dialog goes through the general ObjectType read, write, clone and equality calls.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerSecond : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public string TalkTitle;
		public string RunTitle;
		public DialogBase RunDialog;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogFlowerSecond()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerSecond(IDataReader reader)
		{
			DialogFlowerSecond result = new DialogFlowerSecond();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.TalkTitle = ObjectType.ReadString(reader.Node("TalkTitle"));
			result.RunTitle = ObjectType.ReadString(reader.Node("RunTitle"));
			// The nested node is read without a type argument, then cast; a result that is not a
			// DialogBase throws InvalidCastException here.
			result.RunDialog = (DialogBase)ObjectType.ReadObject(reader.Node("RunDialog"), null);

			return result;
		}

		public static void WriteDialogFlowerSecond(IDataWriter writer, object value)
		{
			DialogFlowerSecond obj = (DialogFlowerSecond)value;
			// A null value returns early, leaving the writer with no nodes for this dialog.
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("TalkTitle"), obj.TalkTitle);
			ObjectType.WriteString(writer.Node("RunTitle"), obj.RunTitle);
			// Writes RunDialog through the same general object path that Read uses to load it
			// back.
			ObjectType.WriteObject(writer.Node("RunDialog"), obj.RunDialog, false);
		}

		public static object CloneDialogFlowerSecond(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerSecond();
				else
					return null;
			}

			DialogFlowerSecond src = (DialogFlowerSecond)source;
			// A non-null target is reused and returned; otherwise a new instance is created.
			DialogFlowerSecond result = target != null ? (DialogFlowerSecond)target : new DialogFlowerSecond();

			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.TalkTitle = src.TalkTitle;
			result.RunTitle = src.RunTitle;
			// RunDialog is cloned through ObjectType.Clone with a null target rather than sharing
			// the reference, and autoNew decides what a null source dialog becomes.
			result.RunDialog = (DialogBase)ObjectType.Clone<DialogBase>(src.RunDialog, null, autoNew);

			return result;
		}

		public static bool ObjectEqualsDialogFlowerSecond(object obj1, object obj2)
		{
			DialogFlowerSecond val1 = (DialogFlowerSecond)obj1;
			DialogFlowerSecond val2 = (DialogFlowerSecond)obj2;

			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			// Fields are compared in declaration order, and the method returns false at the first
			// mismatch; strings compare by value.
			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.TalkTitle != val2.TalkTitle) return false;
			if (val1.RunTitle != val2.RunTitle) return false;
			if (!ObjectType.ObjectEquals(val1.RunDialog, val2.RunDialog)) return false;
			return true;
		}

		public static void ExchangeDialogFlowerSecond(object obj, IExchange ex)
		{
			DialogFlowerSecond val = (DialogFlowerSecond)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.TalkTitle = (string)ex.Exchange("TalkTitle", val.TalkTitle);
			val.RunTitle = (string)ex.Exchange("RunTitle", val.RunTitle);
			// The result is cast to DialogBase, so the exchange must hand back a DialogBase or
			// null.
			val.RunDialog = (DialogBase)ex.Exchange("RunDialog", val.RunDialog);
		}

	}
}
