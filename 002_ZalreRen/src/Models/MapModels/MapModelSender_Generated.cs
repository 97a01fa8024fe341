/*
 * Connects the map feature to the network. MapModelSender sends six map requests, each returning a
 * typed future for its reply. It raises a typed event for each of eleven incoming message types:
 * the six replies plus five block and MapDemNotify notifies that have no request method here.
 * MapModelUpdaterFamily groups one updater per incoming type. The two initializers register the
 * sender and the family under one shared id string, each at most once per process through a static
 * flag. The two updaters declared here take no action on their results.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Share;
using Share.Networking;
using System;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// Events are raised only by the receivers set up in the constructor, so a handler added after
	/// a message arrived does not see that message.
	/// </summary>
	public class MapModelSender : NetworkSender
    {
        public event Action<UpdateMapPositionResult> UpdateMapPositionResultNotify;
        public event Action<GenMapResult> GenMapResultNotify;
        public event Action<EnterPoisonCloudResult> EnterPoisonCloudResultNotify;
        public event Action<PickMapRewardResult> PickMapRewardResultNotify;
        public event Action<MakeMapRewardBlocksResult> MakeMapRewardBlocksResultNotify;
        public event Action<CollectMapMaterialResult> CollectMapMaterialResultNotify;
        /// <summary>
        /// This and the four events after it have no Send method in this class; as field-like
        /// events they can be raised only from the receivers below.
        /// </summary>
        public event Action<MapBlockNotify> MapBlockNotifyNotify;
        public event Action<MapDemNotify> MapDemNotifyNotify;
        public event Action<MapBlocksNotify> MapBlocksNotifyNotify;
        public event Action<MapBlocksUpsertNotify> MapBlocksUpsertNotifyNotify;
        public event Action<MapBlocksRemoveNotify> MapBlocksRemoveNotifyNotify;

        /// <summary>
        /// Each receiver casts the incoming object to the type it was registered with and raises
        /// the matching event. The null check avoids invoking an event that has no subscribers.
        /// </summary>
        public MapModelSender()
        {
            RegisterReceiver(typeof(UpdateMapPositionResult), o =>
            {
                if (UpdateMapPositionResultNotify != null)
                {
                    UpdateMapPositionResultNotify((UpdateMapPositionResult)o);
                }
            });
            RegisterReceiver(typeof(GenMapResult), o =>
            {
                if (GenMapResultNotify != null)
                {
                    GenMapResultNotify((GenMapResult)o);
                }
            });
            RegisterReceiver(typeof(EnterPoisonCloudResult), o =>
            {
                if (EnterPoisonCloudResultNotify != null)
                {
                    EnterPoisonCloudResultNotify((EnterPoisonCloudResult)o);
                }
            });
            RegisterReceiver(typeof(PickMapRewardResult), o =>
            {
                if (PickMapRewardResultNotify != null)
                {
                    PickMapRewardResultNotify((PickMapRewardResult)o);
                }
            });
            RegisterReceiver(typeof(MakeMapRewardBlocksResult), o =>
            {
                if (MakeMapRewardBlocksResultNotify != null)
                {
                    MakeMapRewardBlocksResultNotify((MakeMapRewardBlocksResult)o);
                }
            });
            RegisterReceiver(typeof(CollectMapMaterialResult), o =>
            {
                if (CollectMapMaterialResultNotify != null)
                {
                    CollectMapMaterialResultNotify((CollectMapMaterialResult)o);
                }
            });
            // The event name is the message name with Notify appended. MapBlockNotify (singular)
            // and MapBlocksNotify (plural) are different message types with different events.
            RegisterReceiver(typeof(MapBlockNotify), o =>
            {
                if (MapBlockNotifyNotify != null)
                {
                    MapBlockNotifyNotify((MapBlockNotify)o);
                }
            });
            RegisterReceiver(typeof(MapDemNotify), o =>
            {
                if (MapDemNotifyNotify != null)
                {
                    MapDemNotifyNotify((MapDemNotify)o);
                }
            });
            RegisterReceiver(typeof(MapBlocksNotify), o =>
            {
                if (MapBlocksNotifyNotify != null)
                {
                    MapBlocksNotifyNotify((MapBlocksNotify)o);
                }
            });
            RegisterReceiver(typeof(MapBlocksUpsertNotify), o =>
            {
                if (MapBlocksUpsertNotifyNotify != null)
                {
                    MapBlocksUpsertNotifyNotify((MapBlocksUpsertNotify)o);
                }
            });
            RegisterReceiver(typeof(MapBlocksRemoveNotify), o =>
            {
                if (MapBlocksRemoveNotifyNotify != null)
                {
                    MapBlocksRemoveNotifyNotify((MapBlocksRemoveNotify)o);
                }
            });
        }

        /// <summary>
        /// Example: SendUpdateMapPosition(pos) with no other arguments uses ReliableSequenced on
        /// channel (int)NetworkChannels.RequestResponse and returns
        /// IFuture&lt;UpdateMapPositionResult&gt;. SendUpdateMapPosition(null) throws
        /// ArgumentNullException before anything is sent.
        /// </summary>
        public IFuture<UpdateMapPositionResult> SendUpdateMapPosition(UpdateMapPosition request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<UpdateMapPosition, UpdateMapPositionResult>(request, method, channel);
        }

        /// <summary>
        /// Callers may override the delivery method and channel. The channel is an int, so an enum
        /// value must be cast, as in the default.
        /// </summary>
        public IFuture<GenMapResult> SendGenMap(GenMap request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<GenMap, GenMapResult>(request, method, channel);
        }

        public IFuture<EnterPoisonCloudResult> SendEnterPoisonCloud(EnterPoisonCloud request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<EnterPoisonCloud, EnterPoisonCloudResult>(request, method, channel);
        }

        /// <summary>
        /// Uses the same guard-then-send pattern as the methods above; only the request and result
        /// types differ.
        /// </summary>
        public IFuture<PickMapRewardResult> SendPickMapReward(PickMapReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<PickMapReward, PickMapRewardResult>(request, method, channel);
        }

        public IFuture<MakeMapRewardBlocksResult> SendMakeMapRewardBlocks(MakeMapRewardBlocks request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<MakeMapRewardBlocks, MakeMapRewardBlocksResult>(request, method, channel);
        }

        public IFuture<CollectMapMaterialResult> SendCollectMapMaterial(CollectMapMaterial request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableSequenced, int channel = (int)NetworkChannels.RequestResponse)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<CollectMapMaterial, CollectMapMaterialResult>(request, method, channel);
        }
    }

    /// <summary>
    /// Creating an instance registers MapModelSender through Initialize.
    /// </summary>
    public class MapModelSenderInitializer : IInitialize
    {
        public MapModelSenderInitializer()
        {
            Initialize();
        }

        /// <summary>
        /// Once set, this private static flag makes every later Initialize a no-op for the life of
        /// the process; no code here resets it.
        /// </summary>
        private static bool _init = false;
        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            // Registers MapModelSender under the map id string; MapModelUpdaterInitializer uses
            // the same string for the updater family.
            ObjectType.RegisterAssetImplement("9b315ee6-f7b4-4fa6-86b3-3746220f711a", typeof(MapModelSender), null);
        }
    }

	/// <summary>
	/// Lists the eleven map updaters under the shared map id. The second base argument names the
	/// model MapModels.MapModel, singular, while the namespace segment is plural.
	/// </summary>
	public class MapModelUpdaterFamily : NetworkUpdaterFamily
	{
		public MapModelUpdaterFamily() : base("9b315ee6-f7b4-4fa6-86b3-3746220f711a", "ZalreRen.Models.MapModels.MapModel")
		{
			// The order follows the sender's events: six reply updaters, then the five notify
			// updaters.
			RegisterUpdater(new UpdateMapPositionResultUpdater());
			RegisterUpdater(new GenMapResultUpdater());
			RegisterUpdater(new EnterPoisonCloudResultUpdater());
			RegisterUpdater(new PickMapRewardResultUpdater());
			RegisterUpdater(new MakeMapRewardBlocksResultUpdater());
			RegisterUpdater(new CollectMapMaterialResultUpdater());
			RegisterUpdater(new MapBlockNotifyUpdater());
			RegisterUpdater(new MapDemNotifyUpdater());
			RegisterUpdater(new MapBlocksNotifyUpdater());
			RegisterUpdater(new MapBlocksUpsertNotifyUpdater());
			RegisterUpdater(new MapBlocksRemoveNotifyUpdater());
		}
	}

	public class MapModelUpdaterInitializer : IInitialize
	{
		public MapModelUpdaterInitializer()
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
			ObjectType.RegisterAssetImplement("9b315ee6-f7b4-4fa6-86b3-3746220f711a", typeof(MapModelUpdaterFamily), null);
		}
	}


	/// <summary>
	/// PickMapRewardResult is accepted here, but Execute takes no action on it.
	/// </summary>
	public class PickMapRewardResultUpdater : NetworkUpdater<PickMapRewardResult>
	{
		protected override string GetName()
		{
			return typeof(PickMapRewardResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, PickMapRewardResult result, INetworkInfo info)
		{
		}
	}

	/// <summary>
	/// UpdateMapPositionResult is accepted here, but Execute takes no action on it.
	/// </summary>
	public class UpdateMapPositionResultUpdater : NetworkUpdater<UpdateMapPositionResult>
	{
		protected override string GetName()
		{
			return typeof(UpdateMapPositionResult).FullName;
		}

        protected override void Execute(NetworkClient client, Object request, UpdateMapPositionResult result, INetworkInfo info)
		{
		}
	}

}
