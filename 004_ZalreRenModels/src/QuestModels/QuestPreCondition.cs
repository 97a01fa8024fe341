/*
 * Abstract base type with no members, usable only through subclasses.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public abstract class QuestPreCondition
	{
		#region GetObject

		#endregion
	}
}
