/*
 * Connects the mail feature to the network in both directions. MailModelSender sends five mail
 * requests and returns a typed future for each reply. It also turns every incoming mail message,
 * including HasNewMailNotify, into a typed C# event. The updaters are grouped in
 * MailModelUpdaterFamily, and only HasNewMailNotify is forwarded into the client's data cache; the
 * result updaters take no action. Two initializers register the sender and the updater family
 * under the same id string, and a static flag guards each so its registration runs at most once.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Share;
using Share.Networking;
using System;

namespace ZalreRen.Models.MailModel
{
	public class CheckHasNewMailResultUpdater : NetworkUpdater<CheckHasNewMailResult>
	{
		protected override string GetName()
		{
			return typeof(CheckHasNewMailResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, CheckHasNewMailResult result, INetworkInfo info)
		{
		}
	}

	public class DelMailResultUpdater : NetworkUpdater<DelMailResult>
	{
		protected override string GetName()
		{
			return typeof(DelMailResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, DelMailResult result, INetworkInfo info)
		{
		}
	}

	public class GetMailsResultUpdater : NetworkUpdater<GetMailsResult>
	{
		protected override string GetName()
		{
			return typeof(GetMailsResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, GetMailsResult result, INetworkInfo info)
		{
		}
	}

	public class GetMailsRewardResultUpdater : NetworkUpdater<GetMailsRewardResult>
	{
		protected override string GetName()
		{
			return typeof(GetMailsRewardResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, GetMailsRewardResult result, INetworkInfo info)
		{
		}
	}

	public class HasNewMailNotifyUpdater : NetworkUpdater<HasNewMailNotify>
	{
		protected override string GetName()
		{
			return typeof(HasNewMailNotify).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, HasNewMailNotify result, INetworkInfo info)
		{
			// New-mail notifies are the only mail message written to the data cache; a missing
			// client or cache drops it without error.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateHasNewMailNotify(result);
		}
	}

    /// <summary>
    /// Exposes one event per incoming mail message type, raised by the receivers registered in the
    /// constructor.
    /// </summary>
    public class MailModelSender : NetworkSender
    {
        /// <summary>
        /// HasNewMailNotify has an event and a receiver but no matching Send method in this class.
        /// </summary>
        public event Action<HasNewMailNotify> HasNewMailNotifyNotify;
        public event Action<GetMailsResult> GetMailsResultNotify;
        public event Action<GetMailsRewardResult> GetMailsRewardResultNotify;
        public event Action<DelMailResult> DelMailResultNotify;
        public event Action<SetMailsStateResult> SetMailsStateResultNotify;
        public event Action<CheckHasNewMailResult> CheckHasNewMailResultNotify;

        /// <summary>
        /// Each receiver is keyed by a message type and casts the incoming object back to that type
        /// before raising the event. The null check skips the call when nobody has subscribed,
        /// since invoking an empty event would throw NullReferenceException.
        /// </summary>
        public MailModelSender()
        {
            RegisterReceiver(typeof(HasNewMailNotify), o =>
            {
                if (HasNewMailNotifyNotify != null)
                {
                    HasNewMailNotifyNotify((HasNewMailNotify)o);
                }
            });
            RegisterReceiver(typeof(GetMailsResult), o =>
            {
                if (GetMailsResultNotify != null)
                {
                    GetMailsResultNotify((GetMailsResult)o);
                }
            });
            RegisterReceiver(typeof(GetMailsRewardResult), o =>
            {
                if (GetMailsRewardResultNotify != null)
                {
                    GetMailsRewardResultNotify((GetMailsRewardResult)o);
                }
            });
            RegisterReceiver(typeof(DelMailResult), o =>
            {
                if (DelMailResultNotify != null)
                {
                    DelMailResultNotify((DelMailResult)o);
                }
            });
            RegisterReceiver(typeof(SetMailsStateResult), o =>
            {
                if (SetMailsStateResultNotify != null)
                {
                    SetMailsStateResultNotify((SetMailsStateResult)o);
                }
            });
            RegisterReceiver(typeof(CheckHasNewMailResult), o =>
            {
                if (CheckHasNewMailResultNotify != null)
                {
                    CheckHasNewMailResultNotify((CheckHasNewMailResult)o);
                }
            });
        }

        /// <summary>
        /// The null check runs before Request.Send, so a null request throws ArgumentNullException
        /// and nothing is sent. With defaults the call goes out ReliableSequenced on the
        /// RequestResponse channel, and the returned future is typed to GetMailsResult.
        /// </summary>
        public IFuture<GetMailsResult> SendGetMails(GetMails request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<GetMails, GetMailsResult>(request, method, channel);
        }

        public IFuture<GetMailsRewardResult> SendGetMailsReward(GetMailsReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<GetMailsReward, GetMailsRewardResult>(request, method, channel);
        }

        /// <summary>
        /// The plural request type DelMails pairs with the singular reply type DelMailResult; both
        /// must match the generic pair given to Request.Send.
        /// </summary>
        public IFuture<DelMailResult> SendDelMails(DelMails request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<DelMails, DelMailResult>(request, method, channel);
        }

        public IFuture<SetMailsStateResult> SendSetMailsState(SetMailsState request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<SetMailsState, SetMailsStateResult>(request, method, channel);
        }

        public IFuture<CheckHasNewMailResult> SendCheckHasNewMail(CheckHasNewMail request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<CheckHasNewMail, CheckHasNewMailResult>(request, method, channel);
        }
    }

    /// <summary>
    /// Runs Initialize from its constructor, so creating an instance is enough to register the
    /// sender.
    /// </summary>
    public class MailModelSenderInitializer : IInitialize
    {
        public MailModelSenderInitializer()
        {
            Initialize();
        }

        /// <summary>
        /// Static and shared by all instances: after the first Initialize, later calls and
        /// constructions return at once.
        /// </summary>
        private static bool _init = false;
        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            // Registers MailModelSender under the mail id string; MailModelUpdaterInitializer
            // registers the updater family with the same string.
            ObjectType.RegisterAssetImplement("960d928f-8067-4cbd-8d90-94f81733bb12", typeof(MailModelSender), null);
        }
    }

	/// <summary>
	/// Builds the set of mail updaters. The first base argument is the id string used in both
	/// initializers, and the second is a model name.
	/// </summary>
	public class MailModelUpdaterFamily : NetworkUpdaterFamily
	{
		public MailModelUpdaterFamily() : base("960d928f-8067-4cbd-8d90-94f81733bb12", "ZalreRen.Models.MailModel.MailModel")
		{
			// One updater per message type the sender listens for, in the same order as its
			// receivers.
			RegisterUpdater(new HasNewMailNotifyUpdater());
			RegisterUpdater(new GetMailsResultUpdater());
			RegisterUpdater(new GetMailsRewardResultUpdater());
			RegisterUpdater(new DelMailResultUpdater());
			RegisterUpdater(new SetMailsStateResultUpdater());
			RegisterUpdater(new CheckHasNewMailResultUpdater());
		}
	}

	public class MailModelUpdaterInitializer : IInitialize
	{
		public MailModelUpdaterInitializer()
		{
			Initialize();
		}

		private static bool _init = false;
		public static void Initialize()
		{
			if (_init)
				return;
			_init = true;

			// Registers the updater family, not the sender, under the same id, guarded by its own
			// once-only flag.
			ObjectType.RegisterAssetImplement("960d928f-8067-4cbd-8d90-94f81733bb12", typeof(MailModelUpdaterFamily), null);
		}
	}


	/// <summary>
	/// Handles SetMailsStateResult replies; Execute takes no action for them.
	/// </summary>
	public class SetMailsStateResultUpdater : NetworkUpdater<SetMailsStateResult>
	{
		protected override string GetName()
		{
			return typeof(SetMailsStateResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, SetMailsStateResult result, INetworkInfo info)
		{
		}
	}

}
