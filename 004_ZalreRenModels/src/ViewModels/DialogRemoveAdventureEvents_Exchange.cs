/*
 * Passes Info, the AdventureEvents list and Next through the exchanger, in the same order that
 * Clone and Write use.
 */
using System.Collections.Generic;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents
	{
		public static void ExchangeDialogRemoveAdventureEvents(object obj, Melvitor.IExchange ex)
		{
			DialogRemoveAdventureEvents __Obj = (DialogRemoveAdventureEvents)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				// The exchanger may return a different list object, and whatever it returns
				// replaces the field.
				__Obj.AdventureEvents = (List<string>)(ex.Exchange("AdventureEvents", __Obj.AdventureEvents));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
