/*
 * Writes Info and the DialogPool under the node names ReadDialogRandomBranch reads, and writes
 * nothing for a null node.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch
	{
		public static void WriteDialogRandomBranch(Melvitor.IDataWriter writer, object value)
		{
			DialogRandomBranch __Value = (DialogRandomBranch)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Next"), __Value.Next);

		}
	}
}
