/*
 * Dialog node holding a Characters list of strings, together with Info and Next.
 */
using System.Collections.Generic;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter : DialogBase
	{
		public DialogInfo Info;
		public DialogBase Next;
		/// <summary>
		/// The list starts empty, so Read and Clone can append without creating it first.
		/// </summary>
		public List<string> Characters = new List<string>();

	}
}
