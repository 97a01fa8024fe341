/*
 * Sends Info and Next through the exchanger by field name and stores what it returns; a null
 * object is skipped.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUpFight
	{
		public static void ExchangeDialogSectStatusUpFight(object obj, Melvitor.IExchange ex)
		{
			DialogSectStatusUpFight __Obj = (DialogSectStatusUpFight)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
