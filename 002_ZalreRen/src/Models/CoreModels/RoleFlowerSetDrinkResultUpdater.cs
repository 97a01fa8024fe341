/*
 * Network updater bound to the RoleFlowerSetDrinkResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 花魁 配置花魁酒的返回
    /// </summary>
	public class RoleFlowerSetDrinkResultUpdater : NetworkUpdater<RoleFlowerSetDrinkResult>
    {
        /// <summary>
        /// The full type name, computed rather than hard-coded, serves as the updater name.
        /// </summary>
        protected override string GetName() => typeof(RoleFlowerSetDrinkResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RoleFlowerSetDrinkResult result, INetworkInfo info)
        {

        }
    }
}
