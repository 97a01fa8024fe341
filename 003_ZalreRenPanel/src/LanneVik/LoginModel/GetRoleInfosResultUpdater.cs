using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// GetRoleInfosResultUpdater
	/// </summary>
	public class GetRoleInfosResultUpdater : NetworkUpdater<GetRoleInfosResult>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(GetRoleInfosResult).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, GetRoleInfosResult result, INetworkInfo info)
		{
		}

        
    }

}
