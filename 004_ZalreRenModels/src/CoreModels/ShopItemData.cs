/*
 * Pairs a ShopItem definition with per-entry counters for refresh time and amount bought.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable()]
    public class ShopItemData
	{
		public ShopItem Info;

		public int RefreshTime;

		public int BuyNum;


	}
}
