/*
 * Forwards each HpChangedNotify to the client data cache through UpdateHpChangedNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 非战斗中，角色气血改变
    /// </summary>
	public class HpChangedNotifyUpdater : NetworkUpdater<HpChangedNotify>
    {
        protected override string GetName() => typeof(HpChangedNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, HpChangedNotify result, INetworkInfo info)
        {
			// Nothing happens when the mapped client or its DataCache is null; the ?. operators
			// stop the chain there.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateHpChangedNotify(result);
        }
    }
}
