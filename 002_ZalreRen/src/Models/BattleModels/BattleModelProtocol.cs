/*
 * Connects the battle, attribute and anima-wine message types to the network layer. The battle and
 * anima-wine senders turn incoming message objects into typed events through handlers registered
 * in their constructors. Their Send methods reject a null request, then pass it to Request.Send
 * with a paired reply type. Each initializer registers a sender or updater-family type under a key
 * string once per process, guarded by a static flag, and the sender and updater family of one
 * model use the same key. The updaters shown name themselves by their message type's full name,
 * and the six notify updaters push each message into the DataCache of the client found through
 * RexMapper.Global.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex.Mapping;
using Melvitor.Networking;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.InventoryModels;
#pragma warning disable CS0169, CS0414, CS1591
namespace ZalreRen.Models.BattleModels
{
    //-------------------------------------------------
    // Sender
    public class BattleModelSender : NetworkSender
    {
        /// <summary>
        /// Each line pairs a message type with a handler that casts the object back to that type
        /// and raises the matching event. The ?. before Invoke drops a message that arrives while
        /// the event has no subscribers. The typeof and the cast on a line must name the same type,
        /// or the handler throws InvalidCastException when that message arrives.
        /// </summary>
        public BattleModelSender()
        {
            // The four notify types registered first have no Send method in this class, so these
            // events are their only outlet here. The result types after them are also the reply
            // types of the Send methods below.
            RegisterReceiver(typeof(UnlockSkillNotify), o => UnlockSkillNotifyNotify?.Invoke((UnlockSkillNotify)o));
            RegisterReceiver(typeof(UpdateSkillRoutineNotify), o => UpdateSkillRoutineNotifyNotify?.Invoke((UpdateSkillRoutineNotify)o));
            RegisterReceiver(typeof(onChallengeNotify), o => onChallengeNotifyNotify?.Invoke((onChallengeNotify)o));
            RegisterReceiver(typeof(OnChallengeResultNotify), o => OnChallengeResultNotifyNotify?.Invoke((OnChallengeResultNotify)o));
            RegisterReceiver(typeof(OnChallengeResult), o => OnChallengeResultNotify?.Invoke((OnChallengeResult)o));
            RegisterReceiver(typeof(OnGetChallengeRewardResult), o => OnGetChallengeRewardResultNotify?.Invoke((OnGetChallengeRewardResult)o));
            RegisterReceiver(typeof(WearSkillEquipResult), o => WearSkillEquipResultNotify?.Invoke((WearSkillEquipResult)o));
            RegisterReceiver(typeof(WearRoutineSkillResult), o => WearRoutineSkillResultNotify?.Invoke((WearRoutineSkillResult)o));
            RegisterReceiver(typeof(UnwieldRoutineSkillResult), o => UnwieldRoutineSkillResultNotify?.Invoke((UnwieldRoutineSkillResult)o));
            RegisterReceiver(typeof(LvUpSkillEquipResult), o => LvUpSkillEquipResultNotify?.Invoke((LvUpSkillEquipResult)o));
            RegisterReceiver(typeof(LvUpXinFaEquipResult), o => LvUpXinFaEquipResultNotify?.Invoke((LvUpXinFaEquipResult)o));
            RegisterReceiver(typeof(ShowedSkillEquipLvUpResult), o => ShowedSkillEquipLvUpResultNotify?.Invoke((ShowedSkillEquipLvUpResult)o));
            RegisterReceiver(typeof(ActiveSkillEquipResult), o => ActiveSkillEquipResultNotify?.Invoke((ActiveSkillEquipResult)o));
            RegisterReceiver(typeof(RemakeWordSkillResult), o => RemakeWordSkillResultNotify?.Invoke((RemakeWordSkillResult)o));
            RegisterReceiver(typeof(UseSkillCostItemResult), o => UseSkillCostItemResultNotify?.Invoke((UseSkillCostItemResult)o));
            RegisterReceiver(typeof(OnFightSettingResult), o => OnFightSettingResultNotify?.Invoke((OnFightSettingResult)o));
            RegisterReceiver(typeof(OnLoadSkillItemResult), o => OnLoadSkillItemResultNotify?.Invoke((OnLoadSkillItemResult)o));
        }

        //-------------------------------------------------
        // 接收方法

        public event Action<UnlockSkillNotify> UnlockSkillNotifyNotify;
        /// <summary>
        /// Subscribers run synchronously inside the registered handler, in subscription order. If
        /// one subscriber throws, later subscribers to the same event are not called and the
        /// exception leaves the handler.
        /// </summary>
        public event Action<UpdateSkillRoutineNotify> UpdateSkillRoutineNotifyNotify;
        public event Action<onChallengeNotify> onChallengeNotifyNotify;
        public event Action<OnChallengeResultNotify> OnChallengeResultNotifyNotify;
        /// <summary>
        /// This event carries OnChallengeResult. The OnChallengeResultNotify message type is raised
        /// through OnChallengeResultNotifyNotify on the line above.
        /// </summary>
        public event Action<OnChallengeResult> OnChallengeResultNotify;
        public event Action<OnGetChallengeRewardResult> OnGetChallengeRewardResultNotify;
        public event Action<WearSkillEquipResult> WearSkillEquipResultNotify;
        public event Action<WearRoutineSkillResult> WearRoutineSkillResultNotify;
        public event Action<UnwieldRoutineSkillResult> UnwieldRoutineSkillResultNotify;
        public event Action<LvUpSkillEquipResult> LvUpSkillEquipResultNotify;
        public event Action<LvUpXinFaEquipResult> LvUpXinFaEquipResultNotify;
        public event Action<ShowedSkillEquipLvUpResult> ShowedSkillEquipLvUpResultNotify;
        public event Action<ActiveSkillEquipResult> ActiveSkillEquipResultNotify;
        public event Action<RemakeWordSkillResult> RemakeWordSkillResultNotify;
        public event Action<UseSkillCostItemResult> UseSkillCostItemResultNotify;
        public event Action<OnFightSettingResult> OnFightSettingResultNotify;
        public event Action<OnLoadSkillItemResult> OnLoadSkillItemResultNotify;


        //-------------------------------------------------
        // 发送方法

        public IFuture<OnChallengeResult> SendOnChallenge(OnChallenge request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            // Because of this check, a null request fails at the call itself with
            // ArgumentNullException, and nothing is handed to Request.Send.
            if(request == null)
                throw new ArgumentNullException();

            // The type arguments fix the reply type that the returned future resolves to. The
            // method and channel arguments pass through unchanged; when omitted they default to
            // NetworkDeliveryMethods value 0 and channel 1. Every Send method below repeats this
            // check-then-send shape with its own request and reply pair.
            return Request.Send<OnChallenge, OnChallengeResult>(request, method, channel);
        }

        /// <summary>
        /// OnGetChallengeRewardResult, the reply type here, is also registered as a receiver in the
        /// constructor and has its own event.
        /// </summary>
        public IFuture<OnGetChallengeRewardResult> SendOnGetChallengeReward(OnGetChallengeReward request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<OnGetChallengeReward, OnGetChallengeRewardResult>(request, method, channel);
        }

        public IFuture<WearSkillEquipResult> SendWearSkillEquip(WearSkillEquip request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<WearSkillEquip, WearSkillEquipResult>(request, method, channel);
        }

        /// <summary>
        /// Each request type here pairs with a reply type of the same name plus Result. Those reply
        /// types also appear as receivers in the constructor and as updaters in
        /// BattleModelUpdaterFamily, so the three lists currently match.
        /// </summary>
        public IFuture<WearRoutineSkillResult> SendWearRoutineSkill(WearRoutineSkill request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<WearRoutineSkill, WearRoutineSkillResult>(request, method, channel);
        }

        public IFuture<UnwieldRoutineSkillResult> SendUnwieldRoutineSkill(UnwieldRoutineSkill request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<UnwieldRoutineSkill, UnwieldRoutineSkillResult>(request, method, channel);
        }

        public IFuture<LvUpSkillEquipResult> SendLvUpSkillEquip(LvUpSkillEquip request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<LvUpSkillEquip, LvUpSkillEquipResult>(request, method, channel);
        }

        /// <summary>
        /// This is kept apart from SendLvUpSkillEquip above: it has its own request and reply
        /// types, its own event and its own updater, and uses the same pass-through.
        /// </summary>
        public IFuture<LvUpXinFaEquipResult> SendLvUpXinFaEquip(LvUpXinFaEquip request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<LvUpXinFaEquip, LvUpXinFaEquipResult>(request, method, channel);
        }

        public IFuture<ShowedSkillEquipLvUpResult> SendShowedSkillEquipLvUp(ShowedSkillEquipLvUp request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<ShowedSkillEquipLvUp, ShowedSkillEquipLvUpResult>(request, method, channel);
        }

        public IFuture<ActiveSkillEquipResult> SendActiveSkillEquip(ActiveSkillEquip request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<ActiveSkillEquip, ActiveSkillEquipResult>(request, method, channel);
        }

        public IFuture<RemakeWordSkillResult> SendRemakeWordSkill(RemakeWordSkill request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<RemakeWordSkill, RemakeWordSkillResult>(request, method, channel);
        }

        public IFuture<UseSkillCostItemResult> SendUseSkillCostItem(UseSkillCostItem request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<UseSkillCostItem, UseSkillCostItemResult>(request, method, channel);
        }

        public IFuture<OnFightSettingResult> SendOnFightSetting(OnFightSetting request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<OnFightSetting, OnFightSettingResult>(request, method, channel);
        }

        /// <summary>
        /// This is the last of the thirteen Send methods in this class. Each one maps to exactly
        /// one reply type, and no two of them share a reply type.
        /// </summary>
        public IFuture<OnLoadSkillItemResult> SendOnLoadSkillItem(OnLoadSkillItem request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<OnLoadSkillItem, OnLoadSkillItemResult>(request, method, channel);
        }
    }

    /// <summary>
    /// Registers BattleModelSender as the implementation for this model's key string. Creating
    /// instances or calling Initialize directly performs the registration only on the first call in
    /// the process.
    /// </summary>
    public class BattleModelSenderInitializer : IInitialize
    {
        /// <summary>
        /// The flag is static, so one flag is shared by all instances of this class, while each
        /// initializer class keeps its own.
        /// </summary>
        private static bool _init = false;

        public BattleModelSenderInitializer()
        {
            // Construction alone triggers registration; the instance holds no state of its own.
            Initialize();
        }

        //-------------------------------------------------
        // 注册代码

        public static void Initialize()
        {
            // The flag is set before registering, so if RegisterAssetImplement throws, later calls
            // return early and the registration is not retried.
            if(_init) return;
            _init = true;

            // The same key string appears in BattleModelUpdaterFamily's base call and in
            // BattleModelUpdaterInitializer, so all three must change together to stay matched.
            ObjectType.RegisterAssetImplement("1adcd863-c946-474e-8de9-9261591f408a", typeof(BattleModelSender));
        }
    }

    //-------------------------------------------------
    // Updater

    public class BattleModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// Passes the model's key string and a type name to the base constructor. The updater
        /// classes below are named after the same seventeen message types, in the same order, as
        /// the receivers registered in BattleModelSender.
        /// </summary>
        public BattleModelUpdaterFamily()
            : base("1adcd863-c946-474e-8de9-9261591f408a", "ZalreRen.Models.BattleModels.BattleModel")
        {
            RegisterUpdater(new UnlockSkillNotifyUpdater());
            RegisterUpdater(new UpdateSkillRoutineNotifyUpdater());
            RegisterUpdater(new onChallengeNotifyUpdater());
            RegisterUpdater(new OnChallengeResultNotifyUpdater());
            RegisterUpdater(new OnChallengeResultUpdater());
            RegisterUpdater(new OnGetChallengeRewardResultUpdater());
            RegisterUpdater(new WearSkillEquipResultUpdater());
            RegisterUpdater(new WearRoutineSkillResultUpdater());
            RegisterUpdater(new UnwieldRoutineSkillResultUpdater());
            RegisterUpdater(new LvUpSkillEquipResultUpdater());
            RegisterUpdater(new LvUpXinFaEquipResultUpdater());
            RegisterUpdater(new ShowedSkillEquipLvUpResultUpdater());
            RegisterUpdater(new ActiveSkillEquipResultUpdater());
            RegisterUpdater(new RemakeWordSkillResultUpdater());
            RegisterUpdater(new UseSkillCostItemResultUpdater());
            RegisterUpdater(new OnFightSettingResultUpdater());
            RegisterUpdater(new OnLoadSkillItemResultUpdater());
        }
    }

    /// <summary>
    /// Works like BattleModelSenderInitializer, but registers the updater family under the shared
    /// key string. The key is therefore linked to a sender and to an updater family through two
    /// separate calls.
    /// </summary>
    public class BattleModelUpdaterInitializer : IInitialize
    {
        /// <summary>
        /// This flag is independent of the sender initializer's flag, so each registration can run
        /// without the other.
        /// </summary>
        private static bool _init = false;

        public BattleModelUpdaterInitializer()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize is public and static, so it can be called without constructing the
        /// initializer; the constructor just calls it.
        /// </summary>
        public static void Initialize()
        {
            if(_init) return;
            _init = true;

            ObjectType.RegisterAssetImplement("1adcd863-c946-474e-8de9-9261591f408a", typeof(BattleModelUpdaterFamily));
        }
    }

    //-------------------------------------------------
    // Updaters

    public class LvUpSkillEquipResultUpdater : NetworkUpdater<LvUpSkillEquipResult>
    {
        /// <summary>
        /// Returns the namespace-qualified name of the message type, so the name follows the type
        /// if it is renamed or moved. Every updater shown builds its name the same way from its own
        /// type argument.
        /// </summary>
        protected override string GetName()
        {
            return typeof(LvUpSkillEquipResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, LvUpSkillEquipResult result, INetworkInfo info)
        {
        }
    }

    public class LvUpXinFaEquipResultUpdater : NetworkUpdater<LvUpXinFaEquipResult>
    {
        protected override string GetName()
        {
            return typeof(LvUpXinFaEquipResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, LvUpXinFaEquipResult result, INetworkInfo info)
        {
        }
    }

    public class OnChallengeResultNotifyUpdater : NetworkUpdater<OnChallengeResultNotify>
    {
        protected override string GetName()
        {
            return typeof(OnChallengeResultNotify).FullName;
        }

        /// <summary>
        /// Looks up the client from RexMapper.Global on each message instead of holding a
        /// reference, so it uses whatever client is mapped at that moment.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, OnChallengeResultNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            // If the lookup yields null or the client has no DataCache, the ?. chain skips the
            // update silently. Only the message reaches DataCache; the client, request and info
            // arguments go unused.
            zalreRen?.DataCache?.UpdateOnChallengeResultNotify(result);
        }
    }

    public class OnChallengeResultUpdater : NetworkUpdater<OnChallengeResult>
    {
        protected override string GetName()
        {
            return typeof(OnChallengeResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, OnChallengeResult result, INetworkInfo info)
        {
        }
    }

    public class OnFightSettingResultUpdater : NetworkUpdater<OnFightSettingResult>
    {
        protected override string GetName()
        {
            return typeof(OnFightSettingResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, OnFightSettingResult result, INetworkInfo info)
        {
        }
    }

    public class OnGetChallengeRewardResultUpdater : NetworkUpdater<OnGetChallengeRewardResult>
    {
        protected override string GetName()
        {
            return typeof(OnGetChallengeRewardResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, OnGetChallengeRewardResult result, INetworkInfo info)
        {
        }
    }

    public class OnLoadSkillItemResultUpdater : NetworkUpdater<OnLoadSkillItemResult>
    {
        protected override string GetName()
        {
            return typeof(OnLoadSkillItemResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, OnLoadSkillItemResult result, INetworkInfo info)
        {
        }
    }

    public class RemakeWordSkillResultUpdater : NetworkUpdater<RemakeWordSkillResult>
    {
        protected override string GetName()
        {
            return typeof(RemakeWordSkillResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, RemakeWordSkillResult result, INetworkInfo info)
        {
        }
    }

    public class ShowedSkillEquipLvUpResultUpdater : NetworkUpdater<ShowedSkillEquipLvUpResult>
    {
        protected override string GetName()
        {
            return typeof(ShowedSkillEquipLvUpResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, ShowedSkillEquipLvUpResult result, INetworkInfo info)
        {
        }
    }

    public class UnlockSkillNotifyUpdater : NetworkUpdater<UnlockSkillNotify>
    {
        protected override string GetName()
        {
            return typeof(UnlockSkillNotify).FullName;
        }

        /// <summary>
        /// Follows the same lookup-and-forward path as OnChallengeResultNotifyUpdater, handing
        /// UnlockSkillNotify to its own DataCache method.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, UnlockSkillNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            zalreRen?.DataCache?.UpdateUnlockSkillNotify(result);
        }
    }

    public class UnwieldRoutineSkillResultUpdater : NetworkUpdater<UnwieldRoutineSkillResult>
    {
        protected override string GetName()
        {
            return typeof(UnwieldRoutineSkillResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UnwieldRoutineSkillResult result, INetworkInfo info)
        {
        }
    }

    public class UpdateSkillRoutineNotifyUpdater : NetworkUpdater<UpdateSkillRoutineNotify>
    {
        protected override string GetName()
        {
            return typeof(UpdateSkillRoutineNotify).FullName;
        }

        /// <summary>
        /// The DataCache method is named UpdateUpdateSkillRoutineNotify because every DataCache
        /// call here prefixes Update to the message type's name.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, UpdateSkillRoutineNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            zalreRen?.DataCache?.UpdateUpdateSkillRoutineNotify(result);
        }
    }

    public class UseSkillCostItemResultUpdater : NetworkUpdater<UseSkillCostItemResult>
    {
        protected override string GetName()
        {
            return typeof(UseSkillCostItemResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UseSkillCostItemResult result, INetworkInfo info)
        {
        }
    }

    public class WearRoutineSkillResultUpdater : NetworkUpdater<WearRoutineSkillResult>
    {
        protected override string GetName()
        {
            return typeof(WearRoutineSkillResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, WearRoutineSkillResult result, INetworkInfo info)
        {
        }
    }

    public class WearSkillEquipResultUpdater : NetworkUpdater<WearSkillEquipResult>
    {
        protected override string GetName()
        {
            return typeof(WearSkillEquipResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, WearSkillEquipResult result, INetworkInfo info)
        {
        }
    }

    /// <summary>
    /// The type name starts with a lower-case letter and is used as it stands in the class name,
    /// the GetName result and the DataCache method name.
    /// </summary>
    public class onChallengeNotifyUpdater : NetworkUpdater<onChallengeNotify>
    {
        protected override string GetName()
        {
            return typeof(onChallengeNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, onChallengeNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            zalreRen?.DataCache?.UpdateonChallengeNotify(result);
        }
    }
}


namespace ZalreRen.Models.AttributeModel
{
    //-------------------------------------------------
    // Sender
    public class AttributeModelSender : NetworkSender
    {
        public AttributeModelSender()
        {
        }
    }

    /// <summary>
    /// Uses the same run-once registration under this model's own key string, which differs from
    /// the battle and anima-wine keys.
    /// </summary>
    public class AttributeModelSenderInitializer : IInitialize
    {
        private static bool _init = false;

        public AttributeModelSenderInitializer()
        {
            Initialize();
        }

        //-------------------------------------------------
        // 注册代码

        public static void Initialize()
        {
            if(_init) return;
            _init = true;

            ObjectType.RegisterAssetImplement("3b502813-0abe-47ae-af92-f4e9a5b999d0", typeof(AttributeModelSender));
        }
    }

    //-------------------------------------------------
    // Updater

    public class AttributeModelUpdaterFamily : NetworkUpdaterFamily
    {
        public AttributeModelUpdaterFamily()
            : base("3b502813-0abe-47ae-af92-f4e9a5b999d0", "ZalreRen.Models.AttributeModel.AttributeModel")
        {
        }
    }

    /// <summary>
    /// Registers AttributeModelUpdaterFamily under the same key as AttributeModelSender, with its
    /// own static guard.
    /// </summary>
    public class AttributeModelUpdaterInitializer : IInitialize
    {
        private static bool _init = false;

        public AttributeModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if(_init) return;
            _init = true;

            ObjectType.RegisterAssetImplement("3b502813-0abe-47ae-af92-f4e9a5b999d0", typeof(AttributeModelUpdaterFamily));
        }
    }
}


namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// Placed ahead of its sender class but registered like the rest, through
    /// AnimaWineModelUpdaterFamily. It forwards each AddAnimaWineEffectNotify to DataCache using
    /// the same null-tolerant lookup as the battle notify updaters.
    /// </summary>
    public class AddAnimaWineEffectNotifyUpdater : NetworkUpdater<AddAnimaWineEffectNotify>
    {
        protected override string GetName()
        {
            return typeof(AddAnimaWineEffectNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, AddAnimaWineEffectNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            zalreRen?.DataCache?.UpdateAddAnimaWineEffectNotify(result);
        }
    }

    //-------------------------------------------------
    // Sender
    public class AnimaWineModelSender : NetworkSender
    {
        /// <summary>
        /// Registers five receivers, all reply or notify types of this model. The two notify types
        /// have no Send method, so subscribers here see them only through their events.
        /// </summary>
        public AnimaWineModelSender()
        {
            RegisterReceiver(typeof(UpdateAnimaWineDataResult), o => UpdateAnimaWineDataResultNotify?.Invoke((UpdateAnimaWineDataResult)o));
            RegisterReceiver(typeof(UnlockAnimaWineSlotResult), o => UnlockAnimaWineSlotResultNotify?.Invoke((UnlockAnimaWineSlotResult)o));
            RegisterReceiver(typeof(GetAnimaWineExpResult), o => GetAnimaWineExpResultNotify?.Invoke((GetAnimaWineExpResult)o));
            RegisterReceiver(typeof(AddAnimaWineEffectNotify), o => AddAnimaWineEffectNotifyNotify?.Invoke((AddAnimaWineEffectNotify)o));
            RegisterReceiver(typeof(RemoveAnimaWineEffectNotify), o => RemoveAnimaWineEffectNotifyNotify?.Invoke((RemoveAnimaWineEffectNotify)o));
        }

        //-------------------------------------------------
        // 接收方法

        public event Action<UpdateAnimaWineDataResult> UpdateAnimaWineDataResultNotify;
        public event Action<UnlockAnimaWineSlotResult> UnlockAnimaWineSlotResultNotify;
        public event Action<GetAnimaWineExpResult> GetAnimaWineExpResultNotify;
        public event Action<AddAnimaWineEffectNotify> AddAnimaWineEffectNotifyNotify;
        public event Action<RemoveAnimaWineEffectNotify> RemoveAnimaWineEffectNotifyNotify;


        //-------------------------------------------------
        // 发送方法

        public IFuture<UpdateAnimaWineDataResult> SendUpdateAnimaWineData(UpdateAnimaWineData request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            // A null request is rejected before any send, as in the battle sender.
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<UpdateAnimaWineData, UpdateAnimaWineDataResult>(request, method, channel);
        }

        /// <summary>
        /// The reply type is UpdateAnimaWineDataResult, which SendUpdateAnimaWineData also returns.
        /// Callers of either method therefore handle the same result type, and the one
        /// UpdateAnimaWineDataResultNotify event covers that type.
        /// </summary>
        public IFuture<UpdateAnimaWineDataResult> SendUseAnimaWineEffect(UseAnimaWineEffect request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<UseAnimaWineEffect, UpdateAnimaWineDataResult>(request, method, channel);
        }

        public IFuture<UnlockAnimaWineSlotResult> SendUnlockAnimaWineSlot(UnlockAnimaWineSlot request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<UnlockAnimaWineSlot, UnlockAnimaWineSlotResult>(request, method, channel);
        }

        /// <summary>
        /// Same check-then-send shape; the future resolves to GetAnimaWineExpResult.
        /// </summary>
        public IFuture<GetAnimaWineExpResult> SendGetAnimaWineExp(GetAnimaWineExp request, NetworkDeliveryMethods method = 0, int channel = 1)
        {
            if(request == null)
                throw new ArgumentNullException();

            return Request.Send<GetAnimaWineExp, GetAnimaWineExpResult>(request, method, channel);
        }
    }

    /// <summary>
    /// Registers AnimaWineModelSender under this model's key string, once per process.
    /// </summary>
    public class AnimaWineModelSenderInitializer : IInitialize
    {
        private static bool _init = false;

        public AnimaWineModelSenderInitializer()
        {
            Initialize();
        }

        //-------------------------------------------------
        // 注册代码

        public static void Initialize()
        {
            // As in the other initializers, the flag is set first, so a registration that throws
            // is not attempted again.
            if(_init) return;
            _init = true;

            ObjectType.RegisterAssetImplement("9968e849-2c51-4179-9440-9333e90137f7", typeof(AnimaWineModelSender));
        }
    }

    //-------------------------------------------------
    // Updater

    public class AnimaWineModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// Registers five updaters, named after the same five message types, in the same order, as
        /// the receivers in AnimaWineModelSender.
        /// </summary>
        public AnimaWineModelUpdaterFamily()
            : base("9968e849-2c51-4179-9440-9333e90137f7", "ZalreRen.Models.AnimaWineModels.AnimaWineModel")
        {
            RegisterUpdater(new UpdateAnimaWineDataResultUpdater());
            RegisterUpdater(new UnlockAnimaWineSlotResultUpdater());
            RegisterUpdater(new GetAnimaWineExpResultUpdater());
            RegisterUpdater(new AddAnimaWineEffectNotifyUpdater());
            RegisterUpdater(new RemoveAnimaWineEffectNotifyUpdater());
        }
    }

    /// <summary>
    /// Registers the updater family under the same key as AnimaWineModelSenderInitializer, guarded
    /// by its own flag.
    /// </summary>
    public class AnimaWineModelUpdaterInitializer : IInitialize
    {
        private static bool _init = false;

        public AnimaWineModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if(_init) return;
            _init = true;

            ObjectType.RegisterAssetImplement("9968e849-2c51-4179-9440-9333e90137f7", typeof(AnimaWineModelUpdaterFamily));
        }
    }

    //-------------------------------------------------
    // Updaters

    public class GetAnimaWineExpResultUpdater : NetworkUpdater<GetAnimaWineExpResult>
    {
        protected override string GetName()
        {
            return typeof(GetAnimaWineExpResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, GetAnimaWineExpResult result, INetworkInfo info)
        {
        }
    }

    public class RemoveAnimaWineEffectNotifyUpdater : NetworkUpdater<RemoveAnimaWineEffectNotify>
    {
        protected override string GetName()
        {
            return typeof(RemoveAnimaWineEffectNotify).FullName;
        }

        /// <summary>
        /// Mirrors AddAnimaWineEffectNotifyUpdater. It resolves the client and hands the message to
        /// UpdateRemoveAnimaWineEffectNotify, skipping it when the client or its DataCache is
        /// missing.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, RemoveAnimaWineEffectNotify result, INetworkInfo info)
        {
            ZalreRen.IZalreRenClient zalreRen = RexMapper.Global.Get<IZalreRenClient>();
            zalreRen?.DataCache?.UpdateRemoveAnimaWineEffectNotify(result);
        }
    }
}
