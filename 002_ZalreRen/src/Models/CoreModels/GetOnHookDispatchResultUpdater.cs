/*
 * Network updater bound to the GetOnHookDispatchResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 挂机派遣数据接口
    /// </summary>
	public class GetOnHookDispatchResultUpdater : NetworkUpdater<GetOnHookDispatchResult>
    {
        /// <summary>
        /// The namespace-qualified type name becomes the updater name and stays in step with the
        /// type.
        /// </summary>
        protected override string GetName() => typeof(GetOnHookDispatchResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetOnHookDispatchResult result, INetworkInfo info)
        {

        }
    }
}
