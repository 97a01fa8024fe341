/*
 * Writes Info and Next as the child nodes that ReadDialogQuitSect expects, and writes nothing for
 * a null value.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuitSect
	{
		public static void WriteDialogQuitSect(Melvitor.IDataWriter writer, object value)
		{
			DialogQuitSect __Value = (DialogQuitSect)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);

		}
	}
}
