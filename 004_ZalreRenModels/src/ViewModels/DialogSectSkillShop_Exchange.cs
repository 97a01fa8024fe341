/*
 * Exchanges the single Shop field under the key "Shop" and stores the result.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectSkillShop
	{
		public static void ExchangeDialogSectSkillShop(object obj, Melvitor.IExchange ex)
		{
			DialogSectSkillShop __Obj = (DialogSectSkillShop)obj;

			if (__Obj == null)
				return;

			
				__Obj.Shop = (string)(ex.Exchange("Shop", __Obj.Shop));
		}
	}
}
