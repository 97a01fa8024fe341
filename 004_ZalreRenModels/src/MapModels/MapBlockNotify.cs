/*
 * Notification carrying a map key and one MapBlockInfo; GetMapObject resolves the key to a
 * MapConfigInfo through data storage.
 */
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockNotify
	{
		public string Map;

		public Models.MapModels.MapBlockInfo MapBlock;

		public Models.MapModels.MapConfigInfo GetMapObject()
		{
			return Melvitor.DataStorage.GetObject(this.Map, typeof(Models.MapModels.MapConfigInfo)) as Models.MapModels.MapConfigInfo;
		}

	}
}
