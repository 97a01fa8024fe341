/*
 * Network updater bound to the GetOnHookWorkerResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 挂机派遣工人变更
    /// </summary>
	public class GetOnHookWorkerResultUpdater : NetworkUpdater<GetOnHookWorkerResult>
    {
        /// <summary>
        /// The name is taken from the type so that it cannot diverge from the message class.
        /// </summary>
        protected override string GetName() => typeof(GetOnHookWorkerResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetOnHookWorkerResult result, INetworkInfo info)
        {

        }
    }
}
