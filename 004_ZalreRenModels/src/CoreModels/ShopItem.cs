using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using System.Collections.Generic;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Shop entry configuration, serialized through CoreModelFormatter; list fields start empty so
    /// an absent condition means an empty list rather than null.
    /// </summary>
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable]
    public class ShopItem
	{
		/// <summary>
		/// Group this entry belongs to; Weight below is a separate field used for weighted picks.
		/// </summary>
		public int GroupId;

		/// <summary>
        /// 权重
        /// </summary>
		public int Weight;

		/// <summary>
        /// 权重-自身城市条件-使用3个按钮进行刷新时进行权重判断
        /// </summary>
		public List<ShopItemCityLvLimitInfo> WeightCityLimit = new List<ShopItemCityLvLimitInfo>();

		/// <summary>
        /// 程序 任务完成 条件
        /// </summary>
		public List<string> WeightQuestFinishLimit = new List<string>();

		/// <summary>
        /// 程序 进行中任务 满足任意一条即可权重修改
        /// </summary>
		public List<string> WeightQuestdoingLimit = new List<string>();

		/// <summary>
        /// 刷新时间类型
        /// </summary>
		public ShopRefreshType RefreshType;

		/// <summary>
        /// 刷新周期
        /// </summary>
		public DateType2 CycleUnits;

		/// <summary>
        /// 周期单位 刷新时间类型
        /// </summary>
		public int Cycle;

		/// <summary>
        /// 物品
        /// </summary>
		[ModelField(Formatter = typeof(InventoryModelFormatter))]
		public PlayerInventoryItem Item;

		/// <summary>
        /// 通货/物品限购 
        /// </summary>
		public int Limit;

		/// <summary>
        /// 购买条件-所属城市或势力等级及城邦等级等
        /// </summary>
		public List<ShopItemAccessLevelInfo> AccessLevel = new List<ShopItemAccessLevelInfo>();

		/// <summary>
        /// 消耗准备
        /// </summary>
		public List<PlayerInventoryItem> BaseCost = new List<PlayerInventoryItem>();


	}
}
