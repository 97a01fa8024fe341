/*
 * Client-side entry point for the equipment module: it sends equipment requests and republishes
 * incoming equipment messages as C# events. The constructor registers one receiver per message
 * type, and each receiver casts the untyped payload and raises the matching event. Four Send
 * methods check a request and hand it to Request.Send, returning a future typed to the reply. A
 * separate initializer registers the sender class under an identifier string, at most once.
 */
using Melvitor;
using Melvitor.Networking;
using System;
using System.Numerics;
using ZalreRen.Models.EquipModels;

namespace ZalreRen.Models.EquipModels
{
	/// <summary>
	/// 装备模块
	/// </summary>
	public class EquipModelSender : NetworkSender
	{
		/// <summary>
		/// 手持装备结果
		/// </summary>
		public event global::System.Action<WornToolEquipmentResult> WornToolEquipmentResultNotify;

		/// <summary>
		/// 卸下装备结果
		/// </summary>
		public event global::System.Action<UnloadToolEquipmentResult> UnloadToolEquipmentResultNotify;

		/// <summary>
		/// 穿戴装备结果
		/// </summary>
		public event global::System.Action<WearEquipmentResult> WearEquipmentResultNotify;

		/// <summary>
		/// 卸下装备结果
		/// </summary>
		public event global::System.Action<UnloadEquipmentResult> UnloadEquipmentResultNotify;

		/// <summary>
		/// 添加物品
		/// </summary>
		public event global::System.Action<EquipmentItemNotify> EquipmentItemNotifyNotify;



		/// <summary>
		/// Registration happens in the constructor, so every instance is wired before any caller
		/// can subscribe or send.
		/// </summary>
		public EquipModelSender()
		{
			this.RegisterReceiver(typeof(WornToolEquipmentResult), o =>
			{
				// The null check skips the call when nobody has subscribed; the cast throws
				// InvalidCastException if the payload is not a WornToolEquipmentResult.
				if (this.WornToolEquipmentResultNotify != null) this.WornToolEquipmentResultNotify((WornToolEquipmentResult)o);
			});

			this.RegisterReceiver(typeof(UnloadToolEquipmentResult), o =>
			{
				if (this.UnloadToolEquipmentResultNotify != null) this.UnloadToolEquipmentResultNotify((UnloadToolEquipmentResult)o);
			});

			this.RegisterReceiver(typeof(WearEquipmentResult), o =>
			{
				if (this.WearEquipmentResultNotify != null) this.WearEquipmentResultNotify((WearEquipmentResult)o);
			});

			this.RegisterReceiver(typeof(UnloadEquipmentResult), o =>
			{
				if (this.UnloadEquipmentResultNotify != null) this.UnloadEquipmentResultNotify((UnloadEquipmentResult)o);
			});

			this.RegisterReceiver(typeof(EquipmentItemNotify), o =>
			{
				// EquipmentItemNotify has a receiver and an event but no Send method in this
				// class.
				if (this.EquipmentItemNotifyNotify != null) this.EquipmentItemNotifyNotify((EquipmentItemNotify)o);
			});

		}


		public IFuture<WornToolEquipmentResult> SendWornToolEquipment(WornToolEquipment request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			// A null request fails here, before anything reaches the network layer; the defaults
			// for method and channel are forwarded unchanged.
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<WornToolEquipment, WornToolEquipmentResult>(request, method, channel);
		}

		public IFuture<UnloadToolEquipmentResult> SendUnloadToolEquipment(UnloadToolEquipment request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UnloadToolEquipment, UnloadToolEquipmentResult>(request, method, channel);
		}

		public IFuture<WearEquipmentResult> SendWearEquipment(WearEquipment request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<WearEquipment, WearEquipmentResult>(request, method, channel);
		}

		public IFuture<UnloadEquipmentResult> SendUnloadEquipment(UnloadEquipment request, NetworkDeliveryMethods method = 0, int channel = 1)
		{
			if (request == null) throw new ArgumentNullException();
			return this.Request.Send<UnloadEquipment, UnloadEquipmentResult>(request, method, channel);
		}
	}

	public class EquipModelSenderInitializer : IInitialize
	{
		/// <summary>
		/// Shared by the constructor and the static method, so the registration below runs at most
		/// once.
		/// </summary>
		static bool _init;
		public EquipModelSenderInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			// Set before registering, so if the registration throws it is not retried on a later
			// call.
			_init = true;

			// The same identifier string is registered for EquipModelUpdaterFamily, so the sender
			// and the updater family share one key.
			ObjectType.RegisterAssetImplement("ce8ff3c5-3a13-4adc-b0c5-27f8c34de073", typeof(ZalreRen.Models.EquipModels.EquipModelSender), null);
		}
	}
}
