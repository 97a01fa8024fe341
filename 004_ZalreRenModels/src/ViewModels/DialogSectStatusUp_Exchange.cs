/*
 * Routes Info and Next through the exchanger by name and writes back the returned values; a null
 * object is skipped.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUp
	{
		public static void ExchangeDialogSectStatusUp(object obj, Melvitor.IExchange ex)
		{
			DialogSectStatusUp __Obj = (DialogSectStatusUp)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
