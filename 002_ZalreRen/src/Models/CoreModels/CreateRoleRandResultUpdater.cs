/*
 * Network updater bound to the CreateRoleRandResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 创角_返回角色随机的结果
    /// </summary>
	public class CreateRoleRandResultUpdater : NetworkUpdater<CreateRoleRandResult>
    {
        /// <summary>
        /// The namespace-qualified type name serves as this updater's name and stays in step with
        /// the type.
        /// </summary>
        protected override string GetName() => typeof(CreateRoleRandResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, CreateRoleRandResult result, INetworkInfo info)
        {

        }
    }
}
