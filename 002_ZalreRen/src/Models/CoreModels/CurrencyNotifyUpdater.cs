/*
 * Forwards each CurrencyNotify from the server to the client data cache through
 * UpdateCurrencyNotify.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器下发的,钱包改变,返回的数据给客户端,一次通知,不考虑变化
    /// </summary>
	public class CurrencyNotifyUpdater : NetworkUpdater<CurrencyNotify>
    {
        protected override string GetName() => typeof(CurrencyNotify).FullName;
        
        protected override void Execute(NetworkClient client, object request, CurrencyNotify result, INetworkInfo info)
        {
			// If Get yields null or the client has no DataCache, the ?. chain skips the call and
			// the notify is dropped.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCurrencyNotify(result);
        }
    }
}
