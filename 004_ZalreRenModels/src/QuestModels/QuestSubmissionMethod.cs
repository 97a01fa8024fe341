using Melvitor;
using Melvitor.Drawing;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using Melvitor.Views.PropertyGridding;

namespace ZalreRen.Models.QuestModels
{
	public abstract class QuestSubmissionMethod
	{
		#region GetObject

		#endregion
	}
}
