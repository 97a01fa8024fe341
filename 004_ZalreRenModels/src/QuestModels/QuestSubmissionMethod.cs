/*
 * Abstract base type with no members; it cannot be instantiated directly.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public abstract class QuestSubmissionMethod
	{
		#region GetObject

		#endregion
	}
}
