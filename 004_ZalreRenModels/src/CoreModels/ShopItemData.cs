using Melvitor;
using Melvitor.Converters;
using Melvitor.Editor;
using Melvitor.Editor.Types;
using Melvitor.Helpers;
using Melvitor.NodeQuery;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Views;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Per-entry purchase state, referring back to its ShopItem configuration.
    /// </summary>
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable()]
    public class ShopItemData
	{
		public ShopItem Info;

		public int RefreshTime;

		/// <summary>
		/// Purchase count for this entry.
		/// </summary>
		public int BuyNum;


	}
}
