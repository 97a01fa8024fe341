/*
 * Network updater bound to the RoleFlowerAddResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 提交花魁选择结果
    /// </summary>
	public class RoleFlowerAddResultUpdater : NetworkUpdater<RoleFlowerAddResult>
    {
        /// <summary>
        /// The name is taken from the type, so it updates with any rename.
        /// </summary>
        protected override string GetName() => typeof(RoleFlowerAddResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RoleFlowerAddResult result, INetworkInfo info)
        {

        }
    }
}
