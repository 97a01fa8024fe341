/*
 * Network updater bound to the GetShopDataResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取商店刷新道具接口
    /// </summary>
	public class GetShopDataResultUpdater : NetworkUpdater<GetShopDataResult>
    {
        /// <summary>
        /// Computed from typeof(...).FullName, the name carries the namespace with it.
        /// </summary>
        protected override string GetName() => typeof(GetShopDataResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetShopDataResult result, INetworkInfo info)
        {

        }
    }
}
