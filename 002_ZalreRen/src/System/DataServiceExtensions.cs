/*
 * Finds an inventory item's view info by its Id through the global IDataService; the result is
 * null when no IDataService is registered.
 */
using Melvitor.Rex.Mapping;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.System;

public static class DataServiceExtensions
{
    public static ItemViewInfo GeItemView(this InventoryItemInfo iteminfo)
    {
        return RexMapper.Global.Get<IDataService>()?.GetItem(iteminfo.Id);
    }
}
