using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// SendLoginServerIdResultUpdater
	/// </summary>
	public class SendLoginServerIdResultUpdater : NetworkUpdater<SendLoginServerIdResult>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(SendLoginServerIdResult).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, SendLoginServerIdResult result, INetworkInfo info)
		{
		}

        
    }

}
