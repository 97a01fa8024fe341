/*
 * Collects the login module's result updaters. The base constructor receives the same key string
 * the two initializers register, plus a model name. Each of the seven result types, which match
 * the sender's seven receivers, gets one updater.
 */
using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// LoginModelUpdaterFamily
	/// </summary>
	public class LoginModelUpdaterFamily : NetworkUpdaterFamily
	{
		/// <summary>
		/// 构造器
		/// </summary>
		public LoginModelUpdaterFamily()
			: base("341651fb-1898-45e0-8639-9e421974c5e6", "LanneVik.LoginModel.LoginModel")
		{
			
            RegisterUpdater(new CheckVersionResultV2Updater());
            
            RegisterUpdater(new UserLoginResultV2Updater());
            
            RegisterUpdater(new GetGonggaoResultUpdater());
            
            RegisterUpdater(new GetServersStateResultUpdater());
            
            RegisterUpdater(new ServerInfosNotifyUpdater());
            
            RegisterUpdater(new GetRoleInfosResultUpdater());
            
            RegisterUpdater(new SendLoginServerIdResultUpdater());
            
		}
	}
}
