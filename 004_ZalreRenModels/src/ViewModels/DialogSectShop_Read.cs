/*
 * Reads the Shop string from the "Shop" node that Write produces.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectShop
	{
		public static object ReadDialogSectShop(Melvitor.IDataReader reader)
		{
			DialogSectShop __Value = new DialogSectShop();

			
				__Value.Shop = Melvitor.ObjectType.ReadString(reader.Node("Shop"));	

			return __Value;
		}
	}
}
