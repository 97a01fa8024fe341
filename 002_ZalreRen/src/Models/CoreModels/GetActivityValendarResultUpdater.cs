/*
 * Network updater bound to the GetActivityValendarResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// (活动日历)根据日期获得节日返回结果
    /// </summary>
	public class GetActivityValendarResultUpdater : NetworkUpdater<GetActivityValendarResult>
    {
        /// <summary>
        /// Because the name comes from typeof, moving the result type to another namespace changes
        /// it automatically.
        /// </summary>
        protected override string GetName() => typeof(GetActivityValendarResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetActivityValendarResult result, INetworkInfo info)
        {

        }
    }
}
