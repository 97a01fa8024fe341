/*
 * Dialog node holding an AdventureEvents list of strings, together with Info and Next.
 */
using System.Collections.Generic;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents : DialogBase
	{
		public DialogInfo Info;
		public DialogBase Next;
		/// <summary>
		/// The list starts empty, so Read and Clone can append to it straight away.
		/// </summary>
		public List<string> AdventureEvents = new List<string>();

	}
}
