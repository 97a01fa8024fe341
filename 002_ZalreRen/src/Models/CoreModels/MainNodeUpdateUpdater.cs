/*
 * Hands each MainNodeUpdate message to the client data cache through UpdateMainNodeUpdate.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,功能解锁节点的数据
    /// </summary>
	public class MainNodeUpdateUpdater : NetworkUpdater<MainNodeUpdate>
    {
        protected override string GetName() => typeof(MainNodeUpdate).FullName;
        
        protected override void Execute(NetworkClient client, object request, MainNodeUpdate result, INetworkInfo info)
        {
			// If Get yields null or DataCache is null, the ?. chain ends early and the message is
			// dropped.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMainNodeUpdate(result);
        }
    }
}
