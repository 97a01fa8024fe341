/*
 * Registers LoginModelSender under a fixed string key. The constructor calls the static
 * Initialize, and the static _init flag makes every later call return early. The updater
 * initializer uses the same key.
 */
using UnityEngine;
using Melvitor;
using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// LoginModelSender初始化序列器
	/// </summary>
	public class LoginModelSenderInitializer : IInitialize
	{
		private static bool _init = false;

		/// <summary>
		/// 构造初始化序列器
		/// </summary>
		public LoginModelSenderInitializer()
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

            ObjectType.RegisterAssetImplement("341651fb-1898-45e0-8639-9e421974c5e6", typeof(LoginModelSender));
        }
	}
}
