/*
 * Routes inventory messages received from the network into the client's data cache. Each updater
 * handles one message type: GetName reports that type's full name, and Execute receives the
 * decoded message. The notify updaters look up the IZalreRenClient mapped in RexMapper.Global and
 * pass the message to the matching Update method of its DataCache. CheckItemResult and
 * ExtendInventorySlotResult take no action here. Every lookup uses null-conditional access, so a
 * missing client or cache drops the message without an exception.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Share;
using Share.Networking;
using System;

namespace ZalreRen.Models.InventoryModels
{
	public class CheckItemResultUpdater : NetworkUpdater<CheckItemResult>
	{
		/// <summary>
		/// Returns the namespace-qualified name of the message type, so renaming or moving that
		/// type changes the name this updater reports.
		/// </summary>
		protected override string GetName()
		{
			return typeof(CheckItemResult).FullName;
		}

        /// <summary>
        /// Takes no action for this result; the client, request and info arguments are ignored too.
        /// </summary>
        protected override void Execute(NetworkClient client, Object request, CheckItemResult result, INetworkInfo info)
		{
		}
	}

	public class ExtendInventorySlotResultUpdater : NetworkUpdater<ExtendInventorySlotResult>
	{
		protected override string GetName()
		{
			return typeof(ExtendInventorySlotResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, ExtendInventorySlotResult result, INetworkInfo info)
		{
		}
	}

	public class InventoryItemAddNotifyUpdater : NetworkUpdater<InventoryItemAddNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemAddNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemAddNotify result, INetworkInfo info)
		{
			// If no IZalreRenClient is mapped, or it has no DataCache, the ?. chain stops and the
			// notify is discarded silently.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemAddNotify(result);
		}
	}

	public class InventoryItemAddWhNotifyUpdater : NetworkUpdater<InventoryItemAddWhNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemAddWhNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemAddWhNotify result, INetworkInfo info)
		{
			// Wh notifies go to their own cache methods, separate from the plain add and remove
			// ones, so each type must keep calling its own Update method.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemAddWhNotify(result);
		}
	}

	public class InventoryItemNewNotifyUpdater : NetworkUpdater<InventoryItemNewNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemNewNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemNewNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemNewNotify(result);
		}
	}

	public class InventoryItemNotifyUpdater : NetworkUpdater<InventoryItemNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemNotify(result);
		}
	}

	public class InventoryItemRemoveNotifyUpdater : NetworkUpdater<InventoryItemRemoveNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemRemoveNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemRemoveNotify result, INetworkInfo info)
		{
			// Only the message object reaches the cache; client, request and info are not passed
			// on.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemRemoveNotify(result);
		}
	}

	public class InventoryItemRemoveWhNotifyUpdater : NetworkUpdater<InventoryItemRemoveWhNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemRemoveWhNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemRemoveWhNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemRemoveWhNotify(result);
		}
	}

	public class InventoryItemWhNotifyUpdater : NetworkUpdater<InventoryItemWhNotify>
	{
		protected override string GetName()
		{
			return typeof(InventoryItemWhNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, InventoryItemWhNotify result, INetworkInfo info)
		{
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateInventoryItemWhNotify(result);
		}
	}

}
