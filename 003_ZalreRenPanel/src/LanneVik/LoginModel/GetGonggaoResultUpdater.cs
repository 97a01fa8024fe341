using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// GetGonggaoResultUpdater
	/// </summary>
	public class GetGonggaoResultUpdater : NetworkUpdater<GetGonggaoResult>
	{
		/// <summary>
		/// 名称
		/// </summary>
		/// <returns></returns>
		protected override string GetName() => typeof(GetGonggaoResult).FullName;

		/// <summary>
		/// 执行
		/// </summary>
		protected override void Execute(NetworkClient client, object request, GetGonggaoResult result, INetworkInfo info)
		{
		}

        
    }

}
