/*
 * Network updater bound to the GetCharactersAllDataResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 同步角色列表结果
    /// </summary>
	public class GetCharactersAllDataResultUpdater : NetworkUpdater<GetCharactersAllDataResult>
    {
        /// <summary>
        /// The full name of the result type, namespace included, serves as this updater's name.
        /// </summary>
        protected override string GetName() => typeof(GetCharactersAllDataResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetCharactersAllDataResult result, INetworkInfo info)
        {

        }
    }
}
