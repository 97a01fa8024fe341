/*
 * Forwards each RedPointsNotify to the client data cache through UpdateRedPointsNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,红点节点的数据
    /// </summary>
	public class RedPointsNotifyUpdater : NetworkUpdater<RedPointsNotify>
    {
        protected override string GetName() => typeof(RedPointsNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, RedPointsNotify result, INetworkInfo info)
        {
			// A null client or a null DataCache ends the null-conditional chain, so the red point
			// data is dropped.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateRedPointsNotify(result);
        }
    }
}
