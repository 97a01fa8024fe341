/*
 * Reads Shop from the "Shop" node that WriteDialogSectSkillShop writes.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectSkillShop
	{
		public static object ReadDialogSectSkillShop(Melvitor.IDataReader reader)
		{
			DialogSectSkillShop __Value = new DialogSectSkillShop();

			
				__Value.Shop = Melvitor.ObjectType.ReadString(reader.Node("Shop"));	

			return __Value;
		}
	}
}
