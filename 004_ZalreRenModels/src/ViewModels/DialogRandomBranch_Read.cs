/*
 * Reads Info and Next from named nodes, decoding Next with the DialogPool formatter instead of the
 * generic object reader.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch
	{
		public static object ReadDialogRandomBranch(Melvitor.IDataReader reader)
		{
			DialogRandomBranch __Value = new DialogRandomBranch();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				__Value.Next = ((DialogPool)(ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Next"))));	

			return __Value;
		}
	}
}
