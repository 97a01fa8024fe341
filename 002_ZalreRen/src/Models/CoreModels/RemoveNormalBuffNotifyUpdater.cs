/*
 * Passes each RemoveNormalBuffNotify from the server into the client data cache through
 * UpdateRemoveNormalBuffNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,删除Buff信息,统一消息
    /// </summary>
	public class RemoveNormalBuffNotifyUpdater : NetworkUpdater<RemoveNormalBuffNotify>
    {
        protected override string GetName() => typeof(RemoveNormalBuffNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, RemoveNormalBuffNotify result, INetworkInfo info)
        {
			// If no client is mapped or the client has no DataCache, the ?. chain skips the
			// removal and nothing changes.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateRemoveNormalBuffNotify(result);
        }
    }
}
