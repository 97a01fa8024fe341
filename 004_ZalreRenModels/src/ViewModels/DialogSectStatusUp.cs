/*
 * Dialog node with a DialogInfo and a link to the next DialogBase.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUp : DialogBase
	{
		public DialogInfo Info;
		public DialogBase Next;
	}
}
