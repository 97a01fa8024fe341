/*
 * Network updater bound to the JoinInApcCharactersResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 联机返回消息,请求返回结果
    /// </summary>
	public class JoinInApcCharactersResultUpdater : NetworkUpdater<JoinInApcCharactersResult>
    {
        /// <summary>
        /// The name is computed from typeof(...).FullName and so follows any rename of the type.
        /// </summary>
        protected override string GetName() => typeof(JoinInApcCharactersResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, JoinInApcCharactersResult result, INetworkInfo info)
        {

        }
    }
}
