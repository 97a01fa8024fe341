/*
 * Subclass of PlayerDataCache whose two constructors and OnDataSet override only call the base
 * class, so it behaves like PlayerDataCache and differs from it only in its type.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen
{
    public class ClientPlayerDataCache : PlayerDataCache
    {
        public ClientPlayerDataCache()
        {
        }

        public ClientPlayerDataCache(PlayerData data) : base(data)
        {
        }

        protected override void OnDataSet()
        {
            base.OnDataSet();
        }
    }
}
