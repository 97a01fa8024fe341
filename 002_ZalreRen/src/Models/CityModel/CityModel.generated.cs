/*
 * Wires the city messages into the networking layer in two halves that share one asset key string.
 * CityModelSender checks and sends eight request types, each returning a future typed to its
 * paired result. It also turns ten incoming message types into typed events.
 * CityModelUpdaterFamily registers one updater per incoming type under the same key. Only the two
 * city upsert updaters write into the client data cache; the other eight ignore their payload. Two
 * initializers register the sender type and the family type against the key, each at most once,
 * guarded by its own static flag.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using Melvitor.NodeQuery;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System.IO.Compression;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models;
using ZalreRen;
using Share;

#pragma warning disable IDE0060, IDE0090, CS8618, CS8625, CS8600, CS8602, CS8600, CS0219, CS0168

namespace ZalreRen.Models.CityModel
{
    public class BuyCityShopItemResultUpdater : NetworkUpdater<BuyCityShopItemResult>
    {
        protected override string GetName()
        {
            // The returned name includes the ZalreRen.Models.CityModel namespace, so moving the
            // type changes the name this updater reports.
            return typeof(BuyCityShopItemResult).FullName;
        }
        /// <summary>
        /// The body is empty, so a BuyCityShopItemResult changes no cached state when this updater
        /// runs.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, BuyCityShopItemResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class BuyOutCityShopItemResultUpdater : NetworkUpdater<BuyOutCityShopItemResult>
    {
        protected override string GetName()
        {
            return typeof(BuyOutCityShopItemResult).FullName;
        }
        /// <summary>
        /// The body is empty, like every other result updater in this file; only the two upsert
        /// notify updaters do work.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, BuyOutCityShopItemResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class ChallengeResultUpdater : NetworkUpdater<ChallengeResult>
    {
        protected override string GetName()
        {
            return typeof(ChallengeResult).FullName;
        }
        /// <summary>
        /// The body is empty; ChallengeResult is the reply type for SendChallengeChallenges, not
        /// for a request named Challenge.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, ChallengeResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CityDonateResultUpdater : NetworkUpdater<CityDonateResult>
    {
        protected override string GetName()
        {
            return typeof(CityDonateResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, CityDonateResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CityModelSender : NetworkSender
    {
        public CityModelSender()
        {
			// Each lambda casts the delivered object to the type it was registered with, then
			// raises the matching event. If no handler is subscribed, the ?. skips the invoke
			// without error. The ten registrations match, type for type and in the same order, the
			// updaters added by CityModelUpdaterFamily.
			RegisterReceiver(typeof(CityUpsertNotify), (o) => { CityUpsertNotifyNotify?.Invoke((CityUpsertNotify)o); });
			RegisterReceiver(typeof(CitysUpsertNotify), (o) => { CitysUpsertNotifyNotify?.Invoke((CitysUpsertNotify)o); });
			RegisterReceiver(typeof(CityDonateResult), (o) => { CityDonateResultNotify?.Invoke((CityDonateResult)o); });
			RegisterReceiver(typeof(ChallengeResult), (o) => { ChallengeResultNotify?.Invoke((ChallengeResult)o); });
			RegisterReceiver(typeof(BuyCityShopItemResult), (o) => { BuyCityShopItemResultNotify?.Invoke((BuyCityShopItemResult)o); });
			RegisterReceiver(typeof(MapTransferResult), (o) => { MapTransferResultNotify?.Invoke((MapTransferResult)o); });
			RegisterReceiver(typeof(BuyOutCityShopItemResult), (o) => { BuyOutCityShopItemResultNotify?.Invoke((BuyOutCityShopItemResult)o); });
			RegisterReceiver(typeof(StartCanwuResult), (o) => { StartCanwuResultNotify?.Invoke((StartCanwuResult)o); });
			RegisterReceiver(typeof(GetCanwuRewardResult), (o) => { GetCanwuRewardResultNotify?.Invoke((GetCanwuRewardResult)o); });
			RegisterReceiver(typeof(GetTimberPileCountResult), (o) => { GetTimberPileCountResultNotify?.Invoke((GetTimberPileCountResult)o); });
        }

        /// <summary>
        /// Each event is raised only from its receiver lambda in the constructor. The two upsert
        /// events have no Send method in this class, while each of the other eight pairs with
        /// exactly one Send method.
        /// </summary>
        public event Action<CityUpsertNotify> CityUpsertNotifyNotify;
        public event Action<CitysUpsertNotify> CitysUpsertNotifyNotify;
        public event Action<CityDonateResult> CityDonateResultNotify;
        public event Action<ChallengeResult> ChallengeResultNotify;
        public event Action<BuyCityShopItemResult> BuyCityShopItemResultNotify;
        public event Action<MapTransferResult> MapTransferResultNotify;
        public event Action<BuyOutCityShopItemResult> BuyOutCityShopItemResultNotify;
        public event Action<StartCanwuResult> StartCanwuResultNotify;
        public event Action<GetCanwuRewardResult> GetCanwuRewardResultNotify;
        public event Action<GetTimberPileCountResult> GetTimberPileCountResultNotify;

		/// <summary>
		/// A null request throws ArgumentNullException before Request.Send is reached, so nothing
		/// is sent. If omitted, method takes the enum's zero value and channel is 1. Callers read
		/// the reply through the returned future.
		/// </summary>
		public IFuture<CityDonateResult> SendCityDonate(CityDonate request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<CityDonate, CityDonateResult>(request, method, channel);
		}
		/// <summary>
		/// This follows the same pattern, but the names do not pair as Xxx/XxxResult: the request
		/// type ChallengeChallenges yields a ChallengeResult future.
		/// </summary>
		public IFuture<ChallengeResult> SendChallengeChallenges(ChallengeChallenges request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<ChallengeChallenges, ChallengeResult>(request, method, channel);
		}
		public IFuture<BuyCityShopItemResult> SendBuyCityShopItem(BuyCityShopItem request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<BuyCityShopItem, BuyCityShopItemResult>(request, method, channel);
		}
		/// <summary>
		/// The null check runs first, so a null MapTransfer never reaches Request.Send. A
		/// MapTransferResult also raises MapTransferResultNotify through the receiver registered in
		/// the constructor.
		/// </summary>
		public IFuture<MapTransferResult> SendMapTransfer(MapTransfer request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<MapTransfer, MapTransferResult>(request, method, channel);
		}
		public IFuture<BuyOutCityShopItemResult> SendBuyOutCityShopItem(BuyOutCityShopItem request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<BuyOutCityShopItem, BuyOutCityShopItemResult>(request, method, channel);
		}
		public IFuture<StartCanwuResult> SendStartCanwu(StartCanwu request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<StartCanwu, StartCanwuResult>(request, method, channel);
		}
		public IFuture<GetCanwuRewardResult> SendGetCanwuReward(GetCanwuReward request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<GetCanwuReward, GetCanwuRewardResult>(request, method, channel);
		}
		/// <summary>
		/// Like the other seven Send methods, the defaults apply only when the caller omits the
		/// delivery method or channel; any channel value is passed through unchecked.
		/// </summary>
		public IFuture<GetTimberPileCountResult> SendGetTimberPileCount(GetTimberPileCount request, NetworkDeliveryMethods method = default, int channel = 1)
		{
			if (request == null)
			{
				throw new ArgumentNullException();
			}
            return Request.Send<GetTimberPileCount, GetTimberPileCountResult>(request, method, channel);
		}

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CityModelSenderInitializer : IInitialize
    {
        /// <summary>
        /// The flag is static, so every instance shares it. Whichever runs first, the constructor
        /// or a direct Initialize call, sets the flag, and later calls return at once.
        /// </summary>
        static bool _init = false;
        public CityModelSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            _init = true;

            // This registers the sender type under the key string that CityModelUpdaterFamily and
            // CityModelUpdaterInitializer also use. Changing one copy alone would separate the
            // sender from the updater family's key.
            ObjectType.RegisterAssetImplement("9535eb35-b671-4257-a927-cf0dcb9e63b3", typeof(CityModelSender), null);
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CityModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// The base call receives the shared key plus a model name string. The constructor body
        /// then registers ten fresh updater instances, one for each incoming type the sender
        /// listens for.
        /// </summary>
        public CityModelUpdaterFamily() : base("9535eb35-b671-4257-a927-cf0dcb9e63b3", "ZalreRen.Models.CityModel.CityModel")
		{
			RegisterUpdater(new CityUpsertNotifyUpdater());
			RegisterUpdater(new CitysUpsertNotifyUpdater());
			RegisterUpdater(new CityDonateResultUpdater());
			RegisterUpdater(new ChallengeResultUpdater());
			RegisterUpdater(new BuyCityShopItemResultUpdater());
			RegisterUpdater(new MapTransferResultUpdater());
			RegisterUpdater(new BuyOutCityShopItemResultUpdater());
			RegisterUpdater(new StartCanwuResultUpdater());
			RegisterUpdater(new GetCanwuRewardResultUpdater());
			RegisterUpdater(new GetTimberPileCountResultUpdater());
		}
	}
}

namespace ZalreRen.Models.CityModel
{
    public class CityModelUpdaterInitializer : IInitialize
    {
        /// <summary>
        /// This flag is separate from CityModelSenderInitializer's flag, so the two registrations
        /// each run at most once, independently of each other.
        /// </summary>
        static bool _init = false;
        public CityModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            _init = true;

            // This registers the family type, not an instance, under the same key as
            // CityModelSender.
            ObjectType.RegisterAssetImplement("9535eb35-b671-4257-a927-cf0dcb9e63b3", typeof(CityModelUpdaterFamily), null);
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CityUpsertNotifyUpdater : NetworkUpdater<CityUpsertNotify>
    {
        protected override string GetName()
        {
            return typeof(CityUpsertNotify).FullName;
        }
        protected override void Execute(NetworkClient client, object request, CityUpsertNotify result, INetworkInfo info)
        {
			// Passes the whole upsert to the data cache. If RexMapper.Global has no
			// IZalreRenClient, or its DataCache is null, the ?. chain skips the update silently
			// instead of throwing.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCityUpsertNotify(result);
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class CitysUpsertNotifyUpdater : NetworkUpdater<CitysUpsertNotify>
    {
        protected override string GetName()
        {
            return typeof(CitysUpsertNotify).FullName;
        }
        protected override void Execute(NetworkClient client, object request, CitysUpsertNotify result, INetworkInfo info)
        {
			// This is the same null-tolerant path as the single-city updater, but for the plural
			// CitysUpsertNotify, which goes to UpdateCitysUpsertNotify.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCitysUpsertNotify(result);
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class GetCanwuRewardResultUpdater : NetworkUpdater<GetCanwuRewardResult>
    {
        protected override string GetName()
        {
            return typeof(GetCanwuRewardResult).FullName;
        }
        /// <summary>
        /// The body is empty, so a Canwu reward result is seen only through the sender's event or
        /// the caller's future.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, GetCanwuRewardResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class GetTimberPileCountResultUpdater : NetworkUpdater<GetTimberPileCountResult>
    {
        protected override string GetName()
        {
            return typeof(GetTimberPileCountResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, GetTimberPileCountResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class MapTransferResultUpdater : NetworkUpdater<MapTransferResult>
    {
        protected override string GetName()
        {
            return typeof(MapTransferResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, MapTransferResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CityModel
{
    public class StartCanwuResultUpdater : NetworkUpdater<StartCanwuResult>
    {
        protected override string GetName()
        {
            return typeof(StartCanwuResult).FullName;
        }
        /// <summary>
        /// The body is empty; StartCanwuResult, like every other result type in this file, does not
        /// touch the data cache.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, StartCanwuResult result, INetworkInfo info)
        {
        }

    }
}
