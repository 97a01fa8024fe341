/*
 * Sends Info and Next through the exchanger by field name and writes back the values it returns; a
 * null object is skipped.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuitSect
	{
		public static void ExchangeDialogQuitSect(object obj, Melvitor.IExchange ex)
		{
			DialogQuitSect __Obj = (DialogQuitSect)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
