/*
 * Writes Shop as the node "Shop", which ReadDialogSectShop reads back; a null value writes
 * nothing.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectShop
	{
		public static void WriteDialogSectShop(Melvitor.IDataWriter writer, object value)
		{
			DialogSectShop __Value = (DialogSectShop)value;

			if (__Value == null)
			{
				return;
			}


			Melvitor.ObjectType.WriteString(writer.Node("Shop"), __Value.Shop);

		}
	}
}
