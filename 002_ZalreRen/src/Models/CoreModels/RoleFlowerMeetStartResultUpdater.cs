/*
 * Network updater bound to the RoleFlowerMeetStartResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 花光会见客人,开始
    /// </summary>
	public class RoleFlowerMeetStartResultUpdater : NetworkUpdater<RoleFlowerMeetStartResult>
    {
        /// <summary>
        /// The name is derived through typeof, so it tracks the message type if it is moved.
        /// </summary>
        protected override string GetName() => typeof(RoleFlowerMeetStartResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RoleFlowerMeetStartResult result, INetworkInfo info)
        {

        }
    }
}
