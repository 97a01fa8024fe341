/*
 * Writes Shop as the node "Shop", which ReadDialogSectSkillShop reads back; a null value writes
 * nothing.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectSkillShop
	{
		public static void WriteDialogSectSkillShop(Melvitor.IDataWriter writer, object value)
		{
			DialogSectSkillShop __Value = (DialogSectSkillShop)value;

			if (__Value == null)
			{
				return;
			}


			Melvitor.ObjectType.WriteString(writer.Node("Shop"), __Value.Shop);

		}
	}
}
