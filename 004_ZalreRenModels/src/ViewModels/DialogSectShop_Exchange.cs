/*
 * Exchanges the single Shop field under the key "Shop".
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectShop
	{
		public static void ExchangeDialogSectShop(object obj, Melvitor.IExchange ex)
		{
			DialogSectShop __Obj = (DialogSectShop)obj;

			if (__Obj == null)
				return;

			
				__Obj.Shop = (string)(ex.Exchange("Shop", __Obj.Shop));
		}
	}
}
