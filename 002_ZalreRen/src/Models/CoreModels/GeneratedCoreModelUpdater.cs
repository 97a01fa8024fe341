/*
 * Handlers for several core-model server messages, each pairing a message type with an Execute
 * callback for the networking framework. GetName returns the message type's full name, which the
 * framework can use as the handler's key. The handlers for the two action point messages and the
 * buff message look up the IZalreRenClient from the global RexMapper and pass the message to a
 * matching update method on its DataCache. The remaining handlers accept the message and do
 * nothing.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 体力状态
	/// </summary>
	public class ActionPointNotifyUpdater : NetworkUpdater<ActionPointNotify>
	{
		/// <summary>
		/// Uses the full type name, namespace included, so two message types with the same short
		/// name in different namespaces still get distinct names.
		/// </summary>
		protected override string GetName() => typeof(ActionPointNotify).FullName;
		protected override void Execute(NetworkClient client, object request, ActionPointNotify result, INetworkInfo info)
		{
			// Both null-conditional steps make this a silent no-op when no client is mapped or the
			// client has no DataCache, so a message arriving before the client is set up is
			// dropped here rather than throwing.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateActionPointNotify(result);
		}
	}

	/// <summary>
	/// 体力
	/// </summary>
	public class ActionPointStaminaNotifyUpdater : NetworkUpdater<ActionPointStaminaNotify>
	{
		protected override string GetName() => typeof(ActionPointStaminaNotify).FullName;
		protected override void Execute(NetworkClient client, object request, ActionPointStaminaNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateActionPointStaminaNotify(result);
		}
	}

	/// <summary>
	/// 激活仓库
	/// </summary>
	public class ActivateWarehouseGridResultUpdater : NetworkUpdater<ActivateWarehouseGridResult>
	{
		protected override string GetName() => typeof(ActivateWarehouseGridResult).FullName;
		/// <summary>
		/// Empty body: the message is accepted but changes no local state in this handler.
		/// </summary>
		protected override void Execute(NetworkClient client, object request, ActivateWarehouseGridResult result, INetworkInfo info)
		{
		}
	}

	public class ActiveCharacterFightResultUpdater : NetworkUpdater<ActiveCharacterFightResult>
	{
		protected override string GetName() => typeof(ActiveCharacterFightResult).FullName;
		protected override void Execute(NetworkClient client, object request, ActiveCharacterFightResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 添加物品结果（GM）
	/// </summary>
	public class AddItemsResultUpdater : NetworkUpdater<AddItemsResult>
	{
		protected override string GetName() => typeof(AddItemsResult).FullName;
		protected override void Execute(NetworkClient client, object request, AddItemsResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// 给角色添加一个BUFF
	/// </summary>
	public class AddNormalBuffNotifyUpdater : NetworkUpdater<AddNormalBuffNotify>
	{
		protected override string GetName() => typeof(AddNormalBuffNotify).FullName;
		protected override void Execute(NetworkClient client, object request, AddNormalBuffNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateAddNormalBuffNotify(result);
		}
	}

	/// <summary>
	/// 绑定返回点
	/// </summary>
	public class BindBackPosResultUpdater : NetworkUpdater<BindBackPosResult>
	{
		protected override string GetName() => typeof(BindBackPosResult).FullName;
		protected override void Execute(NetworkClient client, object request, BindBackPosResult result, INetworkInfo info)
		{
		}
	}
}
