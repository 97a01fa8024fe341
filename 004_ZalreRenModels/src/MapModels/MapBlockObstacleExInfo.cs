/*
 * Map block extension holding one Obstacle key, which GetObstacleObject resolves to a
 * MapObstacleInfo through data storage.
 */
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockObstacleExInfo : MapBlockExInfo
	{
		public string Obstacle;

		public Models.MapModels.MapObstacleInfo GetObstacleObject()
		{
			return Melvitor.DataStorage.GetObject(this.Obstacle, typeof(Models.MapModels.MapObstacleInfo)) as Models.MapModels.MapObstacleInfo;
		}

	}
}
