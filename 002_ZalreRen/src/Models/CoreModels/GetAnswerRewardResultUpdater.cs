/*
 * Network updater bound to the GetAnswerRewardResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获得答题活动元宝奖励返回消息
    /// </summary>
	public class GetAnswerRewardResultUpdater : NetworkUpdater<GetAnswerRewardResult>
    {
        /// <summary>
        /// typeof(...).FullName yields the namespace-qualified name used as this updater's name.
        /// </summary>
        protected override string GetName() => typeof(GetAnswerRewardResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetAnswerRewardResult result, INetworkInfo info)
        {

        }
    }
}
