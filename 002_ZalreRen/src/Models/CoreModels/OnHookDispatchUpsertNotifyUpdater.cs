/*
 * Sends each OnHookDispatchUpsertNotify from the server on to the client data cache through
 * UpdateOnHookDispatchUpsertNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,挂机派遣数据,一次通知,不考虑变化
    /// </summary>
	public class OnHookDispatchUpsertNotifyUpdater : NetworkUpdater<OnHookDispatchUpsertNotify>
    {
        protected override string GetName() => typeof(OnHookDispatchUpsertNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, OnHookDispatchUpsertNotify result, INetworkInfo info)
        {
			// Either a missing client or a missing DataCache short-circuits this chain, so the
			// notify is silently discarded.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateOnHookDispatchUpsertNotify(result);
        }
    }
}
