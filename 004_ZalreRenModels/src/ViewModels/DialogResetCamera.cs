/*
 * Dialog node with a Next link and a ChangeCameraAnimType, but no DialogInfo.
 */
using ZalreRen.Models.ViewModels;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera : DialogBase
	{
		public DialogBase Next;
		public ChangeCameraAnimType Anim;
	}
}
