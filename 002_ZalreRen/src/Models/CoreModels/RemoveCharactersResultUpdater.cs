/*
 * Network updater bound to the RemoveCharactersResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 服务器进行召回角色操作反馈
    /// </summary>
	public class RemoveCharactersResultUpdater : NetworkUpdater<RemoveCharactersResult>
    {
        /// <summary>
        /// The name comes from typeof(...).FullName, so it follows the type's namespace and class
        /// name.
        /// </summary>
        protected override string GetName() => typeof(RemoveCharactersResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RemoveCharactersResult result, INetworkInfo info)
        {

        }
    }
}
