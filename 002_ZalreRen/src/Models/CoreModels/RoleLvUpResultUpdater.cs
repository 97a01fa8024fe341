/*
 * Network updater bound to the RoleLvUpResult message type and registered by
 * CoreModelUpdaterFamily.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 升级结果
    /// </summary>
	public class RoleLvUpResultUpdater : NetworkUpdater<RoleLvUpResult>
    {
        /// <summary>
        /// The name is the namespace-qualified name of RoleLvUpResult, taken from typeof.
        /// </summary>
        protected override string GetName() => typeof(RoleLvUpResult).FullName;
        
        protected override void Execute(NetworkClient client, object request, RoleLvUpResult result, INetworkInfo info)
        {

        }
    }
}
