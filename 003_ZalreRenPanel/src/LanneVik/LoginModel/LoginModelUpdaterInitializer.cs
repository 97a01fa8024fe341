/*
 * Registers LoginModelUpdaterFamily under the same key the sender initializer uses for
 * LoginModelSender. Its own static _init flag, separate from the sender's, makes repeat calls
 * return early.
 */
using UnityEngine;
using Melvitor;
using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// LoginModelUpdaterFamily初始化序列器
	/// </summary>
	public class LoginModelUpdaterInitializer : IInitialize
	{
		private static bool _init = false;

		/// <summary>
		/// 构造初始化序列器
		/// </summary>
		public LoginModelUpdaterInitializer()
		{
			Initialize();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public static void Initialize()
		{
			if (_init)
				return;
			_init = true;

            ObjectType.RegisterAssetImplement("341651fb-1898-45e0-8639-9e421974c5e6", typeof(LoginModelUpdaterFamily));
        }
	}
}
