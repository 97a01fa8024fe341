/*
 * Network updater bound to the GetStudyAchievementDataResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 修业成就列表返回
    /// </summary>
	public class GetStudyAchievementDataResultUpdater : NetworkUpdater<GetStudyAchievementDataResult>
    {
        /// <summary>
        /// The name follows the result type's namespace and class name through typeof.
        /// </summary>
        protected override string GetName() => typeof(GetStudyAchievementDataResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetStudyAchievementDataResult result, INetworkInfo info)
        {

        }
    }
}
