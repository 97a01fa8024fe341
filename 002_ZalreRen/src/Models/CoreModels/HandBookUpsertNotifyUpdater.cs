/*
 * Passes each HandBookUpsertNotify from the server into the client data cache through
 * UpdateHandBookUpsertNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,手册任务数据,一次通知,不考虑变化
    /// </summary>
	public class HandBookUpsertNotifyUpdater : NetworkUpdater<HandBookUpsertNotify>
    {
        protected override string GetName() => typeof(HandBookUpsertNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, HandBookUpsertNotify result, INetworkInfo info)
        {
			// A null client from Get or a null DataCache makes the ?. chain skip the update,
			// dropping the notify.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateHandBookUpsertNotify(result);
        }
    }
}
