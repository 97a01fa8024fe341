/*
 * Network updater bound to the GetTrafficPosResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取交通存档点结果
    /// </summary>
	public class GetTrafficPosResultUpdater : NetworkUpdater<GetTrafficPosResult>
    {
        /// <summary>
        /// Full type name, namespace included, is used as the updater name.
        /// </summary>
        protected override string GetName() => typeof(GetTrafficPosResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetTrafficPosResult result, INetworkInfo info)
        {

        }
    }
}
