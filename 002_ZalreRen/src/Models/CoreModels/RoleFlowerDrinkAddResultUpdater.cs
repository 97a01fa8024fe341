/*
 * Network updater bound to the RoleFlowerDrinkAddResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 花魁 提交各个客人选择结果接口
    /// </summary>
	public class RoleFlowerDrinkAddResultUpdater : NetworkUpdater<RoleFlowerDrinkAddResult>
    {
        /// <summary>
        /// The namespace-qualified name of the result type is used as this updater's name.
        /// </summary>
        protected override string GetName() => typeof(RoleFlowerDrinkAddResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RoleFlowerDrinkAddResult result, INetworkInfo info)
        {

        }
    }
}
