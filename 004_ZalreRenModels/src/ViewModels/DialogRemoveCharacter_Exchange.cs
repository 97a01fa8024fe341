/*
 * Passes Info, Characters and Next through the exchanger by name, and each field takes the value
 * it returns.
 */
using System.Collections.Generic;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter
	{
		public static void ExchangeDialogRemoveCharacter(object obj, Melvitor.IExchange ex)
		{
			DialogRemoveCharacter __Obj = (DialogRemoveCharacter)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				// A list returned by the exchanger replaces the field, even when it is a different
				// object.
				__Obj.Characters = (List<string>)(ex.Exchange("Characters", __Obj.Characters));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
