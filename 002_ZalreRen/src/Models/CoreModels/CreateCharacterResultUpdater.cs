/*
 * Network updater bound to the CreateCharacterResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 创角返回消息
    /// </summary>
	public class CreateCharacterResultUpdater : NetworkUpdater<CreateCharacterResult>
    {
        /// <summary>
        /// The name comes from typeof(...).FullName, so it follows the message type if it is
        /// renamed or moved.
        /// </summary>
        protected override string GetName() => typeof(CreateCharacterResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, CreateCharacterResult result, INetworkInfo info)
        {

        }
    }
}
