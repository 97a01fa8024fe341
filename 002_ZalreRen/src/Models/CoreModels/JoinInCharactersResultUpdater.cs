/*
 * Network updater bound to the JoinInCharactersResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 召唤宠物返回角色
    /// </summary>
	public class JoinInCharactersResultUpdater : NetworkUpdater<JoinInCharactersResult>
    {
        /// <summary>
        /// The namespace-qualified name of JoinInCharactersResult is this updater's name.
        /// </summary>
        protected override string GetName() => typeof(JoinInCharactersResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, JoinInCharactersResult result, INetworkInfo info)
        {

        }
    }
}
