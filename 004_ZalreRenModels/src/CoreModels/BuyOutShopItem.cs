/*
 * Describes one entry that a shop buys: group id and weight, access-level entries, refresh rule
 * and cycle, base cost items, the item itself and a purchase limit. Scalar and enum fields are
 * handled inline. The nested item, the access-level list and the cost list are delegated to the
 * type infos on InventoryModelFormatter and CoreModelFormatter. Read and Write walk the fields in
 * one shared order that differs from the declaration order: scalars first, then Item, then Limit,
 * then the two lists. A new field must be added to all five routines under the same node name.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 收购商品数据
    /// </summary>
    public class BuyOutShopItem
    {
        #region Model

	    /// <summary>
	    /// 组Id
	    /// </summary>
		public int GroupId;
	    /// <summary>
	    /// 权重
	    /// </summary>
		public int Weight;
	    /// <summary>
	    /// 等级允许
	    /// </summary>
		public List<ShopItemAccessLevelInfo> AccessLevel = new List<ShopItemAccessLevelInfo>();
	    /// <summary>
	    /// 刷新类型
	    /// </summary>
		public ShopRefreshType RefreshType;
	    /// <summary>
	    /// 周期单位
	    /// </summary>
		public DateType2 CycleUnits;
	    /// <summary>
	    /// 周期
	    /// </summary>
		public int Cycle;
	    /// <summary>
	    /// 基础价格
	    /// </summary>
		public List<PlayerInventoryItem> BaseCost = new List<PlayerInventoryItem>();
	    /// <summary>
	    /// 物品信息
	    /// </summary>
		public PlayerInventoryItem Item;
	    /// <summary>
	    /// 收购上限
	    /// </summary>
		public int Limit;

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBuyOutShopItem(IDataReader reader)
        {
		    BuyOutShopItem result = new BuyOutShopItem();

		    result.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
		    result.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
		    // ReadEnum returns object, so each result is cast back to the same enum type that was
		    // passed in.
		    result.RefreshType = (ShopRefreshType)ObjectType.ReadEnum(reader.Node("RefreshType"), typeof(ShopRefreshType));
		    result.CycleUnits = (DateType2)ObjectType.ReadEnum(reader.Node("CycleUnits"), typeof(DateType2));
		    result.Cycle = ObjectType.ReadInt32(reader.Node("Cycle"));
		    // Item is a single nested node, unlike BaseCost, which is a collection of the same
		    // element type.
		    result.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
		    result.Limit = ObjectType.ReadInt32(reader.Node("Limit"));
            // The lists are filled after the scalars, in the same order Write emits them. Entries
            // are appended to the empty lists created by the field initializers.
            foreach (var child in reader.Nodes("AccessLevel"))
            {
				result.AccessLevel.Add((ShopItemAccessLevelInfo)CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Read(child));
            }
            foreach (var child in reader.Nodes("BaseCost"))
            {
				result.BaseCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));
            }

            return result;
        }

        public static void WriteBuyOutShopItem(IDataWriter writer, object value)
        {
            var target = (BuyOutShopItem)value;
            if(target == null) return;    

		    ObjectType.WriteInt32(writer.Node("GroupId"), target.GroupId);
		    ObjectType.WriteInt32(writer.Node("Weight"), target.Weight);
		    ObjectType.WriteEnum(writer.Node("RefreshType"), target.RefreshType);
		    ObjectType.WriteEnum(writer.Node("CycleUnits"), target.CycleUnits);
		    ObjectType.WriteInt32(writer.Node("Cycle"), target.Cycle);
		    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), target.Item);
		    ObjectType.WriteInt32(writer.Node("Limit"), target.Limit);
            // Each list is written as a counted collection closed with Finish. A null list becomes
            // an empty collection, so Read produces an empty list, never null.
            if(target.AccessLevel != null)
            {
                var collectionWriter = writer.Nodes("AccessLevel", target.AccessLevel.Count);
                foreach (var item in target.AccessLevel)
                {
				    CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Write(collectionWriter.Item(), item);
                }
                collectionWriter.Finish();
            }
            else
            {
                writer.Nodes("AccessLevel", 0).Finish();
            }
            if(target.BaseCost != null)
            {
                var collectionWriter = writer.Nodes("BaseCost", target.BaseCost.Count);
                foreach (var item in target.BaseCost)
                {
				    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(collectionWriter.Item(), item);
                }
                collectionWriter.Finish();
            }
            else
            {
                writer.Nodes("BaseCost", 0).Finish();
            }
        }

        public static object CloneBuyOutShopItem(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BuyOutShopItem();
                else return null;
            }

            var _source = (BuyOutShopItem)source;
            var _target = target != null ? (BuyOutShopItem)target : new BuyOutShopItem();

		    _target.GroupId = _source.GroupId;
		    _target.Weight = _source.Weight;
		    _target.RefreshType = _source.RefreshType;
		    _target.CycleUnits = _source.CycleUnits;
		    _target.Cycle = _source.Cycle;
		    // Item is cloned with a null target, so the target's previous Item object is never
		    // used as the copy destination. autoNew is forwarded to the item clone.
		    _target.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_source.Item, null, autoNew);
		    _target.Limit = _source.Limit;
		    {
                // Both lists are cleared before they are refilled, so a reused target ends with
                // exactly the source's entries. For example, a target holding 3 cost items, cloned
                // from a source holding 1, ends with 1.
                _target.AccessLevel.Clear();
                foreach (var item in _source.AccessLevel)
                {
				    _target.AccessLevel.Add((ShopItemAccessLevelInfo)CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Clone(item, null, autoNew));
                }
		    }
		    {
                _target.BaseCost.Clear();
                foreach (var item in _source.BaseCost)
                {
				    _target.BaseCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
                }
		    }

            return _target;
        }

        public static bool ObjectEqualsBuyOutShopItem(object obj1, object obj2)
        {
            var value1 = (BuyOutShopItem)obj1;
            var value2 = (BuyOutShopItem)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    if(value1.GroupId != value2.GroupId) return false;
    		if(value1.Weight != value2.Weight) return false;
    		if(value1.RefreshType != value2.RefreshType) return false;
    		if(value1.CycleUnits != value2.CycleUnits) return false;
    		if(value1.Cycle != value2.Cycle) return false;
            // Item equality is delegated to the inventory item comparer rather than decided by
            // reference.
            if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.Item, value2.Item)) return false;
    		if(value1.Limit != value2.Limit) return false;
		    // Lists are compared by count, then pairwise by index. The same access levels in a
		    // different order make the two entries unequal.
		    if(value1.AccessLevel.Count != value2.AccessLevel.Count) return false;
		    for (var i = 0; i < value1.AccessLevel.Count; i++)
		    {
                if(!CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.ObjectEquals(value1.AccessLevel[i], value2.AccessLevel[i])) return false;
		    }
		    if(value1.BaseCost.Count != value2.BaseCost.Count) return false;
		    for (var i = 0; i < value1.BaseCost.Count; i++)
		    {
                if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.BaseCost[i], value2.BaseCost[i])) return false;
		    }

            return true;
        }

        public static void ExchangeBuyOutShopItem(object obj, IExchange ex)
        {
            var target = (BuyOutShopItem)obj;
            if(target == null) return;

		    target.GroupId = (int)ex.Exchange("GroupId", target.GroupId);
		    target.Weight = (int)ex.Exchange("Weight", target.Weight);
		    target.RefreshType = (ShopRefreshType)ex.Exchange("RefreshType", target.RefreshType);
		    target.CycleUnits = (DateType2)ex.Exchange("CycleUnits", target.CycleUnits);
		    target.Cycle = (int)ex.Exchange("Cycle", target.Cycle);
		    target.Item = (PlayerInventoryItem)ex.Exchange("Item", target.Item);
		    target.Limit = (int)ex.Exchange("Limit", target.Limit);
		    // The list references themselves are exchanged; their elements are not passed through
		    // Exchange individually.
		    target.AccessLevel = (List<ShopItemAccessLevelInfo>)ex.Exchange("AccessLevel", target.AccessLevel);
		    target.BaseCost = (List<PlayerInventoryItem>)ex.Exchange("BaseCost", target.BaseCost);
        }

        #endregion
    }
}
