/*
 * Connects the sect model to the network in both directions. SectModelSender has one Send method
 * per request; each rejects a null request and then returns a future typed to the reply. The
 * sender also turns each of nine incoming message types into a typed event. SectModelUpdaterFamily
 * registers an updater for the same nine types. Only the two refresh notifies pass their messages
 * into the client DataCache, while the seven result updaters have empty Execute bodies. Run-once
 * initializers register both the sender and the family under one shared string key.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using Melvitor.Collections;


namespace ZalreRen.Models.SectModels
{
    public class GetJoinInSectTicketResultUpdater : Melvitor.Networking.NetworkUpdater<GetJoinInSectTicketResult>
    {
        protected override string GetName()
        {
            // FullName is namespace-qualified, so it matches only this exact result type and
            // changes if the type is moved.
            return typeof(GetJoinInSectTicketResult).FullName;
        }

        /// <summary>
        /// The body is empty, so this result is not written to the DataCache. The sender's
        /// GetJoinInSectTicketResultNotify event is the other handler set up for it here.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, GetJoinInSectTicketResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class GetMeditationUseLogResultUpdater : Melvitor.Networking.NetworkUpdater<GetMeditationUseLogResult>
    {
        protected override string GetName()
        {
            return typeof(GetMeditationUseLogResult).FullName;
        }

        /// <summary>
        /// The body is empty, so nothing reaches the DataCache. The log result is available through
        /// the GetMeditationUseLogResultNotify event and the future returned by
        /// SendGetMeditationUseLog.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, GetMeditationUseLogResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class GetSectStatusRewardResultUpdater : Melvitor.Networking.NetworkUpdater<GetSectStatusRewardResult>
    {
        protected override string GetName()
        {
            return typeof(GetSectStatusRewardResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, GetSectStatusRewardResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class GetSectStatusUpResultUpdater : Melvitor.Networking.NetworkUpdater<GetSectStatusUpResult>
    {
        protected override string GetName()
        {
            return typeof(GetSectStatusUpResult).FullName;
        }

        /// <summary>
        /// The body is empty, so a GetSectStatusUpResult is not cached here.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, GetSectStatusUpResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class JoinInSectResultUpdater : Melvitor.Networking.NetworkUpdater<JoinInSectResult>
    {
        protected override string GetName()
        {
            return typeof(JoinInSectResult).FullName;
        }

        /// <summary>
        /// The body is empty, so joining leaves the DataCache unchanged here. Code that must react
        /// can use JoinInSectResultNotify or the future from SendJoinInSect, which is typed to this
        /// result.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, JoinInSectResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class MeditationCompleteResultUpdater : Melvitor.Networking.NetworkUpdater<MeditationCompleteResult>
    {
        protected override string GetName()
        {
            return typeof(MeditationCompleteResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, MeditationCompleteResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class QuitSectResultUpdater : Melvitor.Networking.NetworkUpdater<QuitSectResult>
    {
        protected override string GetName()
        {
            return typeof(QuitSectResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, QuitSectResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class SectHasQuestsRefreshNotifyUpdater : Melvitor.Networking.NetworkUpdater<SectHasQuestsRefreshNotify>
    {
        protected override string GetName()
        {
            return typeof(SectHasQuestsRefreshNotify).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, SectHasQuestsRefreshNotify result, Melvitor.Networking.INetworkInfo info)
        {
            // If the global mapper yields no client, or the client has no DataCache, the notify is
            // dropped silently. Unlike the seven result updaters in this family, this one and
            // SectStatusRewardRefreshNotifyUpdater update cached state.
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateSectHasQuestsRefreshNotify(result);
        }
    }

    public class SectModelSender : Melvitor.Networking.NetworkSender
    {
        /// <summary>
        /// Each event is raised by the constructor's receiver for the same message type; the nine
        /// events match the nine receivers one to one.
        /// </summary>
        public event Action<SectStatusRewardRefreshNotify> SectStatusRewardRefreshNotifyNotify;
        public event Action<SectHasQuestsRefreshNotify> SectHasQuestsRefreshNotifyNotify;
        public event Action<JoinInSectResult> JoinInSectResultNotify;
        public event Action<GetSectStatusUpResult> GetSectStatusUpResultNotify;
        public event Action<GetSectStatusRewardResult> GetSectStatusRewardResultNotify;
        public event Action<MeditationCompleteResult> MeditationCompleteResultNotify;
        public event Action<GetMeditationUseLogResult> GetMeditationUseLogResultNotify;
        public event Action<GetJoinInSectTicketResult> GetJoinInSectTicketResultNotify;
        public event Action<QuitSectResult> QuitSectResultNotify;

        public SectModelSender()
        {
            // Each receiver casts the incoming object to its type before invoking. An event with
            // no subscribers makes the call a no-op, and a mismatched object would throw
            // InvalidCastException.
            RegisterReceiver(typeof(SectStatusRewardRefreshNotify), o => SectStatusRewardRefreshNotifyNotify?.Invoke((SectStatusRewardRefreshNotify)o));
            RegisterReceiver(typeof(SectHasQuestsRefreshNotify), o => SectHasQuestsRefreshNotifyNotify?.Invoke((SectHasQuestsRefreshNotify)o));
            RegisterReceiver(typeof(JoinInSectResult), o => JoinInSectResultNotify?.Invoke((JoinInSectResult)o));
            RegisterReceiver(typeof(GetSectStatusUpResult), o => GetSectStatusUpResultNotify?.Invoke((GetSectStatusUpResult)o));
            RegisterReceiver(typeof(GetSectStatusRewardResult), o => GetSectStatusRewardResultNotify?.Invoke((GetSectStatusRewardResult)o));
            RegisterReceiver(typeof(MeditationCompleteResult), o => MeditationCompleteResultNotify?.Invoke((MeditationCompleteResult)o));
            RegisterReceiver(typeof(GetMeditationUseLogResult), o => GetMeditationUseLogResultNotify?.Invoke((GetMeditationUseLogResult)o));
            RegisterReceiver(typeof(GetJoinInSectTicketResult), o => GetJoinInSectTicketResultNotify?.Invoke((GetJoinInSectTicketResult)o));
            RegisterReceiver(typeof(QuitSectResult), o => QuitSectResultNotify?.Invoke((QuitSectResult)o));
        }

        /// <summary>
        /// The reply type is EmptyResult, so the returned future is not typed to any sect result.
        /// The defaults are the zero value of NetworkDeliveryMethods and channel 1.
        /// </summary>
        public Melvitor.IFuture<EmptyResult> SendGetSectQuestHas(GetSectQuestHas request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            // The guard runs before anything is sent, so a null request throws
            // ArgumentNullException with no parameter name instead of reaching Request.Send.
            if (request == null)
                throw new ArgumentNullException();
            // Request is inherited from NetworkSender. The type arguments fix the request type and
            // the reply type of the returned future.
            return Request.Send<GetSectQuestHas, EmptyResult>(request, method, channel);
        }
        public Melvitor.IFuture<JoinInSectResult> SendJoinInSect(JoinInSect request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            // Follows the same pattern as every Send method here: a null guard, then Request.Send
            // with the caller's delivery method and channel passed through unchanged.
            return Request.Send<JoinInSect, JoinInSectResult>(request, method, channel);
        }
        public Melvitor.IFuture<GetSectStatusUpResult> SendGetSectStatusUp(GetSectStatusUp request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GetSectStatusUp, GetSectStatusUpResult>(request, method, channel);
        }
        public Melvitor.IFuture<GetSectStatusRewardResult> SendGetSectStatusReward(GetSectStatusReward request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GetSectStatusReward, GetSectStatusRewardResult>(request, method, channel);
        }
        public Melvitor.IFuture<MeditationCompleteResult> SendMeditationComplete(MeditationComplete request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<MeditationComplete, MeditationCompleteResult>(request, method, channel);
        }
        public Melvitor.IFuture<GetMeditationUseLogResult> SendGetMeditationUseLog(GetMeditationUseLog request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GetMeditationUseLog, GetMeditationUseLogResult>(request, method, channel);
        }
        public Melvitor.IFuture<GetJoinInSectTicketResult> SendGetJoinInSectTicket(GetJoinInSectTicket request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GetJoinInSectTicket, GetJoinInSectTicketResult>(request, method, channel);
        }
        /// <summary>
        /// Its reply type, QuitSectResult, also has a receiver on this sender and an updater in
        /// SectModelUpdaterFamily.
        /// </summary>
        public Melvitor.IFuture<QuitSectResult> SendQuitSect(QuitSect request,
            Melvitor.Networking.NetworkDeliveryMethods method = default(Melvitor.Networking.NetworkDeliveryMethods),
            int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<QuitSect, QuitSectResult>(request, method, channel);
        }
    }

    public class SectModelSenderInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public SectModelSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            // The flag is set before registration, so an exception from RegisterAssetImplement
            // leaves it true and later calls will not retry.
            _init = true;
            // The SectModelUpdaterFamily base constructor and its initializer receive this same
            // key string.
            Melvitor.ObjectType.RegisterAssetImplement("664d13b6-bc19-42b5-b0f1-51ceee9014d0", typeof(SectModelSender), null);
        }
    }

    public class SectModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        public SectModelUpdaterFamily() : base("664d13b6-bc19-42b5-b0f1-51ceee9014d0", "ZalreRen.Models.SectModels.SectModel")
        {
            // Registers nine updaters, one for each message type the sender receives, in the same
            // order as the sender's RegisterReceiver calls.
            RegisterUpdater(new SectStatusRewardRefreshNotifyUpdater());
            RegisterUpdater(new SectHasQuestsRefreshNotifyUpdater());
            RegisterUpdater(new JoinInSectResultUpdater());
            RegisterUpdater(new GetSectStatusUpResultUpdater());
            RegisterUpdater(new GetSectStatusRewardResultUpdater());
            RegisterUpdater(new MeditationCompleteResultUpdater());
            RegisterUpdater(new GetMeditationUseLogResultUpdater());
            RegisterUpdater(new GetJoinInSectTicketResultUpdater());
            RegisterUpdater(new QuitSectResultUpdater());
        }
    }

    public class SectModelUpdaterInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public SectModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
            // Registers the family type, not the sender, under the shared key.
            Melvitor.ObjectType.RegisterAssetImplement("664d13b6-bc19-42b5-b0f1-51ceee9014d0", typeof(SectModelUpdaterFamily), null);
        }
    }

    public class SectStatusRewardRefreshNotifyUpdater : Melvitor.Networking.NetworkUpdater<SectStatusRewardRefreshNotify>
    {
        protected override string GetName()
        {
            return typeof(SectStatusRewardRefreshNotify).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, SectStatusRewardRefreshNotify result, Melvitor.Networking.INetworkInfo info)
        {
            // Silently skipped when no client or DataCache is available; otherwise the notify goes
            // to UpdateSectStatusRewardRefreshNotify.
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateSectStatusRewardRefreshNotify(result);
        }
    }
}
