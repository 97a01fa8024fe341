/*
 * Network updater bound to the SendAnswerQuestResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 发送答题活动返回消息
    /// </summary>
	public class SendAnswerQuestResultUpdater : NetworkUpdater<SendAnswerQuestResult>
    {
        /// <summary>
        /// The full name of the message type, namespace included, is returned as this updater's
        /// name.
        /// </summary>
        protected override string GetName() => typeof(SendAnswerQuestResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, SendAnswerQuestResult result, INetworkInfo info)
        {

        }
    }
}
