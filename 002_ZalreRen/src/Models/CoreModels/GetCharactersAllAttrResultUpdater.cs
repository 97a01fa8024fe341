/*
 * Network updater bound to the GetCharactersAllAttrResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 同步角色属性列表结果
    /// </summary>
	public class GetCharactersAllAttrResultUpdater : NetworkUpdater<GetCharactersAllAttrResult>
    {
        /// <summary>
        /// The name follows the result type through renames because it is computed from typeof.
        /// </summary>
        protected override string GetName() => typeof(GetCharactersAllAttrResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetCharactersAllAttrResult result, INetworkInfo info)
        {

        }
    }
}
