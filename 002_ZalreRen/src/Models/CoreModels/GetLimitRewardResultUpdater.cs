/*
 * Network updater bound to the GetLimitRewardResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 领取节活动礼包的道具返回
    /// </summary>
	public class GetLimitRewardResultUpdater : NetworkUpdater<GetLimitRewardResult>
    {
        /// <summary>
        /// The name is computed from the message type, not stored as a string literal.
        /// </summary>
        protected override string GetName() => typeof(GetLimitRewardResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetLimitRewardResult result, INetworkInfo info)
        {

        }
    }
}
