/*
 * Dialog node whose Next is a DialogPool instead of a single DialogBase.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch : DialogBase
	{
		public DialogInfo Info;
		public DialogPool Next;
	}
}
