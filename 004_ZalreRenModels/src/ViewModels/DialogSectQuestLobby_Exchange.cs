/*
 * Passes Sect through the exchanger under the key "Sect" and stores the string it returns.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectQuestLobby
	{
		public static void ExchangeDialogSectQuestLobby(object obj, Melvitor.IExchange ex)
		{
			DialogSectQuestLobby __Obj = (DialogSectQuestLobby)obj;

			if (__Obj == null)
				return;

			
				__Obj.Sect = (string)(ex.Exchange("Sect", __Obj.Sect));
		}
	}
}
