using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen
{
    /// <summary>
    /// What one item icon shows: a bag item, an item id with a count, a currency, or a recipe
    /// material given only by an item ExId or by an item type ("any item of this type").
    /// </summary>
    public class ItemVO
    {
        /// <summary>
        /// Material given by ExId; the item info is the first item with that ExId.
        /// </summary>
        public string ItemExId;
        /// <summary>
        /// Material given by type; None when the entry is not a type.
        /// </summary>
        public ItemType Type;
        public int Count;
        /// <summary>
        /// Material of a main loop of the recipe.
        /// </summary>
        public bool isMain;

        private string _itemId;
        private PlayerInventoryItem _inventoryItem;
        private CurrencyItem _currencyItem;

        public ItemVO()
        {
        }

        public ItemVO(PlayerInventoryItem item)
        {
            SetData(item);
        }

        public ItemVO(string itemId, int count)
        {
            _itemId = itemId;
            Count = count;
        }

        /// <summary>
        /// Shows the bag item with its own count.
        /// </summary>
        public void SetData(PlayerInventoryItem item)
        {
            SetData(item, item != null ? item.Count : 0);
        }

        /// <summary>
        /// Shows the bag item with the given count (0 or 1 shows no number).
        /// </summary>
        public void SetData(PlayerInventoryItem item, int count)
        {
            Clear();
            _inventoryItem = item;
            _itemId = item?.Item;
            Count = count;
        }

        public void SetData(CurrencyItem item)
        {
            Clear();
            _currencyItem = item;
            Count = item != null ? item.Value : 0;
        }

        private void Clear()
        {
            ItemExId = null;
            Type = ItemType.None;
            isMain = false;
            _itemId = null;
            _inventoryItem = null;
            _currencyItem = null;
        }

        /// <summary>
        /// The item id; null for a type or a currency entry, and for an ExId no item has.
        /// </summary>
        public string ItemId
        {
            get
            {
                if (!string.IsNullOrEmpty(_itemId))
                {
                    return _itemId;
                }
                return GetItemInfo()?.Id;
            }
        }

        public InventoryItemInfo GetItemInfo()
        {
            if (_inventoryItem != null)
            {
                return _inventoryItem.GetItemObject();
            }
            if (!string.IsNullOrEmpty(_itemId))
            {
                return Melvitor.DataStorage.GetObject(_itemId, typeof(InventoryItemInfo)) as InventoryItemInfo;
            }
            if (!string.IsNullOrEmpty(ItemExId))
            {
                return NewBagData.GetItemByItemExId(ItemExId);
            }
            return null;
        }

        /// <summary>
        /// The bag item this entry was made from, or null.
        /// </summary>
        public PlayerInventoryItem GetPlayerInventoryItemData()
        {
            return _inventoryItem;
        }

        /// <summary>
        /// The currency this entry was made from, or null.
        /// </summary>
        public CurrencyItem GetCurrencyItemData()
        {
            return _currencyItem;
        }

        public string Name
        {
            get
            {
                var info = GetItemInfo();
                if (info != null)
                {
                    return info.Name;
                }
                if (_currencyItem != null)
                {
                    return _currencyItem.Type.ToString();
                }
                if (Type != ItemType.None)
                {
                    var typeInfo = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(Type);
                    return typeInfo != null ? typeInfo.Name : Type.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Icon name: the item's resource path without the "UI/item/" folder (the id when it has
        /// none), the type icon for a type entry, the currency name for a currency.
        /// </summary>
        public string GetResPath()
        {
            var info = GetItemInfo();
            if (info != null)
            {
                var path = string.IsNullOrEmpty(info.ResourcePath) ? "UI/item/" + info.Id : info.ResourcePath;
                return ResHelper.GetItemIconResPath(path);
            }
            if (_currencyItem != null)
            {
                return _currencyItem.Type.ToString();
            }
            if (Type != ItemType.None)
            {
                return ResHelper.GetItemTypeIconPath(Type);
            }
            return null;
        }

        /// <summary>
        /// One icon name per type of the item, in the item's order.
        /// </summary>
        public List<string> GetTypeResPath()
        {
            var list = new List<string>();
            var info = GetItemInfo();
            if (info != null)
            {
                foreach (var type in info.Type)
                {
                    list.Add(ResHelper.GetItemTypeIconPath(type));
                }
            }
            else if (Type != ItemType.None)
            {
                list.Add(ResHelper.GetItemTypeIconPath(Type));
            }
            return list;
        }

        /// <summary>
        /// Icon of one element (gold, wood, water, fire, soil), e.g. "gg_ele_1".
        /// </summary>
        public static string GetElementIconPath(ItemElementTypes type)
        {
            return ResHelper.GetItemIconResPath("gg_ele_" + (int)type);
        }
    }
}
