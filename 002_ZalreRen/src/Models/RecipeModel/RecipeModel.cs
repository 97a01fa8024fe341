/*
 * Client-side plumbing for recipe and refining messages. RecipeModelSender sends requests,
 * returning an IFuture typed to each reply, and its constructor maps every incoming message type
 * to a typed C# event that other code can subscribe to. RecipeModelUpdaterFamily groups one
 * updater per message type under a key string and a model name. The two initializers register the
 * sender and the family under that same key through ObjectType.RegisterAssetImplement, each at
 * most once. The updaters for unlock-loop, unlock-recipe and refine-reward notices forward the
 * message into the client's DataCache.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using System;


namespace ZalreRen.Models.RecipeModel
{
    /// <summary>
    /// The class has fourteen events but ten Send methods. UnlockMaterialLoopNotify,
    /// DiscoverRecipeNotify, UpdateRefineRewardNotify and UnlockNotifyRecipe can arrive and raise
    /// events, but no request for them is sent from here.
    /// </summary>
    public class RecipeModelSender : NetworkSender
    {
        public event Action<EnterRecipeResult> EnterRecipeResultNotify;
        public event Action<PutMaterialResult> PutMaterialResultNotify;
        public event Action<FetchMaterialResult> FetchMaterialResultNotify;
        public event Action<CheckRefineItemResult> CheckRefineItemResultNotify;
        public event Action<CancelRefineItemResult> CancelRefineItemResultNotify;
        public event Action<CancelRefineRecipeResult> CancelRefineRecipeResultNotify;
        /// <summary>
        /// Event names are the message type name plus Notify, which gives doubled suffixes such as
        /// UnlockMaterialLoopNotifyNotify; subscribers must use these exact names.
        /// </summary>
        public event Action<UnlockMaterialLoopNotify> UnlockMaterialLoopNotifyNotify;
        public event Action<DiscoverRecipeNotify> DiscoverRecipeNotifyNotify;
        public event Action<UpdateRefineRewardNotify> UpdateRefineRewardNotifyNotify;
        public event Action<RecipesCollectResult> RecipesCollectResultNotify;
        public event Action<GetRefineItemResult> GetRefineItemResultNotify;
        public event Action<RefineRecipeResult> RefineRecipeResultNotify;
        public event Action<UnlockNotifyRecipe> UnlockNotifyRecipeNotify;
        public event Action<UnlockRecipeResult> UnlockRecipeResultNotify;

        /// <summary>
        /// Each receiver is keyed by a message Type and casts the boxed object back to that class.
        /// The Type passed and the cast must name the same class, or the cast throws
        /// InvalidCastException when the message arrives.
        /// </summary>
        public RecipeModelSender() 
        {
            // ?.Invoke reads the delegate once, so a message with no subscribers is dropped
            // without error. An unsubscribe on another thread between the check and the call
            // cannot cause a NullReferenceException.
            RegisterReceiver(typeof(EnterRecipeResult), (o) =>
            {
                EnterRecipeResultNotify?.Invoke((EnterRecipeResult)o);
            });
            RegisterReceiver(typeof(PutMaterialResult), (o) =>
            {
                PutMaterialResultNotify?.Invoke((PutMaterialResult)o);
            });
            RegisterReceiver(typeof(FetchMaterialResult), (o) =>
            {
                FetchMaterialResultNotify?.Invoke((FetchMaterialResult)o);
            });
            RegisterReceiver(typeof(CheckRefineItemResult), (o) =>
            {
                CheckRefineItemResultNotify?.Invoke((CheckRefineItemResult)o);
            });
            RegisterReceiver(typeof(CancelRefineItemResult), (o) =>
            {
                CancelRefineItemResultNotify?.Invoke((CancelRefineItemResult)o);
            });
            RegisterReceiver(typeof(CancelRefineRecipeResult), (o) =>
            {
                CancelRefineRecipeResultNotify?.Invoke((CancelRefineRecipeResult)o);
            });
            RegisterReceiver(typeof(UnlockMaterialLoopNotify), (o) =>
            {
                UnlockMaterialLoopNotifyNotify?.Invoke((UnlockMaterialLoopNotify)o);
            });
            RegisterReceiver(typeof(DiscoverRecipeNotify), (o) =>
            {
                DiscoverRecipeNotifyNotify?.Invoke((DiscoverRecipeNotify)o);
            });
            RegisterReceiver(typeof(UpdateRefineRewardNotify), (o) =>
            {
                UpdateRefineRewardNotifyNotify?.Invoke((UpdateRefineRewardNotify)o);
            });
            RegisterReceiver(typeof(RecipesCollectResult), (o) =>
            {
                RecipesCollectResultNotify?.Invoke((RecipesCollectResult)o);
            });
            RegisterReceiver(typeof(GetRefineItemResult), (o) =>
            {
                GetRefineItemResultNotify?.Invoke((GetRefineItemResult)o);
            });
            RegisterReceiver(typeof(RefineRecipeResult), (o) =>
            {
                RefineRecipeResultNotify?.Invoke((RefineRecipeResult)o);
            });
            RegisterReceiver(typeof(UnlockNotifyRecipe), (o) =>
            {
                UnlockNotifyRecipeNotify?.Invoke((UnlockNotifyRecipe)o);
            });
            RegisterReceiver(typeof(UnlockRecipeResult), (o) =>
            {
                UnlockRecipeResultNotify?.Invoke((UnlockRecipeResult)o);
            });
        }

        /// <summary>
        /// Throws ArgumentNullException, with no parameter name, before anything is handed to
        /// Request. method defaults to the zero value of NetworkDeliveryMethods and channel
        /// defaults to 1. The future is typed to EnterRecipeResult, the reply type paired with this
        /// request in Request.Send.
        /// </summary>
        public IFuture<EnterRecipeResult> SendEnterRecipe(EnterRecipe request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<EnterRecipe, EnterRecipeResult>(request, method, channel);
        }

        /// <summary>
        /// Same null guard and defaults as SendEnterRecipe; only the request and reply types
        /// differ, and this holds for every Send method below.
        /// </summary>
        public IFuture<PutMaterialResult> SendPutMaterial(PutMaterial request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<PutMaterial, PutMaterialResult>(request, method, channel);
        }

        public IFuture<FetchMaterialResult> SendFetchMaterial(FetchMaterial request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<FetchMaterial, FetchMaterialResult>(request, method, channel);
        }

        public IFuture<CheckRefineItemResult> SendCheckRefineItem(CheckRefineItem request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<CheckRefineItem, CheckRefineItemResult>(request, method, channel);
        }

        public IFuture<CancelRefineItemResult> SendCancelRefineItem(CancelRefineItem request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<CancelRefineItem, CancelRefineItemResult>(request, method, channel);
        }

        public IFuture<CancelRefineRecipeResult> SendCancelRefineRecipe(CancelRefineRecipe request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<CancelRefineRecipe, CancelRefineRecipeResult>(request, method, channel);
        }

        public IFuture<RecipesCollectResult> SendRecipesCollect(RecipesCollect request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<RecipesCollect, RecipesCollectResult>(request, method, channel);
        }

        public IFuture<GetRefineItemResult> SendGetRefineItem(GetRefineItem request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<GetRefineItem, GetRefineItemResult>(request, method, channel);
        }

        public IFuture<RefineRecipeResult> SendRefineRecipe(RefineRecipe request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<RefineRecipe, RefineRecipeResult>(request, method, channel);
        }

        public IFuture<UnlockRecipeResult> SendUnlockRecipe(UnlockRecipe request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<UnlockRecipe, UnlockRecipeResult>(request, method, channel);
        }
    }

    /// <summary>
    /// The static _init flag means registration happens at most once, however many instances are
    /// created or however often Initialize is called. The constructor only delegates to it.
    /// </summary>
    public class RecipeModelSenderInitializer : IInitialize
    {
        static bool _init;
        public RecipeModelSenderInitializer()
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
            // This key string is the same one used by RecipeModelUpdaterInitializer and passed to
            // RecipeModelUpdaterFamily's base constructor; the sender and the updater family are
            // tied to one another through it.
            ObjectType.RegisterAssetImplement("a4e06401-c88b-4300-97a4-27925814f2ce", typeof(RecipeModelSender), null);
        }
    }

    public class RecipeModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// The second argument is the model's full name, the namespace plus RecipeModel, not the
        /// family's own type name.
        /// </summary>
        public RecipeModelUpdaterFamily():base("a4e06401-c88b-4300-97a4-27925814f2ce", "ZalreRen.Models.RecipeModel.RecipeModel")
        {
            // Registers one updater per message type the sender has an event for, in the same
            // order as the events. When a message type is added to the sender, keep this list in
            // step.
            RegisterUpdater(new EnterRecipeResultUpdater());
            RegisterUpdater(new PutMaterialResultUpdater());
            RegisterUpdater(new FetchMaterialResultUpdater());
            RegisterUpdater(new CheckRefineItemResultUpdater());
            RegisterUpdater(new CancelRefineItemResultUpdater());
            RegisterUpdater(new CancelRefineRecipeResultUpdater());
            RegisterUpdater(new UnlockMaterialLoopNotifyUpdater());
            RegisterUpdater(new DiscoverRecipeNotifyUpdater());
            RegisterUpdater(new UpdateRefineRewardNotifyUpdater());
            RegisterUpdater(new RecipesCollectResultUpdater());
            RegisterUpdater(new GetRefineItemResultUpdater());
            RegisterUpdater(new RefineRecipeResultUpdater());
            RegisterUpdater(new UnlockNotifyRecipeUpdater());
            RegisterUpdater(new UnlockRecipeResultUpdater());
        }
    }

    public class RecipeModelUpdaterInitializer : IInitialize
    {
        /// <summary>
        /// This flag is separate from RecipeModelSenderInitializer's, so registering the sender
        /// does not mark the updater family as registered, and the reverse holds too.
        /// </summary>
        static bool _init;
        public RecipeModelUpdaterInitializer()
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
            ObjectType.RegisterAssetImplement("a4e06401-c88b-4300-97a4-27925814f2ce", typeof(RecipeModelUpdaterFamily), null);
        }
    }

    public class RecipesCollectResultUpdater : NetworkUpdater<RecipesCollectResult>
    {
        protected override string GetName()
        {
            return typeof(RecipesCollectResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, RecipesCollectResult result, INetworkInfo info)
        {

        }
    }

    public class RefineRecipeResultUpdater : NetworkUpdater<RefineRecipeResult>
    {
        protected override string GetName()
        {
            return typeof(RefineRecipeResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, RefineRecipeResult result, INetworkInfo info)
        {

        }
    }

    public class UnlockMaterialLoopNotifyUpdater : NetworkUpdater<UnlockMaterialLoopNotify>
    {
        protected override string GetName()
        {
            return typeof(UnlockMaterialLoopNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UnlockMaterialLoopNotify result, INetworkInfo info)
        {
            // The client is resolved at call time; with no client or no DataCache, the unlock-loop
            // notice is skipped without an exception.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUnlockMaterialLoopNotify(result);
        }
    }

    public class UnlockNotifyRecipeUpdater : NetworkUpdater<UnlockNotifyRecipe>
    {
        protected override string GetName()
        {
            return typeof(UnlockNotifyRecipe).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UnlockNotifyRecipe result, INetworkInfo info)
        {
            // Passes the message to UpdateUnlockNotifyRecipe, a cache method named after the
            // message type, like every forwarding updater in this file.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUnlockNotifyRecipe(result);
        }
    }

    public class UnlockRecipeResultUpdater : NetworkUpdater<UnlockRecipeResult>
    {
        protected override string GetName()
        {
            return typeof(UnlockRecipeResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UnlockRecipeResult result, INetworkInfo info)
        {

        }
    }

    public class UpdateRefineRewardNotifyUpdater : NetworkUpdater<UpdateRefineRewardNotify>
    {
        protected override string GetName()
        {
            return typeof(UpdateRefineRewardNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UpdateRefineRewardNotify result, INetworkInfo info)
        {
            // The cache method name is Update plus the full message type name, so
            // UpdateRefineRewardNotify becomes UpdateUpdateRefineRewardNotify.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUpdateRefineRewardNotify(result);
        }
    }

}
