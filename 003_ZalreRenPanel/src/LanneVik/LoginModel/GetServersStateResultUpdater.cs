using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// GetServersStateResultUpdater
	/// </summary>
	public class GetServersStateResultUpdater : NetworkUpdater<GetServersStateResult>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(GetServersStateResult).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, GetServersStateResult result, INetworkInfo info)
		{
		}

        
    }

}
