/*
 * Routes each GameStatusCodeNotify into the client data cache through UpdateGameStatusCodeNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器多端一致下发的状态码
    /// </summary>
	public class GameStatusCodeNotifyUpdater : NetworkUpdater<GameStatusCodeNotify>
    {
        protected override string GetName() => typeof(GameStatusCodeNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, GameStatusCodeNotify result, INetworkInfo info)
        {
			// Both ?. steps guard against null: a missing client or a missing DataCache means the
			// status code is dropped silently.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateGameStatusCodeNotify(result);
        }
    }
}
