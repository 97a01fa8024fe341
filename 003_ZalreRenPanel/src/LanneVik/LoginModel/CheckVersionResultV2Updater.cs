using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// CheckVersionResultV2Updater
	/// </summary>
	public class CheckVersionResultV2Updater : NetworkUpdater<CheckVersionResultV2>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(CheckVersionResultV2).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, CheckVersionResultV2 result, INetworkInfo info)
		{
		}

        
    }

}
