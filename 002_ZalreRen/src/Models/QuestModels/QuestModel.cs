/*
 * Handles quest-related network messages, one NetworkUpdater subclass per message type, with no
 * state kept between calls. Each updater reports the full name of its message type through
 * GetName. Execute receives the decoded message along with the client, the request object and the
 * network info. The updaters for adventure-event, quest-finish and quest-get notices pass the
 * message to the DataCache of the IZalreRenClient resolved from RexMapper.Global, each through a
 * cache method named after that message type.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.QuestModels
{
    public class AbortCommunityBoradQuestResultUpdater : NetworkUpdater<AbortCommunityBoradQuestResult>
    {
        /// <summary>
        /// FullName includes the namespace, so renaming the message type or moving it to another
        /// namespace changes the string this updater reports.
        /// </summary>
        protected override string GetName()
        {
            return typeof(AbortCommunityBoradQuestResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, AbortCommunityBoradQuestResult result, INetworkInfo info)
        {

        }
    }

    public class AbortQuestResultUpdater : NetworkUpdater<AbortQuestResult>
    {
        protected override string GetName()
        {
            return typeof(AbortQuestResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, AbortQuestResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// Handles AdventureEventsUpdateNotify pushes: the message arrives as the result argument, and
    /// the request parameter plays no part in what this updater does.
    /// </summary>
    public class AdventureEventsUpdateNotifyUpdater : NetworkUpdater<AdventureEventsUpdateNotify>
    {
        protected override string GetName()
        {
            return typeof(AdventureEventsUpdateNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, AdventureEventsUpdateNotify result, INetworkInfo info)
        {
            // The client is resolved from the global mapper on every message rather than held in a
            // field. The null-conditional chain skips the update without an exception when no
            // client is resolved or its DataCache is null.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateAdventureEventsUpdateNotify(result);
        }
    }

    public class CheckQuestCanResultUpdater : NetworkUpdater<CheckQuestCanResult>
    {
        protected override string GetName()
        {
            return typeof(CheckQuestCanResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CheckQuestCanResult result, INetworkInfo info)
        {

        }
    }

    public class CityQuestTimeOutResultUpdater : NetworkUpdater<CityQuestTimeOutResult>
    {
        protected override string GetName()
        {
            return typeof(CityQuestTimeOutResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CityQuestTimeOutResult result, INetworkInfo info)
        {

        }
    }

    public class FinishQuestMoveResultUpdater : NetworkUpdater<FinishQuestMoveResult>
    {
        protected override string GetName()
        {
            return typeof(FinishQuestMoveResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, FinishQuestMoveResult result, INetworkInfo info)
        {

        }
    }

    public class FinishQuestTalkToNpcResultUpdater : NetworkUpdater<FinishQuestTalkToNpcResult>
    {
        protected override string GetName()
        {
            return typeof(FinishQuestTalkToNpcResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, FinishQuestTalkToNpcResult result, INetworkInfo info)
        {

        }
    }

    public class GenCommunityBoardQuestsResultUpdater : NetworkUpdater<GenCommunityBoardQuestsResult>
    {
        protected override string GetName()
        {
            return typeof(GenCommunityBoardQuestsResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GenCommunityBoardQuestsResult result, INetworkInfo info)
        {

        }
    }

    public class GenQuestsResultUpdater : NetworkUpdater<GenQuestsResult>
    {
        protected override string GetName()
        {
            return typeof(GenQuestsResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GenQuestsResult result, INetworkInfo info)
        {

        }
    }

    public class GetCityQuestResultUpdater : NetworkUpdater<GetCityQuestResult>
    {
        protected override string GetName()
        {
            return typeof(GetCityQuestResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GetCityQuestResult result, INetworkInfo info)
        {

        }
    }

    public class GetComminityWeekRewardResultUpdater : NetworkUpdater<GetComminityWeekRewardResult>
    {
        protected override string GetName()
        {
            return typeof(GetComminityWeekRewardResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GetComminityWeekRewardResult result, INetworkInfo info)
        {

        }
    }

    public class GetQuestResultUpdater : NetworkUpdater<GetQuestResult>
    {
        protected override string GetName()
        {
            return typeof(GetQuestResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GetQuestResult result, INetworkInfo info)
        {

        }
    }

    public class GetQuestRewardResultUpdater : NetworkUpdater<GetQuestRewardResult>
    {
        protected override string GetName()
        {
            return typeof(GetQuestRewardResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GetQuestRewardResult result, INetworkInfo info)
        {

        }
    }

    public class QuestFinishNotifyUpdater : NetworkUpdater<QuestFinishNotify>
    {
        protected override string GetName()
        {
            return typeof(QuestFinishNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, QuestFinishNotify result, INetworkInfo info)
        {
            // Uses the same resolve-and-forward path as AdventureEventsUpdateNotifyUpdater, so the
            // same null rule applies: with no client or no DataCache, the finish notice is not
            // applied to the cache.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestFinishNotify(result);
        }
    }

    public class QuestGetNotifyUpdater : NetworkUpdater<QuestGetNotify>
    {
        protected override string GetName()
        {
            return typeof(QuestGetNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, QuestGetNotify result, INetworkInfo info)
        {
            // Each notify type has its own cache method, here UpdateQuestGetNotify. A further
            // forwarding updater written in this pattern therefore needs a DataCache method for
            // its message type.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateQuestGetNotify(result);
        }
    }
}
