/*
 * Holds a city key with a minimum and maximum level, listed in ShopItem's WeightCityLimit.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.CoreModels
{
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable()]
	[LinkId("CityId")]
	public class ShopItemCityLvLimitInfo
	{
		public string City;
		/// <summary>
		/// Looks City up in DataStorage; the as cast yields null when the result isn't a CityInfo.
		/// </summary>
		public CityInfo GetCityObject()
			=> DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;

		public int LvMin;
		public int LvMax;


	}
}
