/*
 * Network updater bound to the SelectRoleDestinyResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器返回选择角色天命操作
    /// </summary>
	public class SelectRoleDestinyResultUpdater : NetworkUpdater<SelectRoleDestinyResult>
    {
        /// <summary>
        /// The name comes straight from the result type, so a rename carries over here.
        /// </summary>
        protected override string GetName() => typeof(SelectRoleDestinyResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, SelectRoleDestinyResult result, INetworkInfo info)
        {

        }
    }
}
