/*
 * Hands Info and the DialogPool to the exchanger under their field names and stores the values it
 * returns.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch
	{
		public static void ExchangeDialogRandomBranch(object obj, Melvitor.IExchange ex)
		{
			DialogRandomBranch __Obj = (DialogRandomBranch)obj;

			if (__Obj == null)
				return;

			
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				__Obj.Next = ((DialogPool)(ex.Exchange("Next", __Obj.Next)));
		}
	}
}
