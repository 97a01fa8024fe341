/*
 * Map block extension holding two integers U and V, a target MapBlockInfo and a list of
 * PlayerInventoryItem entries that starts empty.
 */
using System.Collections.Generic;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockRewardItemExInfo : MapBlockExInfo
	{
		public int U;

		public int V;

		public Models.MapModels.MapBlockInfo TargetPos;

		public List<Models.InventoryModels.PlayerInventoryItem> Items = new List<Models.InventoryModels.PlayerInventoryItem>();

	}
}
