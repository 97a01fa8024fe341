using System;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockMonsterExInfo : MapBlockExInfo
	{
		public string MapMonster;

		public string Fight;

		public string Light;

		public int DeadApTime;

		public DateTime DeadRealTime;

		public Models.ZoneModel.MapMonsterZoneInfo GetMapMonsterObject()
		{
			// Resolves the key through Melvitor data storage; the "as" cast yields null when the
			// stored object has another type.
			return Melvitor.DataStorage.GetObject(this.MapMonster, typeof(Models.ZoneModel.MapMonsterZoneInfo)) as Models.ZoneModel.MapMonsterZoneInfo;
		}

		public Models.ZoneModel.ZoneInfo GetFightObject()
		{
			// Fight is a key for a ZoneInfo object, not a fight record; a different type gives
			// null.
			return Melvitor.DataStorage.GetObject(this.Fight, typeof(Models.ZoneModel.ZoneInfo)) as Models.ZoneModel.ZoneInfo;
		}

		public Models.ViewModels.LightConfigInfo GetLightObject()
		{
			// Light resolves to a LightConfigInfo, or null when the key points at another type.
			return Melvitor.DataStorage.GetObject(this.Light, typeof(Models.ViewModels.LightConfigInfo)) as Models.ViewModels.LightConfigInfo;
		}

	}
}
