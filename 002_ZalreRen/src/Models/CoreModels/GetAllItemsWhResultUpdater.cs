/*
 * Network updater bound to the GetAllItemsWhResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 仓库动态添加道具接口
    /// </summary>
	public class GetAllItemsWhResultUpdater : NetworkUpdater<GetAllItemsWhResult>
    {
        /// <summary>
        /// The name is taken from the message type itself, so the two cannot drift apart.
        /// </summary>
        protected override string GetName() => typeof(GetAllItemsWhResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetAllItemsWhResult result, INetworkInfo info)
        {

        }
    }
}
