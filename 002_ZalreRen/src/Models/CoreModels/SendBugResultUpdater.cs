/*
 * Network updater bound to the SendBugResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 玩家发送bug的回应
    /// </summary>
	public class SendBugResultUpdater : NetworkUpdater<SendBugResult>
    {
        /// <summary>
        /// The name is computed with typeof(...).FullName, keeping it aligned with the type.
        /// </summary>
        protected override string GetName() => typeof(SendBugResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, SendBugResult result, INetworkInfo info)
        {

        }
    }
}
