using Melvitor;
using Melvitor.Rex.Mapping;
using ZalreRen.System;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen
{
    /// <summary>
    /// Access to loaded game data. View lookups are keyed by bind id.
    /// </summary>
    public interface IDataService 
    {
        DataCollection GetUnit();

        MapBlockViewInfo GetBLockView(string bindId);

        ItemViewInfo GetItem(string bindId);
    }
}
