/*
 * Builds the node from the single "Sect" node, the same name that Write uses.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectQuestLobby
	{
		public static object ReadDialogSectQuestLobby(Melvitor.IDataReader reader)
		{
			DialogSectQuestLobby __Value = new DialogSectQuestLobby();

			
				__Value.Sect = Melvitor.ObjectType.ReadString(reader.Node("Sect"));	

			return __Value;
		}
	}
}
