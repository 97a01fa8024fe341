using System;
using System.Collections.Generic;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	public partial class MapBlockNormalExInfo : MapBlockExInfo
	{
		public bool IsObstable;

		public bool IsUnClick;

		public string Icon;

		public string Light;

		public string Action;

		public int AnimResCount;

		/// <summary>
		/// Both lists start out empty and non-null, so clone and equality can use them without null
		/// checks.
		/// </summary>
		public List<Models.MapModels.MapNormalEventInfo> Event = new List<Models.MapModels.MapNormalEventInfo>();

		public List<string> NpcList = new List<string>();

		public Models.ViewModels.LightConfigInfo GetLightObject()
		{
			// Returns null when the Light key does not resolve to a LightConfigInfo.
			return Melvitor.DataStorage.GetObject(this.Light, typeof(Models.ViewModels.LightConfigInfo)) as Models.ViewModels.LightConfigInfo;
		}

	}

	/// <summary>
	/// NpcList holds character config keys; the map code resolves one with npcKey.GetObject().
	/// </summary>
	public static class MapNpcKeyExtensions
	{
		/// <summary>
		/// The CharacterInfo stored under the key, as MapNpcLocation.GetNpcObject resolves it: null
		/// for a null key or one that names no CharacterInfo.
		/// </summary>
		public static ZalreRen.Models.CoreModels.CharacterInfo GetObject(this string npc)
		{
			return Melvitor.DataStorage.GetObject(npc, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}
	}
}
