/*
 * Notification carrying a map key and a list of MapBlockInfo that starts empty; GetMapObject
 * resolves the key to a MapConfigInfo through data storage.
 */
using System.Collections.Generic;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlocksNotify
	{
		public string Map;

		public List<Models.MapModels.MapBlockInfo> MapBlocks = new List<Models.MapModels.MapBlockInfo>();

		public Models.MapModels.MapConfigInfo GetMapObject()
		{
			return Melvitor.DataStorage.GetObject(this.Map, typeof(Models.MapModels.MapConfigInfo)) as Models.MapModels.MapConfigInfo;
		}

	}
}
