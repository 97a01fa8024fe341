/*
 * Writes Sect as the one child node, which ReadDialogSectQuestLobby reads back; a null value
 * writes nothing.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectQuestLobby
	{
		public static void WriteDialogSectQuestLobby(Melvitor.IDataWriter writer, object value)
		{
			DialogSectQuestLobby __Value = (DialogSectQuestLobby)value;

			if (__Value == null)
			{
				return;
			}


			Melvitor.ObjectType.WriteString(writer.Node("Sect"), __Value.Sect);

		}
	}
}
