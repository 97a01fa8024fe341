using Melvitor;
using Melvitor.Drawing;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using Melvitor.Views.PropertyGridding;

namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// Abstract base for quest preconditions; it holds no fields of its own.
	/// </summary>
	public abstract class QuestPreCondition
	{
		#region GetObject

		#endregion
	}
}
