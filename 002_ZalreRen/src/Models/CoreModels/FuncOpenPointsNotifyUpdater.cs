/*
 * Passes each FuncOpenPointsNotify on to the client data cache through UpdateFuncOpenPointsNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,功能解锁节点的数据
    /// </summary>
	public class FuncOpenPointsNotifyUpdater : NetworkUpdater<FuncOpenPointsNotify>
    {
        protected override string GetName() => typeof(FuncOpenPointsNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, FuncOpenPointsNotify result, INetworkInfo info)
        {
			// When no client is mapped or its DataCache is null, the null-conditional chain ends
			// quietly and nothing is updated.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateFuncOpenPointsNotify(result);
        }
    }
}
