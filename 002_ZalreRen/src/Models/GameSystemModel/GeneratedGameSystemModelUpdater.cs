/*
 * Updater family for the game system module, under the same identifier string as
 * GameSystemModelSender. It registers a single updater, which forwards UnlockGameSystemNotify to
 * the client's DataCache, and an initializer registers the family type at most once.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.GameSystemModel;

namespace ZalreRen.Models.GameSystemModel
{
	/// <summary>
	/// 物品
	/// </summary>
	public class GameSystemModelUpdaterFamily : NetworkUpdaterFamily
	{
		public GameSystemModelUpdaterFamily()
			: base("76746723-4cf9-4c35-afd9-88c1e9da3cd2", "ZalreRen.Models.GameSystemModel.GameSystemModel")
		{

			// The only message this family handles; it mirrors the sender's one receiver.
			this.RegisterUpdater(new UnlockGameSystemNotifyUpdater());
		}
	}

	public class GameSystemModelUpdaterInitializer : IInitialize
	{
		static bool _init;
		public GameSystemModelUpdaterInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			_init = true;

			ObjectType.RegisterAssetImplement("76746723-4cf9-4c35-afd9-88c1e9da3cd2", typeof(ZalreRen.Models.GameSystemModel.GameSystemModelUpdaterFamily), null);
		}
	}


	/// <summary>
	/// 解锁系统制作
	/// </summary>
	public class UnlockGameSystemNotifyUpdater : NetworkUpdater<UnlockGameSystemNotify>
	{
		protected override string GetName() => typeof(UnlockGameSystemNotify).FullName;
		protected override void Execute(NetworkClient client, object request, UnlockGameSystemNotify result, INetworkInfo info)
		{
			// Does nothing when no client is mapped or the client has no DataCache.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUnlockGameSystemNotify(result);
		}
	}
}
