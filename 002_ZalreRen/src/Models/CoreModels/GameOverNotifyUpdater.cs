/*
 * Hands each GameOverNotify to the client data cache through UpdateGameOverNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,游戏是否结束
    /// </summary>
	public class GameOverNotifyUpdater : NetworkUpdater<GameOverNotify>
    {
        protected override string GetName() => typeof(GameOverNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, GameOverNotify result, INetworkInfo info)
        {
			// A null client from Get or a null DataCache short-circuits the ?. chain, so the
			// notify is discarded without an exception.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateGameOverNotify(result);
        }
    }
}
