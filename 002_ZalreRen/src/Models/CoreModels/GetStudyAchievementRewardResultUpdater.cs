/*
 * Network updater bound to the GetStudyAchievementRewardResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取修行成就领取奖励返回
    /// </summary>
	public class GetStudyAchievementRewardResultUpdater : NetworkUpdater<GetStudyAchievementRewardResult>
    {
        /// <summary>
        /// The namespace-qualified name of the result type is returned, so renames carry over
        /// automatically.
        /// </summary>
        protected override string GetName() => typeof(GetStudyAchievementRewardResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetStudyAchievementRewardResult result, INetworkInfo info)
        {

        }
    }
}
