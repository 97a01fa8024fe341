/*
 * Client-side entry point for the inventory module. The constructor registers seventeen receivers,
 * one per incoming message type; each casts the untyped payload and raises the matching event when
 * it has subscribers. Ten Send methods reject a null request and pass it to Request.Send with the
 * caller's delivery method and channel, returning a future typed to the reply. The eight
 * Inventory...Notify types have events but no Send method here, while SendMoveInventoryItem has a
 * future but no event. An initializer registers the class under an identifier string shared with
 * the inventory updater family.
 */
using Melvitor;
using Melvitor.Networking;
using System;
using System.Numerics;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 物品
	/// </summary>
	public class InventoryModelSender : NetworkSender
	{
		/// <summary>
		/// 添加物品
		/// </summary>
		public event global::System.Action<InventoryItemAddNotify> InventoryItemAddNotifyNotify;

		/// <summary>
		/// 移除物品
		/// </summary>
		public event global::System.Action<InventoryItemRemoveNotify> InventoryItemRemoveNotifyNotify;

		/// <summary>
		/// 道具Key
		/// </summary>
		public event global::System.Action<InventoryItemNotify> InventoryItemNotifyNotify;

		/// <summary>
		/// 道具Key的New
		/// </summary>
		public event global::System.Action<InventoryItemNewNotify> InventoryItemNewNotifyNotify;

		/// <summary>
		/// 临时装备
		/// </summary>
		public event global::System.Action<InventoryTempItemNotify> InventoryTempItemNotifyNotify;

		/// <summary>
		/// 添加仓库物品
		/// </summary>
		public event global::System.Action<InventoryItemAddWhNotify> InventoryItemAddWhNotifyNotify;

		/// <summary>
		/// 移除仓库物品
		/// </summary>
		public event global::System.Action<InventoryItemRemoveWhNotify> InventoryItemRemoveWhNotifyNotify;

		/// <summary>
		/// 仓库Key
		/// </summary>
		public event global::System.Action<InventoryItemWhNotify> InventoryItemWhNotifyNotify;

		/// <summary>
		/// 解锁格子结果
		/// </summary>
		public event global::System.Action<UnlockInventorySlotResult> UnlockInventorySlotResultNotify;

		/// <summary>
		/// 使用物品，成功后掉物品消耗和本地执行物品效果。
		/// </summary>
		public event global::System.Action<UseInventoryItemResult> UseInventoryItemResultNotify;

		/// <summary>
		/// Raised by the receiver registered for UseLightItemResult, the same type that
		/// SendUseLightItem's future is typed to.
		/// </summary>
		public event global::System.Action<UseLightItemResult> UseLightItemResultNotify;

		/// <summary>
		/// 使用照相机，成功后掉物品消耗和本地执行物品效果。
		/// </summary>
		public event global::System.Action<UseRemovePoisonCloudInventoryItemResult> UseRemovePoisonCloudInventoryItemResultNotify;

		/// <summary>
		/// RemoveInventoryItemsResult below is a separate type, with its own request, receiver and
		/// event.
		/// </summary>
		public event global::System.Action<RemoveInventoryItemResult> RemoveInventoryItemResultNotify;

		public event global::System.Action<RemoveInventoryItemsResult> RemoveInventoryItemsResultNotify;

		/// <summary>
		/// This event and the next two follow the same pattern: one receiver raises each, and a
		/// Send method with the same stem returns a future of the same type.
		/// </summary>
		public event global::System.Action<ExtendInventorySlotResult> ExtendInventorySlotResultNotify;

		public event global::System.Action<CheckItemResult> CheckItemResultNotify;

		public event global::System.Action<LightPlusEndLogResult> LightPlusEndLogResultNotify;



		/// <summary>
		/// All receivers are registered here, before any caller can subscribe, so a message that
		/// arrives while an event has no subscribers is simply not raised.
		/// </summary>
		public InventoryModelSender()
		{
			// Each lambda captures this, so a receiver reads whichever handlers are subscribed at
			// the moment a message arrives, not those present at registration.
			this.RegisterReceiver(typeof(InventoryItemAddNotify), o =>
			{
				// The cast assumes the framework delivers the type the receiver was registered
				// with; any other payload throws InvalidCastException.
				if (this.InventoryItemAddNotifyNotify != null) this.InventoryItemAddNotifyNotify((InventoryItemAddNotify)o);
			});

			this.RegisterReceiver(typeof(InventoryItemRemoveNotify), o =>
			{
				if (this.InventoryItemRemoveNotifyNotify != null) this.InventoryItemRemoveNotifyNotify((InventoryItemRemoveNotify)o);
			});

			this.RegisterReceiver(typeof(InventoryItemNotify), o =>
			{
				if (this.InventoryItemNotifyNotify != null) this.InventoryItemNotifyNotify((InventoryItemNotify)o);
			});

			this.RegisterReceiver(typeof(InventoryItemNewNotify), o =>
			{
				if (this.InventoryItemNewNotifyNotify != null) this.InventoryItemNewNotifyNotify((InventoryItemNewNotify)o);
			});

			// The same message type has an updater in InventoryModelUpdaterFamily that writes it
			// to the DataCache; this event is a separate path for subscribers.
			this.RegisterReceiver(typeof(InventoryTempItemNotify), o =>
			{
				if (this.InventoryTempItemNotifyNotify != null) this.InventoryTempItemNotifyNotify((InventoryTempItemNotify)o);
			});

			// The next three types are the warehouse counterparts of the add, remove and key
			// notifies above.
			this.RegisterReceiver(typeof(InventoryItemAddWhNotify), o =>
			{
				if (this.InventoryItemAddWhNotifyNotify != null) this.InventoryItemAddWhNotifyNotify((InventoryItemAddWhNotify)o);
			});

			this.RegisterReceiver(typeof(InventoryItemRemoveWhNotify), o =>
			{
				if (this.InventoryItemRemoveWhNotifyNotify != null) this.InventoryItemRemoveWhNotifyNotify((InventoryItemRemoveWhNotify)o);
			});

			this.RegisterReceiver(typeof(InventoryItemWhNotify), o =>
			{
				if (this.InventoryItemWhNotifyNotify != null) this.InventoryItemWhNotifyNotify((InventoryItemWhNotify)o);
			});

			// From here on, each registered type is also the reply type of a Send method below.
			this.RegisterReceiver(typeof(UnlockInventorySlotResult), o =>
			{
				if (this.UnlockInventorySlotResultNotify != null) this.UnlockInventorySlotResultNotify((UnlockInventorySlotResult)o);
			});

			this.RegisterReceiver(typeof(UseInventoryItemResult), o =>
			{
				if (this.UseInventoryItemResultNotify != null) this.UseInventoryItemResultNotify((UseInventoryItemResult)o);
			});

			this.RegisterReceiver(typeof(UseLightItemResult), o =>
			{
				if (this.UseLightItemResultNotify != null) this.UseLightItemResultNotify((UseLightItemResult)o);
			});

			this.RegisterReceiver(typeof(UseRemovePoisonCloudInventoryItemResult), o =>
			{
				if (this.UseRemovePoisonCloudInventoryItemResultNotify != null) this.UseRemovePoisonCloudInventoryItemResultNotify((UseRemovePoisonCloudInventoryItemResult)o);
			});

			this.RegisterReceiver(typeof(RemoveInventoryItemResult), o =>
			{
				if (this.RemoveInventoryItemResultNotify != null) this.RemoveInventoryItemResultNotify((RemoveInventoryItemResult)o);
			});

			this.RegisterReceiver(typeof(RemoveInventoryItemsResult), o =>
			{
				if (this.RemoveInventoryItemsResultNotify != null) this.RemoveInventoryItemsResultNotify((RemoveInventoryItemsResult)o);
			});

			this.RegisterReceiver(typeof(ExtendInventorySlotResult), o =>
			{
				if (this.ExtendInventorySlotResultNotify != null) this.ExtendInventorySlotResultNotify((ExtendInventorySlotResult)o);
			});

			this.RegisterReceiver(typeof(CheckItemResult), o =>
			{
				if (this.CheckItemResultNotify != null) this.CheckItemResultNotify((CheckItemResult)o);
			});

			this.RegisterReceiver(typeof(LightPlusEndLogResult), o =>
			{
				if (this.LightPlusEndLogResultNotify != null) this.LightPlusEndLogResultNotify((LightPlusEndLogResult)o);
			});

		}


		/// <summary>
		/// The only request here answered with EmptyResult; it has no receiver or event, so callers
		/// see the outcome only through the returned future.
		/// </summary>
		public IFuture<EmptyResult> SendMoveInventoryItem(MoveInventoryItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			// Null is rejected with an ArgumentNullException that carries no parameter name.
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<MoveInventoryItem, EmptyResult>(request, method, channel);
		}

		/// <summary>
		/// Delivery method defaults to 0 and channel to 1; both go to Request.Send as given.
		/// </summary>
		public IFuture<UnlockInventorySlotResult> SendUnlockInventorySlot(UnlockInventorySlot request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UnlockInventorySlot, UnlockInventorySlotResult>(request, method, channel);
		}

		/// <summary>
		/// The returned future and UseInventoryItemResultNotify both carry UseInventoryItemResult.
		/// </summary>
		public IFuture<UseInventoryItemResult> SendUseInventoryItem(UseInventoryItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UseInventoryItem, UseInventoryItemResult>(request, method, channel);
		}

		public IFuture<UseLightItemResult> SendUseLightItem(UseLightItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UseLightItem, UseLightItemResult>(request, method, channel);
		}

		public IFuture<UseRemovePoisonCloudInventoryItemResult> SendUseRemovePoisonCloudInventoryItem(UseRemovePoisonCloudInventoryItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UseRemovePoisonCloudInventoryItem, UseRemovePoisonCloudInventoryItemResult>(request, method, channel);
		}

		/// <summary>
		/// Distinct from SendRemoveInventoryItems below: each has its own request and result type.
		/// </summary>
		public IFuture<RemoveInventoryItemResult> SendRemoveInventoryItem(RemoveInventoryItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<RemoveInventoryItem, RemoveInventoryItemResult>(request, method, channel);
		}

		public IFuture<RemoveInventoryItemsResult> SendRemoveInventoryItems(RemoveInventoryItems request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<RemoveInventoryItems, RemoveInventoryItemsResult>(request, method, channel);
		}

		public IFuture<ExtendInventorySlotResult> SendExtendInventorySlot(ExtendInventorySlot request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<ExtendInventorySlot, ExtendInventorySlotResult>(request, method, channel);
		}

		public IFuture<CheckItemResult> SendCheckItem(CheckItem request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<CheckItem, CheckItemResult>(request, method, channel);
		}

		/// <summary>
		/// Last request in the class; like the others it performs no check beyond null.
		/// </summary>
		public IFuture<LightPlusEndLogResult> SendLightPlusEndLog(LightPlusEndLog request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<LightPlusEndLog, LightPlusEndLogResult>(request, method, channel);
		}
	}

	public class InventoryModelSenderInitializer : IInitialize
	{
		/// <summary>
		/// Guards registration, so constructing several initializers still registers the sender
		/// only once.
		/// </summary>
		static bool _init;
		public InventoryModelSenderInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			_init = true;

			// Same identifier string as InventoryModelUpdaterFamily, so the sender and the updater
			// family are registered under one key.
			ObjectType.RegisterAssetImplement("f1c58e96-dbe3-4778-91d3-7a3075530e68", typeof(ZalreRen.Models.InventoryModels.InventoryModelSender), null);
		}
	}
}
