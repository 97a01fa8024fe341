/*
 * Map block extension naming a map key, a Key and a PointName; GetMapObject looks the map key up
 * as a MapConfigInfo in data storage.
 */
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockNextMapPointExInfo : MapBlockExInfo
	{
		public string Map;

		public string Key;

		public string PointName;

		public Models.MapModels.MapConfigInfo GetMapObject()
		{
			return Melvitor.DataStorage.GetObject(this.Map, typeof(Models.MapModels.MapConfigInfo)) as Models.MapModels.MapConfigInfo;
		}

	}
}
