/*
 * Network updater bound to the GetOnHookDispatchRewardResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 挂机派遣领取奖励
    /// </summary>
	public class GetOnHookDispatchRewardResultUpdater : NetworkUpdater<GetOnHookDispatchRewardResult>
    {
        /// <summary>
        /// The name is derived through typeof(...).FullName, so renaming the result type renames
        /// this too.
        /// </summary>
        protected override string GetName() => typeof(GetOnHookDispatchRewardResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetOnHookDispatchRewardResult result, INetworkInfo info)
        {

        }
    }
}
