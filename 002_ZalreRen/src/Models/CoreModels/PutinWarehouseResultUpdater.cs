/*
 * Network updater bound to the PutinWarehouseResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 存入仓库返回
    /// </summary>
	public class PutinWarehouseResultUpdater : NetworkUpdater<PutinWarehouseResult>
    {
        /// <summary>
        /// The name is derived from the result type, so the two stay consistent.
        /// </summary>
        protected override string GetName() => typeof(PutinWarehouseResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, PutinWarehouseResult result, INetworkInfo info)
        {

        }
    }
}
