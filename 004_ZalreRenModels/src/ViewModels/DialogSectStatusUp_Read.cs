/*
 * Creates the node from its Info and Next child nodes, using the generic object reader for Next
 * because it can be any DialogBase.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUp
	{
		public static object ReadDialogSectStatusUp(Melvitor.IDataReader reader)
		{
			DialogSectStatusUp __Value = new DialogSectStatusUp();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	

			return __Value;
		}
	}
}
