/*
 * Network updater bound to the HandBookRewardResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取图鉴奖励的返回消息
    /// </summary>
	public class HandBookRewardResultUpdater : NetworkUpdater<HandBookRewardResult>
    {
        /// <summary>
        /// Because it comes from typeof, the name always matches the current result type.
        /// </summary>
        protected override string GetName() => typeof(HandBookRewardResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, HandBookRewardResult result, INetworkInfo info)
        {

        }
    }
}
