/*
 * Pairs an access-level type with a required level; ShopItem keeps a list of these in AccessLevel.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using System;

namespace ZalreRen.Models.CoreModels
{
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable()]
	public class ShopItemAccessLevelInfo
	{
		public ShopItemAccessLevelType Type;

		public int Level;
	}
}
