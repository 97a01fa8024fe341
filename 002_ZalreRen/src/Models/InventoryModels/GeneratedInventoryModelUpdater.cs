/*
 * Updater family for the inventory module: the handlers the networking framework runs when
 * inventory messages arrive. The constructor passes the module identifier and model name to the
 * base family and registers seventeen updaters, one for each message type InventoryModelSender has
 * a receiver for. Of the updaters defined in this file, only InventoryTempItemNotifyUpdater
 * changes local state, by handing its message to the client's DataCache; the result updaters have
 * empty Execute bodies. An initializer registers the family type under the shared identifier at
 * most once.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 物品
	/// </summary>
	public class InventoryModelUpdaterFamily : NetworkUpdaterFamily
	{
		/// <summary>
		/// The identifier matches the one InventoryModelSender is registered under; the second
		/// argument is the module's full model name.
		/// </summary>
		public InventoryModelUpdaterFamily()
			: base("f1c58e96-dbe3-4778-91d3-7a3075530e68", "ZalreRen.Models.InventoryModels.InventoryModel")
		{

			// Order follows the sender's receiver list, and each updater handles the one message
			// type named by its GetName.
			this.RegisterUpdater(new InventoryItemAddNotifyUpdater());

			this.RegisterUpdater(new InventoryItemRemoveNotifyUpdater());

			this.RegisterUpdater(new InventoryItemNotifyUpdater());

			this.RegisterUpdater(new InventoryItemNewNotifyUpdater());

			this.RegisterUpdater(new InventoryTempItemNotifyUpdater());

			this.RegisterUpdater(new InventoryItemAddWhNotifyUpdater());

			this.RegisterUpdater(new InventoryItemRemoveWhNotifyUpdater());

			this.RegisterUpdater(new InventoryItemWhNotifyUpdater());

			this.RegisterUpdater(new UnlockInventorySlotResultUpdater());

			this.RegisterUpdater(new UseInventoryItemResultUpdater());

			this.RegisterUpdater(new UseLightItemResultUpdater());

			this.RegisterUpdater(new UseRemovePoisonCloudInventoryItemResultUpdater());

			this.RegisterUpdater(new RemoveInventoryItemResultUpdater());

			this.RegisterUpdater(new RemoveInventoryItemsResultUpdater());

			this.RegisterUpdater(new ExtendInventorySlotResultUpdater());

			this.RegisterUpdater(new CheckItemResultUpdater());

			this.RegisterUpdater(new LightPlusEndLogResultUpdater());
		}
	}

	public class InventoryModelUpdaterInitializer : IInitialize
	{
		/// <summary>
		/// Static, so the guard holds across all initializer instances.
		/// </summary>
		static bool _init;
		public InventoryModelUpdaterInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			// Set before registering, so a registration that throws is not retried.
			_init = true;

			ObjectType.RegisterAssetImplement("f1c58e96-dbe3-4778-91d3-7a3075530e68", typeof(ZalreRen.Models.InventoryModels.InventoryModelUpdaterFamily), null);
		}
	}


	/// <summary>
	/// 临时装备
	/// </summary>
	public class InventoryTempItemNotifyUpdater : NetworkUpdater<InventoryTempItemNotify>
	{
		/// <summary>
		/// GetName uses the full type name, the same naming every updater here follows.
		/// </summary>
		protected override string GetName() => typeof(InventoryTempItemNotify).FullName;
		protected override void Execute(NetworkClient client, object request, InventoryTempItemNotify result, INetworkInfo info)
		{
			// Silently skipped when no client is mapped or it has no DataCache.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryTempItemNotify(result);
		}
	}

	public class LightPlusEndLogResultUpdater : NetworkUpdater<LightPlusEndLogResult>
	{
		protected override string GetName() => typeof(LightPlusEndLogResult).FullName;
		/// <summary>
		/// Empty: LightPlusEndLogResult is accepted with no local effect; the sender's event and
		/// future are where it can be observed.
		/// </summary>
		protected override void Execute(NetworkClient client, object request, LightPlusEndLogResult result, INetworkInfo info)
		{
		}
	}

	public class RemoveInventoryItemResultUpdater : NetworkUpdater<RemoveInventoryItemResult>
	{
		protected override string GetName() => typeof(RemoveInventoryItemResult).FullName;
		protected override void Execute(NetworkClient client, object request, RemoveInventoryItemResult result, INetworkInfo info)
		{
		}
	}

	public class RemoveInventoryItemsResultUpdater : NetworkUpdater<RemoveInventoryItemsResult>
	{
		protected override string GetName() => typeof(RemoveInventoryItemsResult).FullName;
		protected override void Execute(NetworkClient client, object request, RemoveInventoryItemsResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 解锁格子结果
	/// </summary>
	public class UnlockInventorySlotResultUpdater : NetworkUpdater<UnlockInventorySlotResult>
	{
		protected override string GetName() => typeof(UnlockInventorySlotResult).FullName;
		/// <summary>
		/// No local state changes here for an unlock result.
		/// </summary>
		protected override void Execute(NetworkClient client, object request, UnlockInventorySlotResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 使用物品，成功后掉物品消耗和本地执行物品效果。
	/// </summary>
	public class UseInventoryItemResultUpdater : NetworkUpdater<UseInventoryItemResult>
	{
		protected override string GetName() => typeof(UseInventoryItemResult).FullName;
		/// <summary>
		/// This handler applies no consumption and no item effect; its body is empty.
		/// </summary>
		protected override void Execute(NetworkClient client, object request, UseInventoryItemResult result, INetworkInfo info)
		{
		}
	}

	public class UseLightItemResultUpdater : NetworkUpdater<UseLightItemResult>
	{
		protected override string GetName() => typeof(UseLightItemResult).FullName;
		protected override void Execute(NetworkClient client, object request, UseLightItemResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 使用照相机，成功后掉物品消耗和本地执行物品效果。
	/// </summary>
	public class UseRemovePoisonCloudInventoryItemResultUpdater : NetworkUpdater<UseRemovePoisonCloudInventoryItemResult>
	{
		protected override string GetName() => typeof(UseRemovePoisonCloudInventoryItemResult).FullName;
		protected override void Execute(NetworkClient client, object request, UseRemovePoisonCloudInventoryItemResult result, INetworkInfo info)
		{
		}
	}
}
