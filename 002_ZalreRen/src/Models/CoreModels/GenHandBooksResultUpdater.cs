/*
 * Network updater bound to the GenHandBooksResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 获取生成图鉴信息的返回消息
    /// </summary>
	public class GenHandBooksResultUpdater : NetworkUpdater<GenHandBooksResult>
    {
        /// <summary>
        /// The name tracks the message type's namespace and name through typeof(...).FullName.
        /// </summary>
        protected override string GetName() => typeof(GenHandBooksResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GenHandBooksResult result, INetworkInfo info)
        {

        }
    }
}
