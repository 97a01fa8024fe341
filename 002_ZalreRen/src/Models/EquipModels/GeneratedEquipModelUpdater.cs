/*
 * Builds the equipment module's updater family, the set of handlers the networking framework runs
 * for incoming equipment messages. The family constructor names the module with the same
 * identifier string the sender uses and registers one updater per message type. Only
 * EquipmentItemNotifyUpdater changes local state, by passing its message to the client's
 * DataCache; the four result updaters have empty bodies. An initializer registers the family type
 * once, guarded by a static flag.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.EquipModels;

namespace ZalreRen.Models.EquipModels
{
	/// <summary>
	/// 装备模块
	/// </summary>
	public class EquipModelUpdaterFamily : NetworkUpdaterFamily
	{
		/// <summary>
		/// The first argument matches the identifier EquipModelSender is registered under; the
		/// second is the module's full model name.
		/// </summary>
		public EquipModelUpdaterFamily()
			: base("ce8ff3c5-3a13-4adc-b0c5-27f8c34de073", "ZalreRen.Models.EquipModels.EquipModel")
		{

			// One updater for each of the five message types the sender has receivers for, in the
			// same order.
			this.RegisterUpdater(new WornToolEquipmentResultUpdater());

			this.RegisterUpdater(new UnloadToolEquipmentResultUpdater());

			this.RegisterUpdater(new WearEquipmentResultUpdater());

			this.RegisterUpdater(new UnloadEquipmentResultUpdater());

			this.RegisterUpdater(new EquipmentItemNotifyUpdater());
		}
	}

	public class EquipModelUpdaterInitializer : IInitialize
	{
		static bool _init;
		public EquipModelUpdaterInitializer()
		{
			Initialize();
		}
		public static void Initialize()
		{
			if (_init) return;
			_init = true;

			// Same identifier as the sender registration, here mapped to the updater family type.
			ObjectType.RegisterAssetImplement("ce8ff3c5-3a13-4adc-b0c5-27f8c34de073", typeof(ZalreRen.Models.EquipModels.EquipModelUpdaterFamily), null);
		}
	}


	/// <summary>
	/// 手持装备结果
	/// </summary>
	public class WornToolEquipmentResultUpdater : NetworkUpdater<WornToolEquipmentResult>
	{
		protected override string GetName() => typeof(WornToolEquipmentResult).FullName;
		/// <summary>
		/// Empty: the result is accepted without touching local state.
		/// </summary>
		protected override void Execute(NetworkClient client, object request, WornToolEquipmentResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 卸下装备结果
	/// </summary>
	public class UnloadToolEquipmentResultUpdater : NetworkUpdater<UnloadToolEquipmentResult>
	{
		protected override string GetName() => typeof(UnloadToolEquipmentResult).FullName;
		protected override void Execute(NetworkClient client, object request, UnloadToolEquipmentResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 穿戴装备结果
	/// </summary>
	public class WearEquipmentResultUpdater : NetworkUpdater<WearEquipmentResult>
	{
		protected override string GetName() => typeof(WearEquipmentResult).FullName;
		protected override void Execute(NetworkClient client, object request, WearEquipmentResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 卸下装备结果
	/// </summary>
	public class UnloadEquipmentResultUpdater : NetworkUpdater<UnloadEquipmentResult>
	{
		protected override string GetName() => typeof(UnloadEquipmentResult).FullName;
		protected override void Execute(NetworkClient client, object request, UnloadEquipmentResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 添加物品
	/// </summary>
	public class EquipmentItemNotifyUpdater : NetworkUpdater<EquipmentItemNotify>
	{
		protected override string GetName() => typeof(EquipmentItemNotify).FullName;
		protected override void Execute(NetworkClient client, object request, EquipmentItemNotify result, INetworkInfo info)
		{
			// Skipped silently when no client is mapped or its DataCache is null.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateEquipmentItemNotify(result);
		}
	}
}
