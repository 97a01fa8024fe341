/*
 * Network updater bound to the GetOnHookRefreshResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 挂机派遣黄昏任务刷新
    /// </summary>
	public class GetOnHookRefreshResultUpdater : NetworkUpdater<GetOnHookRefreshResult>
    {
        /// <summary>
        /// The updater name is the full name of GetOnHookRefreshResult, namespace included.
        /// </summary>
        protected override string GetName() => typeof(GetOnHookRefreshResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetOnHookRefreshResult result, INetworkInfo info)
        {

        }
    }
}
