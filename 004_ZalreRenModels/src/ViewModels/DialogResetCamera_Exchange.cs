/*
 * Sends Next and Anim through the exchanger by name and stores the returned values.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera
	{
		public static void ExchangeDialogResetCamera(object obj, Melvitor.IExchange ex)
		{
			DialogResetCamera __Obj = (DialogResetCamera)obj;

			if (__Obj == null)
				return;

			
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
				__Obj.Anim = ((ChangeCameraAnimType)(ex.Exchange("Anim", __Obj.Anim)));
		}
	}
}
