/*
 * Network updater bound to the GetAllItemsResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 补偿动态添加道具接口
    /// </summary>
	public class GetAllItemsResultUpdater : NetworkUpdater<GetAllItemsResult>
    {
        /// <summary>
        /// The name is the namespace-qualified name of GetAllItemsResult.
        /// </summary>
        protected override string GetName() => typeof(GetAllItemsResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetAllItemsResult result, INetworkInfo info)
        {

        }
    }
}
