/*
 * Routes each PutupWarehouseNotify into the client data cache through UpdatePutupWarehouseNotify,
 * separately from PutupWarehouseResult.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 取出仓库返回
    /// </summary>
	public class PutupWarehouseNotifyUpdater : NetworkUpdater<PutupWarehouseNotify>
    {
        protected override string GetName() => typeof(PutupWarehouseNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, PutupWarehouseNotify result, INetworkInfo info)
        {
			// When the client lookup or its DataCache is null, the ?. operators skip the call
			// without an error.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdatePutupWarehouseNotify(result);
        }
    }
}
