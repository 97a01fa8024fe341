/*
 * Map block extension holding an Npc key and a Light key; GetNpcObject and GetLightObject resolve
 * them as CharacterInfo and LightConfigInfo, each returning null when the stored object has
 * another type.
 */
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockNpcExInfo : MapBlockExInfo
	{
		public string Npc;

		public string Light;

		public Models.CoreModels.CharacterInfo GetNpcObject()
		{
			return Melvitor.DataStorage.GetObject(this.Npc, typeof(Models.CoreModels.CharacterInfo)) as Models.CoreModels.CharacterInfo;
		}

		public Models.ViewModels.LightConfigInfo GetLightObject()
		{
			return Melvitor.DataStorage.GetObject(this.Light, typeof(Models.ViewModels.LightConfigInfo)) as Models.ViewModels.LightConfigInfo;
		}

	}
}
