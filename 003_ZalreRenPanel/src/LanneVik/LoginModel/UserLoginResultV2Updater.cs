/*
 * Stores the server ids from a UserLoginResultV2 on the globally mapped DataManager. Every login
 * Send method in LoginModelSender produces this result type.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// UserLoginResultV2Updater
	/// </summary>
	public class UserLoginResultV2Updater : NetworkUpdater<UserLoginResultV2>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(UserLoginResultV2).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, UserLoginResultV2 result, INetworkInfo info)
		{
            // Each handled result overwrites serverCacheIds. The last result handled wins.
            RexMapper.Global.Get<global::DataManager>().serverCacheIds = result.ServerIds;
        }

        
    }

}
