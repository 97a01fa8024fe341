/*
 * Creates a DialogQuitSect from its Info and Next child nodes, reading Next through the generic
 * object reader because it can be any DialogBase.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuitSect
	{
		public static object ReadDialogQuitSect(Melvitor.IDataReader reader)
		{
			DialogQuitSect __Value = new DialogQuitSect();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	

			return __Value;
		}
	}
}
