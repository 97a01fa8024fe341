/*
 * Network updater bound to the GetTalentAllDataResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 同步天赋列表结果
    /// </summary>
	public class GetTalentAllDataResultUpdater : NetworkUpdater<GetTalentAllDataResult>
    {
        /// <summary>
        /// The name is derived from the type, not from a hand-maintained string.
        /// </summary>
        protected override string GetName() => typeof(GetTalentAllDataResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, GetTalentAllDataResult result, INetworkInfo info)
        {

        }
    }
}
