/*
 * Client-side receiver for the game system module: it has no Send methods and only republishes
 * UnlockGameSystemNotify messages as an event. Its initializer registers the class under an
 * identifier string at most once.
 */
using Melvitor;
using Melvitor.Networking;
using System;
using System.Numerics;
using ZalreRen.Models.GameSystemModel;

namespace ZalreRen.Models.GameSystemModel
{
	/// <summary>
	/// 物品
	/// </summary>
	public class GameSystemModelSender : NetworkSender
	{
		/// <summary>
		/// 解锁系统制作
		/// </summary>
		public event global::System.Action<UnlockGameSystemNotify> UnlockGameSystemNotifyNotify;



		public GameSystemModelSender()
		{
			this.RegisterReceiver(typeof(UnlockGameSystemNotify), o =>
			{
				// Runs only if someone has subscribed; the cast throws if the payload is of
				// another type.
				if (this.UnlockGameSystemNotifyNotify != null) this.UnlockGameSystemNotifyNotify((UnlockGameSystemNotify)o);
			});

		}

	}

	public class GameSystemModelSenderInitializer : IInitialize
	{
		static bool _init;
		public GameSystemModelSenderInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			_init = true;

			ObjectType.RegisterAssetImplement("76746723-4cf9-4c35-afd9-88c1e9da3cd2", typeof(ZalreRen.Models.GameSystemModel.GameSystemModelSender), null);
		}
	}
}
