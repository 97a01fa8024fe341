/*
 * For each ServerInfosNotify it handles, writes the message's infos into the globally mapped
 * DataManager's serverInfos.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// ServerInfosNotifyUpdater
	/// </summary>
	public class ServerInfosNotifyUpdater : NetworkUpdater<ServerInfosNotify>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(ServerInfosNotify).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, ServerInfosNotify result, INetworkInfo info)
		{
            // This is a plain assignment, so each later notify replaces the stored value instead
            // of merging with it.
            RexMapper.Global.Get<global::DataManager>().serverInfos = result.infos;
        }

        
    }

}
