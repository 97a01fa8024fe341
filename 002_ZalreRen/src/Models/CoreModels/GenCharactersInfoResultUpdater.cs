/*
 * Network updater bound to the GenCharactersInfoResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取生成角色信息的返回消息
    /// </summary>
	public class GenCharactersInfoResultUpdater : NetworkUpdater<GenCharactersInfoResult>
    {
        /// <summary>
        /// Uses the type's full name, namespace included, as the updater name, so renames carry
        /// over.
        /// </summary>
        protected override string GetName() => typeof(GenCharactersInfoResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GenCharactersInfoResult result, INetworkInfo info)
        {

        }
    }
}
