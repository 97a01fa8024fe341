/*
 * Nine NetworkUpdater subclasses for quest messages, each bound to one type by its generic
 * argument and naming itself with that type's full name. QuestUpsertNotifyUpdater,
 * QuestsCanUpdateNotifyUpdater, QuestsUpdateNotifyUpdater, QuestsUpsertNotifyUpdater and
 * UnlockQuestNotifyUpdater look up IZalreRenClient from RexMapper.Global on each call and pass the
 * message unchanged to the matching DataCache method. The other four handle Send results and have
 * empty Execute bodies. QuestModelUpdaterFamily creates and registers each of them.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// QuestUpsertNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestUpsertNotifyUpdater : NetworkUpdater<QuestUpsertNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // FullName includes the namespace, so this name changes if QuestUpsertNotify is moved
            // or renamed.
            return typeof(QuestUpsertNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, QuestUpsertNotify result, INetworkInfo info)
        {
            // If Get returns null or the client has no DataCache, the null-conditional chain drops
            // the notify without any error. The client, request and info arguments are not used.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestUpsertNotify(result);
        }
    }

    /// <summary>
    /// QuestsCanUpdateNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestsCanUpdateNotifyUpdater : NetworkUpdater<QuestsCanUpdateNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(QuestsCanUpdateNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, QuestsCanUpdateNotify result, INetworkInfo info)
        {
            // Forwarded as it is to UpdateQuestsCanUpdateNotify. Any exception thrown there
            // escapes Execute, since nothing here catches it.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestsCanUpdateNotify(result);
        }
    }

    /// <summary>
    /// QuestsUpdateNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestsUpdateNotifyUpdater : NetworkUpdater<QuestsUpdateNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(QuestsUpdateNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, QuestsUpdateNotify result, INetworkInfo info)
        {
            // The lookup is repeated for every message, so a client registered with
            // RexMapper.Global after startup is used from the next QuestsUpdateNotify on.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestsUpdateNotify(result);
        }
    }

    /// <summary>
    /// QuestsUpsertNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestsUpsertNotifyUpdater : NetworkUpdater<QuestsUpsertNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(QuestsUpsertNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, QuestsUpsertNotify result, INetworkInfo info)
        {
            // QuestsUpsertNotify and QuestUpsertNotify are distinct types with distinct DataCache
            // methods, and each updater handles only its own type.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestsUpsertNotify(result);
        }
    }

    /// <summary>
    /// RefreshCommunityBoradQuestResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class RefreshCommunityBoradQuestResultUpdater : NetworkUpdater<RefreshCommunityBoradQuestResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // This updater runs no code of its own on receipt. QuestModelSender still exposes the
            // result through the future from SendRefreshCommunityBoradQuest and through
            // RefreshCommunityBoradQuestResultNotify.
            return typeof(RefreshCommunityBoradQuestResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, RefreshCommunityBoradQuestResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// RemoveAdventureEventsResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class RemoveAdventureEventsResultUpdater : NetworkUpdater<RemoveAdventureEventsResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // Execute is also empty here. RemoveAdventureEventsResult pairs with
            // SendRemoveAdventureEvents.
            return typeof(RemoveAdventureEventsResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, RemoveAdventureEventsResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// SetQuestTraceResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class SetQuestTraceResultUpdater : NetworkUpdater<SetQuestTraceResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // Unlike the notify updaters in this file, this updater does not write
            // SetQuestTraceResult to DataCache.
            return typeof(SetQuestTraceResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, SetQuestTraceResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// TakeQuestItemsResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class TakeQuestItemsResultUpdater : NetworkUpdater<TakeQuestItemsResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // TakeQuestItemsResult likewise reaches no DataCache method from this updater.
            return typeof(TakeQuestItemsResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, TakeQuestItemsResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// UnlockQuestNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class UnlockQuestNotifyUpdater : NetworkUpdater<UnlockQuestNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(UnlockQuestNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, UnlockQuestNotify result, INetworkInfo info)
        {
            // UnlockQuestNotify has no Send counterpart. Both this updater and QuestModelSender's
            // UnlockQuestNotifyNotify event consume it; the updater calls UpdateUnlockQuestNotify
            // under the same rule of skipping when the client or cache is null.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUnlockQuestNotify(result);
        }
    }
}
