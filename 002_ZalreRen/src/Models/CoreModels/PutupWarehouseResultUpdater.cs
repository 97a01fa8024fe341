/*
 * Network updater bound to the PutupWarehouseResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 取出仓库返回
    /// </summary>
	public class PutupWarehouseResultUpdater : NetworkUpdater<PutupWarehouseResult>
    {
        /// <summary>
        /// The full name of PutupWarehouseResult, not of the notify type, names this updater.
        /// </summary>
        protected override string GetName() => typeof(PutupWarehouseResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, PutupWarehouseResult result, INetworkInfo info)
        {

        }
    }
}
