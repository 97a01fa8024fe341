/*
 * Network updater bound to the GenMonsterLogbookResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 生成怪物手册信息的返回消息
    /// </summary>
	public class GenMonsterLogbookResultUpdater : NetworkUpdater<GenMonsterLogbookResult>
    {
        /// <summary>
        /// The full type name, not a hand-written string, gives this updater its name.
        /// </summary>
        protected override string GetName() => typeof(GenMonsterLogbookResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GenMonsterLogbookResult result, INetworkInfo info)
        {

        }
    }
}
