/*
 * Network updater bound to the GenCharactersResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 生成角色返回结果
    /// </summary>
	public class GenCharactersResultUpdater : NetworkUpdater<GenCharactersResult>
    {
        /// <summary>
        /// Its name is derived from typeof(...).FullName rather than written out as a literal.
        /// </summary>
        protected override string GetName() => typeof(GenCharactersResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GenCharactersResult result, INetworkInfo info)
        {

        }
    }
}
