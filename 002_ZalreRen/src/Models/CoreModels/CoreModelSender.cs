/*
 * Connects the core game models to the network layer in two directions. The constructor registers
 * one receiver per incoming message type through the inherited RegisterReceiver. Each receiver
 * casts the incoming object back to its type and raises the matching C# event, so consumers
 * subscribe to typed events instead of handling raw objects. The Send methods handle the outgoing
 * side: each rejects a null request and hands it, with a delivery method and channel, to
 * Request.Send, which returns an IFuture of the paired result type. The only state this class adds
 * is its event delegates, which subscribers write and receivers read; a receiver with no
 * subscriber does nothing with the message.
 */
using Melvitor.Networking;
using System;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// RegisterReceiver is called unqualified and is not declared here, so it comes from
    /// NetworkSender or one of its bases. The class declares 78 events, registers 78 receivers (one
    /// per event) and exposes 56 Send methods.
    /// </summary>
    public class CoreModelSender : NetworkSender
    {
    
        /// <summary>
        /// Each event carries exactly one message type and is raised only by the receiver the
        /// constructor registers for that type. Its name is the type name plus Notify, so message
        /// types that already end in Notify get events ending in NotifyNotify.
        /// </summary>
        public event Action<GenCharactersInfoResult> GenCharactersInfoResultNotify;
        public event Action<GetCharactersAllDataResult> GetCharactersAllDataResultNotify;
        public event Action<GetCharactersAllAttrResult> GetCharactersAllAttrResultNotify;
        public event Action<GetTalentAllDataResult> GetTalentAllDataResultNotify;
        /// <summary>
        /// CreateRoleRandResult and CreateCharacterResult further down are separate types with
        /// separate events. A subscriber to one of them never sees the other's messages.
        /// </summary>
        public event Action<CreateRoleRandResult> CreateRoleRandResultNotify;
        /// <summary>
        /// ClearRedPointResult answers SendClearRedPoint. RedPointsNotify, declared below, is an
        /// unrelated type with its own event and no Send method here.
        /// </summary>
        public event Action<ClearRedPointResult> ClearRedPointResultNotify;
        /// <summary>
        /// From here through MainNodeUpdate, and also for GameStatusCodeNotify and
        /// PutupWarehouseNotify further down, no Send method in this class returns the event's
        /// type. These 25 events fire only when such a message reaches its registered receiver,
        /// never as the answer to a call made here.
        /// </summary>
        public event Action<CharactersUpsertInfoNotify> CharactersUpsertInfoNotifyNotify;
        /// <summary>
        /// CharacterAttrChangedNotify and CharacterAttrAllNotify are distinct types. A handler that
        /// needs every attribute update must subscribe to both events.
        /// </summary>
        public event Action<CharacterAttrChangedNotify> CharacterAttrChangedNotifyNotify;
        public event Action<CharacterAttrAllNotify> CharacterAttrAllNotifyNotify;
        public event Action<CharacterSkillNotify> CharacterSkillNotifyNotify;
        public event Action<FuncOpenPointsNotify> FuncOpenPointsNotifyNotify;
        public event Action<RedPointsNotify> RedPointsNotifyNotify;
        public event Action<AddNormalBuffNotify> AddNormalBuffNotifyNotify;
        public event Action<RemoveNormalBuffNotify> RemoveNormalBuffNotifyNotify;
        public event Action<UpdateSkillLoadItemNotify> UpdateSkillLoadItemNotifyNotify;
        public event Action<UpdateCharacterSkillNotify> UpdateCharacterSkillNotifyNotify;
        public event Action<ActionPointNotify> ActionPointNotifyNotify;
        /// <summary>
        /// CharactersUpsertExpNotify, CharactersUpsertInfoNotify, CharactersUpsertNotify and the
        /// singular CharacterUpsertNotify are four separate types. Each has its own receiver and
        /// event, so subscribing to one delivers none of the others.
        /// </summary>
        public event Action<CharactersUpsertExpNotify> CharactersUpsertExpNotifyNotify;
        public event Action<SkillsExpChangedNotify> SkillsExpChangedNotifyNotify;
        public event Action<HpChangedNotify> HpChangedNotifyNotify;
        public event Action<CommonDayInitNotify> CommonDayInitNotifyNotify;
        public event Action<CurrencyNotify> CurrencyNotifyNotify;
        public event Action<ActionPointStaminaNotify> ActionPointStaminaNotifyNotify;
        public event Action<CharacterUpsertNotify> CharacterUpsertNotifyNotify;
        public event Action<HandBookUpsertNotify> HandBookUpsertNotifyNotify;
        public event Action<OnHookDispatchUpsertNotify> OnHookDispatchUpsertNotifyNotify;
        public event Action<CharactersUpsertNotify> CharactersUpsertNotifyNotify;
        public event Action<GameOverNotify> GameOverNotifyNotify;
        /// <summary>
        /// MainNodeUpdate is the only message type here with neither a Result nor a Notify suffix.
        /// Its event still follows the type-plus-Notify naming.
        /// </summary>
        public event Action<MainNodeUpdate> MainNodeUpdateNotify;
        /// <summary>
        /// From here the events carry result types, and each of them is also the type some Send
        /// method's future is typed to. This class does not link the event to that future, so the
        /// event is a second, independent way to observe such a result.
        /// </summary>
        public event Action<GenCharactersResult> GenCharactersResultNotify;
        public event Action<GenMonsterLogbookResult> GenMonsterLogbookResultNotify;
        public event Action<SetMonsterLogbookActiveResult> SetMonsterLogbookActiveResultNotify;
        public event Action<SetCompleteGuideGroupResult> SetCompleteGuideGroupResultNotify;
        public event Action<GenHandBooksResult> GenHandBooksResultNotify;
        public event Action<SetKeyValueResult> SetKeyValueResultNotify;
        /// <summary>
        /// HandBookRewardResult is produced for the HandBookRewar request. The two names differ,
        /// but the request and result belong together in SendHandBookRewar.
        /// </summary>
        public event Action<HandBookRewardResult> HandBookRewardResultNotify;
        public event Action<SetTrafficPosResult> SetTrafficPosResultNotify;
        public event Action<GetTrafficPosResult> GetTrafficPosResultNotify;
        public event Action<GetStudyAchievementDataResult> GetStudyAchievementDataResultNotify;
        public event Action<StartStudyAchievementResult> StartStudyAchievementResultNotify;
        public event Action<GetStudyAchievementRewardResult> GetStudyAchievementRewardResultNotify;
        public event Action<CreateCharacterResult> CreateCharacterResultNotify;
        public event Action<JoinInCharactersResult> JoinInCharactersResultNotify;
        public event Action<RemoveCharactersResult> RemoveCharactersResultNotify;
        public event Action<JoinInApcCharactersResult> JoinInApcCharactersResultNotify;
        public event Action<GetShopDataResult> GetShopDataResultNotify;
        public event Action<BuyShopItemResult> BuyShopItemResultNotify;
        public event Action<SoldBagItemResult> SoldBagItemResultNotify;
        public event Action<AddItemsResult> AddItemsResultNotify;
        public event Action<GetLimitRewardResult> GetLimitRewardResultNotify;
        public event Action<BuySoldItemResult> BuySoldItemResultNotify;
        public event Action<RoleLvUpResult> RoleLvUpResultNotify;
        public event Action<SelectRoleDestinyResult> SelectRoleDestinyResultNotify;
        public event Action<ActiveCharacterFightResult> ActiveCharacterFightResultNotify;
        public event Action<UnActiveCharacterFightResult> UnActiveCharacterFightResultNotify;
        public event Action<SleepInHotelResult> SleepInHotelResultNotify;
        public event Action<BindBackPosResult> BindBackPosResultNotify;
        public event Action<RoleFlowerAddResult> RoleFlowerAddResultNotify;
        public event Action<RoleFlowerDrinkAddResult> RoleFlowerDrinkAddResultNotify;
        public event Action<RoleFlowerMeetStartResult> RoleFlowerMeetStartResultNotify;
        public event Action<RoleFlowerSetDrinkResult> RoleFlowerSetDrinkResultNotify;
        public event Action<SetRoleLoadItemSkillsResult> SetRoleLoadItemSkillsResultNotify;
        public event Action<GetAllItemsResult> GetAllItemsResultNotify;
        /// <summary>
        /// GetAllItemsWhResult and GetAllItemsResult above are separate result types. Each is
        /// paired with its own request and event.
        /// </summary>
        public event Action<GetAllItemsWhResult> GetAllItemsWhResultNotify;
        public event Action<SendBugResult> SendBugResultNotify;
        public event Action<SendAnswerQuestResult> SendAnswerQuestResultNotify;
        public event Action<GetAnswerRewardResult> GetAnswerRewardResultNotify;
        /// <summary>
        /// These four OnHook result types answer requests whose names start with Send rather than
        /// Get. For example, the SendOnHookDispatch request yields GetOnHookDispatchResult.
        /// </summary>
        public event Action<GetOnHookDispatchResult> GetOnHookDispatchResultNotify;
        public event Action<GetOnHookWorkerResult> GetOnHookWorkerResultNotify;
        public event Action<GetOnHookRefreshResult> GetOnHookRefreshResultNotify;
        public event Action<GetOnHookDispatchRewardResult> GetOnHookDispatchRewardResultNotify;
        public event Action<GetActivityValendarResult> GetActivityValendarResultNotify;
        /// <summary>
        /// GameStatusCodeNotify sits among the result events, but no Send method here yields it.
        /// Like the notify events near the top, it reaches code only through its receiver.
        /// </summary>
        public event Action<GameStatusCodeNotify> GameStatusCodeNotifyNotify;
        public event Action<PutinWarehouseResult> PutinWarehouseResultNotify;
        public event Action<PutupWarehouseResult> PutupWarehouseResultNotify;
        public event Action<ActivateWarehouseGridResult> ActivateWarehouseGridResultNotify;
        /// <summary>
        /// PutupWarehouseNotify is a different type from PutupWarehouseResult just above. Only the
        /// result is tied to a Send method; this notify type has none.
        /// </summary>
        public event Action<PutupWarehouseNotify> PutupWarehouseNotifyNotify;
        /// <summary>
        /// This is the last event, and TakingDrugsResult is also the last receiver registered.
        /// Nothing ties an event, its receiver and its Send method together except the shared type,
        /// so a new message type needs all three added by hand.
        /// </summary>
        public event Action<TakingDrugsResult> TakingDrugsResultNotify;

    
        /// <summary>
        /// Registration happens once per instance, during construction, so every event has a
        /// receiver before any caller can subscribe. Each lambda reads its event only when invoked,
        /// so handlers attached after construction are still reached.
        /// </summary>
        public CoreModelSender()
        {
    
            // RegisterReceiver pairs a Type key with a handler that receives the message as
            // object. The lambda must therefore cast back to the registered type before it can
            // raise the typed event.
            RegisterReceiver(typeof(GenCharactersInfoResult), o =>
            {
                // Copying the event into a local snapshots its current invocation list. Delegates
                // are immutable, so a handler added or removed while this message is being
                // dispatched does not change which handlers run for it.
                var __list = GenCharactersInfoResultNotify;
                // The null-conditional call turns a message with no subscribers into a no-op
                // instead of a NullReferenceException. The cast throws InvalidCastException if the
                // object is not a GenCharactersInfoResult, so it is sound only while messages are
                // routed by their registered Type. With several subscribers, they run in
                // subscription order, and an exception from one stops the rest and propagates out
                // of this lambda.
                __list?.Invoke((GenCharactersInfoResult)o);
            });
            // GetCharactersAllDataResult is also what SendGetCharactersAllData's future is typed
            // to. A response of this type can therefore be seen both through that future and
            // through this event.
            RegisterReceiver(typeof(GetCharactersAllDataResult), o =>
            {
                var __list = GetCharactersAllDataResultNotify;
                __list?.Invoke((GetCharactersAllDataResult)o);
            });
            RegisterReceiver(typeof(GetCharactersAllAttrResult), o =>
            {
                var __list = GetCharactersAllAttrResultNotify;
                // Type and event must match in each receiver. If this cast named
                // GetCharactersAllAttrResult but the event were changed to another type, the file
                // would no longer compile, which keeps each pair consistent.
                __list?.Invoke((GetCharactersAllAttrResult)o);
            });
            RegisterReceiver(typeof(GetTalentAllDataResult), o =>
            {
                var __list = GetTalentAllDataResultNotify;
                __list?.Invoke((GetTalentAllDataResult)o);
            });
            RegisterReceiver(typeof(CreateRoleRandResult), o =>
            {
                var __list = CreateRoleRandResultNotify;
                __list?.Invoke((CreateRoleRandResult)o);
            });
            RegisterReceiver(typeof(ClearRedPointResult), o =>
            {
                var __list = ClearRedPointResultNotify;
                __list?.Invoke((ClearRedPointResult)o);
            });
            // This is the first receiver for a type that no Send method here returns. The body
            // matches the others; only the type and event differ, so messages of this type reach
            // code solely through CharactersUpsertInfoNotifyNotify.
            RegisterReceiver(typeof(CharactersUpsertInfoNotify), o =>
            {
                var __list = CharactersUpsertInfoNotifyNotify;
                __list?.Invoke((CharactersUpsertInfoNotify)o);
            });
            RegisterReceiver(typeof(CharacterAttrChangedNotify), o =>
            {
                var __list = CharacterAttrChangedNotifyNotify;
                // A CharacterAttrChangedNotify is cast only to its own type here. An
                // all-attributes message arrives through the separate CharacterAttrAllNotify
                // receiver below, not this one.
                __list?.Invoke((CharacterAttrChangedNotify)o);
            });
            RegisterReceiver(typeof(CharacterAttrAllNotify), o =>
            {
                var __list = CharacterAttrAllNotifyNotify;
                __list?.Invoke((CharacterAttrAllNotify)o);
            });
            RegisterReceiver(typeof(CharacterSkillNotify), o =>
            {
                var __list = CharacterSkillNotifyNotify;
                __list?.Invoke((CharacterSkillNotify)o);
            });
            RegisterReceiver(typeof(FuncOpenPointsNotify), o =>
            {
                var __list = FuncOpenPointsNotifyNotify;
                // FuncOpenPointsNotify and RedPointsNotify have no request in this class. If a
                // handler attaches to their events only after such a message has arrived, it will
                // not see that earlier message, because nothing here stores it.
                __list?.Invoke((FuncOpenPointsNotify)o);
            });
            RegisterReceiver(typeof(RedPointsNotify), o =>
            {
                var __list = RedPointsNotifyNotify;
                __list?.Invoke((RedPointsNotify)o);
            });
            RegisterReceiver(typeof(AddNormalBuffNotify), o =>
            {
                var __list = AddNormalBuffNotifyNotify;
                // AddNormalBuffNotify and RemoveNormalBuffNotify are raised through separate
                // events. A subscriber tracking buffs needs both, and it receives them in whatever
                // order the receivers are called.
                __list?.Invoke((AddNormalBuffNotify)o);
            });
            RegisterReceiver(typeof(RemoveNormalBuffNotify), o =>
            {
                var __list = RemoveNormalBuffNotifyNotify;
                __list?.Invoke((RemoveNormalBuffNotify)o);
            });
            RegisterReceiver(typeof(UpdateSkillLoadItemNotify), o =>
            {
                var __list = UpdateSkillLoadItemNotifyNotify;
                __list?.Invoke((UpdateSkillLoadItemNotify)o);
            });
            RegisterReceiver(typeof(UpdateCharacterSkillNotify), o =>
            {
                var __list = UpdateCharacterSkillNotifyNotify;
                __list?.Invoke((UpdateCharacterSkillNotify)o);
            });
            RegisterReceiver(typeof(ActionPointNotify), o =>
            {
                var __list = ActionPointNotifyNotify;
                __list?.Invoke((ActionPointNotify)o);
            });
            RegisterReceiver(typeof(CharactersUpsertExpNotify), o =>
            {
                var __list = CharactersUpsertExpNotifyNotify;
                __list?.Invoke((CharactersUpsertExpNotify)o);
            });
            RegisterReceiver(typeof(SkillsExpChangedNotify), o =>
            {
                var __list = SkillsExpChangedNotifyNotify;
                // SkillsExpChangedNotify is separate from CharacterSkillNotify and
                // UpdateCharacterSkillNotify above. Each of the three has its own cast and event.
                __list?.Invoke((SkillsExpChangedNotify)o);
            });
            RegisterReceiver(typeof(HpChangedNotify), o =>
            {
                var __list = HpChangedNotifyNotify;
                __list?.Invoke((HpChangedNotify)o);
            });
            RegisterReceiver(typeof(CommonDayInitNotify), o =>
            {
                var __list = CommonDayInitNotifyNotify;
                __list?.Invoke((CommonDayInitNotify)o);
            });
            RegisterReceiver(typeof(CurrencyNotify), o =>
            {
                var __list = CurrencyNotifyNotify;
                // CurrencyNotify and ActionPointStaminaNotify below, like the other notify
                // receivers, pass the message object to subscribers as it arrived. This class
                // neither copies nor inspects it.
                __list?.Invoke((CurrencyNotify)o);
            });
            RegisterReceiver(typeof(ActionPointStaminaNotify), o =>
            {
                var __list = ActionPointStaminaNotifyNotify;
                __list?.Invoke((ActionPointStaminaNotify)o);
            });
            RegisterReceiver(typeof(CharacterUpsertNotify), o =>
            {
                var __list = CharacterUpsertNotifyNotify;
                // Here the cast is to the singular CharacterUpsertNotify. The plural
                // CharactersUpsertNotify is handled by its own receiver a few registrations
                // further on.
                __list?.Invoke((CharacterUpsertNotify)o);
            });
            RegisterReceiver(typeof(HandBookUpsertNotify), o =>
            {
                var __list = HandBookUpsertNotifyNotify;
                __list?.Invoke((HandBookUpsertNotify)o);
            });
            RegisterReceiver(typeof(OnHookDispatchUpsertNotify), o =>
            {
                var __list = OnHookDispatchUpsertNotifyNotify;
                __list?.Invoke((OnHookDispatchUpsertNotify)o);
            });
            RegisterReceiver(typeof(CharactersUpsertNotify), o =>
            {
                var __list = CharactersUpsertNotifyNotify;
                __list?.Invoke((CharactersUpsertNotify)o);
            });
            RegisterReceiver(typeof(GameOverNotify), o =>
            {
                var __list = GameOverNotifyNotify;
                // GameOverNotify is handled like every other notify type. This class takes no
                // action of its own when one arrives, so whatever follows a game over is up to the
                // subscribers.
                __list?.Invoke((GameOverNotify)o);
            });
            RegisterReceiver(typeof(MainNodeUpdate), o =>
            {
                var __list = MainNodeUpdateNotify;
                // This receiver casts to MainNodeUpdate and raises MainNodeUpdateNotify. It is the
                // last receiver for a type without a Send method until GameStatusCodeNotify near
                // the end.
                __list?.Invoke((MainNodeUpdate)o);
            });
            RegisterReceiver(typeof(GenCharactersResult), o =>
            {
                var __list = GenCharactersResultNotify;
                // This receiver is the first for a result type: GenCharactersResult is returned by
                // SendGenCharacters. Every receiver from here to the end handles a type some Send
                // method yields, apart from GameStatusCodeNotify and PutupWarehouseNotify.
                __list?.Invoke((GenCharactersResult)o);
            });
            RegisterReceiver(typeof(GenMonsterLogbookResult), o =>
            {
                var __list = GenMonsterLogbookResultNotify;
                __list?.Invoke((GenMonsterLogbookResult)o);
            });
            RegisterReceiver(typeof(SetMonsterLogbookActiveResult), o =>
            {
                var __list = SetMonsterLogbookActiveResultNotify;
                __list?.Invoke((SetMonsterLogbookActiveResult)o);
            });
            RegisterReceiver(typeof(SetCompleteGuideGroupResult), o =>
            {
                var __list = SetCompleteGuideGroupResultNotify;
                __list?.Invoke((SetCompleteGuideGroupResult)o);
            });
            RegisterReceiver(typeof(GenHandBooksResult), o =>
            {
                var __list = GenHandBooksResultNotify;
                __list?.Invoke((GenHandBooksResult)o);
            });
            RegisterReceiver(typeof(SetKeyValueResult), o =>
            {
                var __list = SetKeyValueResultNotify;
                __list?.Invoke((SetKeyValueResult)o);
            });
            RegisterReceiver(typeof(HandBookRewardResult), o =>
            {
                var __list = HandBookRewardResultNotify;
                // The cast is to HandBookRewardResult, the type SendHandBookRewar's future
                // carries, even though the request type is named HandBookRewar.
                __list?.Invoke((HandBookRewardResult)o);
            });
            RegisterReceiver(typeof(SetTrafficPosResult), o =>
            {
                var __list = SetTrafficPosResultNotify;
                __list?.Invoke((SetTrafficPosResult)o);
            });
            RegisterReceiver(typeof(GetTrafficPosResult), o =>
            {
                var __list = GetTrafficPosResultNotify;
                // SetTrafficPosResult and GetTrafficPosResult have separate receivers. A handler
                // that follows position changes from both calls must subscribe to both events.
                __list?.Invoke((GetTrafficPosResult)o);
            });
            RegisterReceiver(typeof(GetStudyAchievementDataResult), o =>
            {
                var __list = GetStudyAchievementDataResultNotify;
                __list?.Invoke((GetStudyAchievementDataResult)o);
            });
            RegisterReceiver(typeof(StartStudyAchievementResult), o =>
            {
                var __list = StartStudyAchievementResultNotify;
                __list?.Invoke((StartStudyAchievementResult)o);
            });
            RegisterReceiver(typeof(GetStudyAchievementRewardResult), o =>
            {
                var __list = GetStudyAchievementRewardResultNotify;
                __list?.Invoke((GetStudyAchievementRewardResult)o);
            });
            RegisterReceiver(typeof(CreateCharacterResult), o =>
            {
                var __list = CreateCharacterResultNotify;
                __list?.Invoke((CreateCharacterResult)o);
            });
            RegisterReceiver(typeof(JoinInCharactersResult), o =>
            {
                var __list = JoinInCharactersResultNotify;
                __list?.Invoke((JoinInCharactersResult)o);
            });
            RegisterReceiver(typeof(RemoveCharactersResult), o =>
            {
                var __list = RemoveCharactersResultNotify;
                // JoinInCharactersResult, RemoveCharactersResult and JoinInApcCharactersResult
                // each get their own receiver. Joining and removing characters are therefore
                // reported through three different events.
                __list?.Invoke((RemoveCharactersResult)o);
            });
            RegisterReceiver(typeof(JoinInApcCharactersResult), o =>
            {
                var __list = JoinInApcCharactersResultNotify;
                __list?.Invoke((JoinInApcCharactersResult)o);
            });
            RegisterReceiver(typeof(GetShopDataResult), o =>
            {
                var __list = GetShopDataResultNotify;
                __list?.Invoke((GetShopDataResult)o);
            });
            RegisterReceiver(typeof(BuyShopItemResult), o =>
            {
                var __list = BuyShopItemResultNotify;
                __list?.Invoke((BuyShopItemResult)o);
            });
            RegisterReceiver(typeof(SoldBagItemResult), o =>
            {
                var __list = SoldBagItemResultNotify;
                __list?.Invoke((SoldBagItemResult)o);
            });
            RegisterReceiver(typeof(AddItemsResult), o =>
            {
                var __list = AddItemsResultNotify;
                __list?.Invoke((AddItemsResult)o);
            });
            RegisterReceiver(typeof(GetLimitRewardResult), o =>
            {
                var __list = GetLimitRewardResultNotify;
                __list?.Invoke((GetLimitRewardResult)o);
            });
            RegisterReceiver(typeof(BuySoldItemResult), o =>
            {
                var __list = BuySoldItemResultNotify;
                // BuySoldItemResult is not the same type as BuyShopItemResult. The two purchase
                // paths are reported through distinct events.
                __list?.Invoke((BuySoldItemResult)o);
            });
            RegisterReceiver(typeof(RoleLvUpResult), o =>
            {
                var __list = RoleLvUpResultNotify;
                __list?.Invoke((RoleLvUpResult)o);
            });
            RegisterReceiver(typeof(SelectRoleDestinyResult), o =>
            {
                var __list = SelectRoleDestinyResultNotify;
                __list?.Invoke((SelectRoleDestinyResult)o);
            });
            RegisterReceiver(typeof(ActiveCharacterFightResult), o =>
            {
                var __list = ActiveCharacterFightResultNotify;
                __list?.Invoke((ActiveCharacterFightResult)o);
            });
            RegisterReceiver(typeof(UnActiveCharacterFightResult), o =>
            {
                var __list = UnActiveCharacterFightResultNotify;
                __list?.Invoke((UnActiveCharacterFightResult)o);
            });
            RegisterReceiver(typeof(SleepInHotelResult), o =>
            {
                var __list = SleepInHotelResultNotify;
                // SleepInHotelResult and BindBackPosResult are cast and raised independently. This
                // class imposes no order between them.
                __list?.Invoke((SleepInHotelResult)o);
            });
            RegisterReceiver(typeof(BindBackPosResult), o =>
            {
                var __list = BindBackPosResultNotify;
                __list?.Invoke((BindBackPosResult)o);
            });
            RegisterReceiver(typeof(RoleFlowerAddResult), o =>
            {
                var __list = RoleFlowerAddResultNotify;
                __list?.Invoke((RoleFlowerAddResult)o);
            });
            RegisterReceiver(typeof(RoleFlowerDrinkAddResult), o =>
            {
                var __list = RoleFlowerDrinkAddResultNotify;
                __list?.Invoke((RoleFlowerDrinkAddResult)o);
            });
            RegisterReceiver(typeof(RoleFlowerMeetStartResult), o =>
            {
                var __list = RoleFlowerMeetStartResultNotify;
                __list?.Invoke((RoleFlowerMeetStartResult)o);
            });
            RegisterReceiver(typeof(RoleFlowerSetDrinkResult), o =>
            {
                var __list = RoleFlowerSetDrinkResultNotify;
                // The four RoleFlower result types each have a receiver. A subscriber to one
                // RoleFlower event sees none of the other three.
                __list?.Invoke((RoleFlowerSetDrinkResult)o);
            });
            RegisterReceiver(typeof(SetRoleLoadItemSkillsResult), o =>
            {
                var __list = SetRoleLoadItemSkillsResultNotify;
                __list?.Invoke((SetRoleLoadItemSkillsResult)o);
            });
            RegisterReceiver(typeof(GetAllItemsResult), o =>
            {
                var __list = GetAllItemsResultNotify;
                __list?.Invoke((GetAllItemsResult)o);
            });
            RegisterReceiver(typeof(GetAllItemsWhResult), o =>
            {
                var __list = GetAllItemsWhResultNotify;
                __list?.Invoke((GetAllItemsWhResult)o);
            });
            RegisterReceiver(typeof(SendBugResult), o =>
            {
                var __list = SendBugResultNotify;
                __list?.Invoke((SendBugResult)o);
            });
            RegisterReceiver(typeof(SendAnswerQuestResult), o =>
            {
                var __list = SendAnswerQuestResultNotify;
                __list?.Invoke((SendAnswerQuestResult)o);
            });
            RegisterReceiver(typeof(GetAnswerRewardResult), o =>
            {
                var __list = GetAnswerRewardResultNotify;
                __list?.Invoke((GetAnswerRewardResult)o);
            });
            RegisterReceiver(typeof(GetOnHookDispatchResult), o =>
            {
                var __list = GetOnHookDispatchResultNotify;
                // GetOnHookDispatchResult answers the SendOnHookDispatch request, so here the Get
                // prefix belongs to the result, not the request.
                __list?.Invoke((GetOnHookDispatchResult)o);
            });
            RegisterReceiver(typeof(GetOnHookWorkerResult), o =>
            {
                var __list = GetOnHookWorkerResultNotify;
                __list?.Invoke((GetOnHookWorkerResult)o);
            });
            RegisterReceiver(typeof(GetOnHookRefreshResult), o =>
            {
                var __list = GetOnHookRefreshResultNotify;
                // GetOnHookRefreshResult answers the request type spelled SendOnHookrRefresh.
                // Search for that exact name when tracing the request side.
                __list?.Invoke((GetOnHookRefreshResult)o);
            });
            RegisterReceiver(typeof(GetOnHookDispatchRewardResult), o =>
            {
                var __list = GetOnHookDispatchRewardResultNotify;
                __list?.Invoke((GetOnHookDispatchRewardResult)o);
            });
            RegisterReceiver(typeof(GetActivityValendarResult), o =>
            {
                var __list = GetActivityValendarResultNotify;
                // GetActivityValendarResult answers the SendActivityValendar request. The name is
                // used as it stands in both types.
                __list?.Invoke((GetActivityValendarResult)o);
            });
            RegisterReceiver(typeof(GameStatusCodeNotify), o =>
            {
                var __list = GameStatusCodeNotifyNotify;
                // GameStatusCodeNotify is registered among the result receivers, but nothing here
                // sends a request for it. It arrives only through this receiver.
                __list?.Invoke((GameStatusCodeNotify)o);
            });
            RegisterReceiver(typeof(PutinWarehouseResult), o =>
            {
                var __list = PutinWarehouseResultNotify;
                __list?.Invoke((PutinWarehouseResult)o);
            });
            RegisterReceiver(typeof(PutupWarehouseResult), o =>
            {
                var __list = PutupWarehouseResultNotify;
                // The cast is to PutupWarehouseResult with a lowercase u. SendPutUpWarehouse takes
                // a PutUpWarehouse request with a capital U, and these are distinct identifiers in
                // C#.
                __list?.Invoke((PutupWarehouseResult)o);
            });
            RegisterReceiver(typeof(ActivateWarehouseGridResult), o =>
            {
                var __list = ActivateWarehouseGridResultNotify;
                __list?.Invoke((ActivateWarehouseGridResult)o);
            });
            RegisterReceiver(typeof(PutupWarehouseNotify), o =>
            {
                var __list = PutupWarehouseNotifyNotify;
                // PutupWarehouseNotify has its own receiver separate from PutupWarehouseResult. A
                // handler for warehouse take-outs may need both events.
                __list?.Invoke((PutupWarehouseNotify)o);
            });
            RegisterReceiver(typeof(TakingDrugsResult), o =>
            {
                var __list = TakingDrugsResultNotify;
                // This is the last registration in the constructor. Any message type without a
                // RegisterReceiver call here has no event through this class.
                __list?.Invoke((TakingDrugsResult)o);
            });
        }

    
        /// <summary>
        /// Each Send method has this shape. A null request throws before anything is sent;
        /// otherwise the request goes to Request.Send with the given delivery method and channel,
        /// and the returned IFuture is typed to the paired result. The defaults, ReliableInOrder on
        /// channel 1, apply whenever a caller leaves those parameters out.
        /// </summary>
        public global::Melvitor.IFuture<GenCharactersInfoResult> SendGenCharactersInfo(GenCharactersInfo request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            // The check runs before Request.Send, so a null request never reaches the network
            // layer. The exception is built without a parameter name or message.
            if (request == null)
            {
                // The exception is thrown synchronously from this call, not delivered through the
                // returned future. A caller that only watches the future will not see it.
                throw new ArgumentNullException();
            }
    
            // The first type argument is the request type and the second the result type the
            // future carries. This method does no retry, timeout or error handling of its own
            // beyond the null check.
            return Request.Send<GenCharactersInfo, GenCharactersInfoResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetCharactersAllDataResult> SendGetCharactersAllData(GetCharactersAllData request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetCharactersAllData, GetCharactersAllDataResult>(request, method, channel);
        }
    
        /// <summary>
        /// The method and channel arguments pass through unchanged. No Send method here checks the
        /// channel's range or compares it with the default of 1.
        /// </summary>
        public global::Melvitor.IFuture<GetCharactersAllAttrResult> SendGetCharactersAllAttr(GetCharactersAllAttr request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetCharactersAllAttr, GetCharactersAllAttrResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetTalentAllDataResult> SendGetTalentAllData(GetTalentAllData request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetTalentAllData, GetTalentAllDataResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<CreateRoleRandResult> SendCreateRoleRand(CreateRoleRand request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<CreateRoleRand, CreateRoleRandResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendClearRedPoint yields ClearRedPointResult. It is not connected to RedPointsNotify,
        /// which has its own event and no request here.
        /// </summary>
        public global::Melvitor.IFuture<ClearRedPointResult> SendClearRedPoint(ClearRedPoint request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<ClearRedPoint, ClearRedPointResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendGenCharacters and SendGenCharactersInfo take different request types and yield
        /// GenCharactersResult and GenCharactersInfoResult respectively. The two results reach
        /// separate events.
        /// </summary>
        public global::Melvitor.IFuture<GenCharactersResult> SendGenCharacters(GenCharacters request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GenCharacters, GenCharactersResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GenMonsterLogbookResult> SendGenMonsterLogbook(GenMonsterLogbook request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GenMonsterLogbook, GenMonsterLogbookResult>(request, method, channel);
        }
    
        /// <summary>
        /// SetMonsterLogbookActive and GenMonsterLogbook above are separate requests with separate
        /// result types. This class keeps no state linking one call to the other.
        /// </summary>
        public global::Melvitor.IFuture<SetMonsterLogbookActiveResult> SendSetMonsterLogbookActive(SetMonsterLogbookActive request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SetMonsterLogbookActive, SetMonsterLogbookActiveResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SetCompleteGuideGroupResult> SendSetCompleteGuideGroup(SetCompleteGuideGroup request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SetCompleteGuideGroup, SetCompleteGuideGroupResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GenHandBooksResult> SendGenHandBooks(GenHandBooks request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GenHandBooks, GenHandBooksResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendSetKeyValue passes the request object to Request.Send as given. Any validation of
        /// its contents happens outside this method.
        /// </summary>
        public global::Melvitor.IFuture<SetKeyValueResult> SendSetKeyValue(SetKeyValue request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SetKeyValue, SetKeyValueResult>(request, method, channel);
        }
    
        /// <summary>
        /// The request type is HandBookRewar and the future is typed to HandBookRewardResult.
        /// Callers pass a HandBookRewar instance, not a HandBookReward.
        /// </summary>
        public global::Melvitor.IFuture<HandBookRewardResult> SendHandBookRewar(HandBookRewar request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<HandBookRewar, HandBookRewardResult>(request, method, channel);
        }
    
        /// <summary>
        /// Setting and reading the traffic position are separate requests. This class stores no
        /// copy of the position between a SendSetTrafficPos and a later SendGetTrafficPos.
        /// </summary>
        public global::Melvitor.IFuture<SetTrafficPosResult> SendSetTrafficPos(SetTrafficPos request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SetTrafficPos, SetTrafficPosResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetTrafficPosResult> SendGetTrafficPos(GetTrafficPos request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetTrafficPos, GetTrafficPosResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetStudyAchievementDataResult> SendGetStudyAchievementData(GetStudyAchievementData request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetStudyAchievementData, GetStudyAchievementDataResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<StartStudyAchievementResult> SendStartStudyAchievement(StartStudyAchievement request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<StartStudyAchievement, StartStudyAchievementResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetStudyAchievementRewardResult> SendGetStudyAchievementReward(GetStudyAchievementReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetStudyAchievementReward, GetStudyAchievementRewardResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendCreateCharacter is distinct from SendCreateRoleRand. Each has its own request and
        /// result types and its own result event.
        /// </summary>
        public global::Melvitor.IFuture<CreateCharacterResult> SendCreateCharacter(CreateCharacter request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<CreateCharacter, CreateCharacterResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<JoinInCharactersResult> SendJoinInCharacters(JoinInCharacters request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<JoinInCharacters, JoinInCharactersResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendRemoveCharacters yields RemoveCharactersResult. Nothing here updates a local
        /// character list afterward, so subscribers or future callers must do that.
        /// </summary>
        public global::Melvitor.IFuture<RemoveCharactersResult> SendRemoveCharacters(RemoveCharacters request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RemoveCharacters, RemoveCharactersResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<JoinInApcCharactersResult> SendJoinInApcCharacters(JoinInApcCharacters request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<JoinInApcCharacters, JoinInApcCharactersResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetShopDataResult> SendGetShopData(GetShopData request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetShopData, GetShopDataResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendBuyShopItem and SendBuySoldItem further down take different request types and yield
        /// different results. Buying a previously sold item goes through the latter.
        /// </summary>
        public global::Melvitor.IFuture<BuyShopItemResult> SendBuyShopItem(BuyShopItem request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<BuyShopItem, BuyShopItemResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SoldBagItemResult> SendSoldBagItem(SoldBagItem request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SoldBagItem, SoldBagItemResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<AddItemsResult> SendAddItems(AddItems request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<AddItems, AddItemsResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetLimitRewardResult> SendGetLimitReward(GetLimitReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetLimitReward, GetLimitRewardResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<BuySoldItemResult> SendBuySoldItem(BuySoldItem request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<BuySoldItem, BuySoldItemResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendRoleLvUp, like every Send method, returns immediately with a future. The result
        /// arrives later through that future or through RoleLvUpResultNotify.
        /// </summary>
        public global::Melvitor.IFuture<RoleLvUpResult> SendRoleLvUp(RoleLvUp request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RoleLvUp, RoleLvUpResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SelectRoleDestinyResult> SendSelectRoleDestiny(SelectRoleDestiny request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SelectRoleDestiny, SelectRoleDestinyResult>(request, method, channel);
        }
    
        /// <summary>
        /// MainStoryToNext is one of three requests answered with Melvitor's EmptyResult, and none
        /// of the three has an event in this class. The returned future is the only handle this
        /// class gives the caller on the outcome.
        /// </summary>
        public global::Melvitor.IFuture<global::Melvitor.EmptyResult> SendMainStoryToNext(MainStoryToNext request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<MainStoryToNext, global::Melvitor.EmptyResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendActiveCharacterFight and SendUnActiveCharacterFight are independent calls. Nothing
        /// here stops a caller from sending both or from sending either one twice.
        /// </summary>
        public global::Melvitor.IFuture<ActiveCharacterFightResult> SendActiveCharacterFight(ActiveCharacterFight request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<ActiveCharacterFight, ActiveCharacterFightResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<UnActiveCharacterFightResult> SendUnActiveCharacterFight(UnActiveCharacterFight request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<UnActiveCharacterFight, UnActiveCharacterFightResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SleepInHotelResult> SendSleepInHotel(SleepInHotel request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SleepInHotel, SleepInHotelResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<BindBackPosResult> SendBindBackPos(BindBackPos request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<BindBackPos, BindBackPosResult>(request, method, channel);
        }
    
        /// <summary>
        /// The four RoleFlower Send methods each take their own request type. No ordering between
        /// them is enforced here.
        /// </summary>
        public global::Melvitor.IFuture<RoleFlowerAddResult> SendRoleFlowerAdd(RoleFlowerAdd request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RoleFlowerAdd, RoleFlowerAddResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<RoleFlowerDrinkAddResult> SendRoleFlowerDrinkAdd(RoleFlowerDrinkAdd request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RoleFlowerDrinkAdd, RoleFlowerDrinkAddResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<RoleFlowerMeetStartResult> SendRoleFlowerMeetStart(RoleFlowerMeetStart request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RoleFlowerMeetStart, RoleFlowerMeetStartResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<RoleFlowerSetDrinkResult> SendRoleFlowerSetDrink(RoleFlowerSetDrink request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<RoleFlowerSetDrink, RoleFlowerSetDrinkResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SetRoleLoadItemSkillsResult> SendSetRoleLoadItemSkills(SetRoleLoadItemSkills request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SetRoleLoadItemSkills, SetRoleLoadItemSkillsResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetAllItemsResult> SendGetAllItems(GetAllItems request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetAllItems, GetAllItemsResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendGetAllItemsWh is separate from SendGetAllItems, with its own request and result
        /// types.
        /// </summary>
        public global::Melvitor.IFuture<GetAllItemsWhResult> SendGetAllItemsWh(GetAllItemsWh request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetAllItemsWh, GetAllItemsWhResult>(request, method, channel);
        }
    
        /// <summary>
        /// Each method name is Send followed by the request type name. Because this request type is
        /// itself named SendBug, the method is SendSendBug; the same holds for the other SendSend
        /// methods below.
        /// </summary>
        public global::Melvitor.IFuture<SendBugResult> SendSendBug(SendBug request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendBug, SendBugResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<SendAnswerQuestResult> SendSendAnswerQuest(SendAnswerQuest request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendAnswerQuest, SendAnswerQuestResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetAnswerRewardResult> SendGetAnswerReward(GetAnswerReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<GetAnswerReward, GetAnswerRewardResult>(request, method, channel);
        }
    
        /// <summary>
        /// The request type is SendOnHookDispatch but the future is typed to
        /// GetOnHookDispatchResult. The other three OnHook methods follow the same
        /// request-to-result pairing.
        /// </summary>
        public global::Melvitor.IFuture<GetOnHookDispatchResult> SendSendOnHookDispatch(SendOnHookDispatch request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendOnHookDispatch, GetOnHookDispatchResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetOnHookWorkerResult> SendSendOnHookWorker(SendOnHookWorker request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendOnHookWorker, GetOnHookWorkerResult>(request, method, channel);
        }
    
        /// <summary>
        /// The request type keeps the spelling SendOnHookrRefresh, and the result type is
        /// GetOnHookRefreshResult.
        /// </summary>
        public global::Melvitor.IFuture<GetOnHookRefreshResult> SendSendOnHookrRefresh(SendOnHookrRefresh request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendOnHookrRefresh, GetOnHookRefreshResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<GetOnHookDispatchRewardResult> SendSendOnHookDispatchReward(SendOnHookDispatchReward request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendOnHookDispatchReward, GetOnHookDispatchRewardResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendSendActivityValendar yields GetActivityValendarResult. As with the OnHook methods,
        /// the result name starts with Get while the request name starts with Send.
        /// </summary>
        public global::Melvitor.IFuture<GetActivityValendarResult> SendSendActivityValendar(SendActivityValendar request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<SendActivityValendar, GetActivityValendarResult>(request, method, channel);
        }
    
        public global::Melvitor.IFuture<PutinWarehouseResult> SendPutinWarehouse(PutinWarehouse request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<PutinWarehouse, PutinWarehouseResult>(request, method, channel);
        }
    
        /// <summary>
        /// The request type PutUpWarehouse (capital U) pairs with PutupWarehouseResult (lowercase
        /// u). PutupWarehouseNotify is not a result of this call.
        /// </summary>
        public global::Melvitor.IFuture<PutupWarehouseResult> SendPutUpWarehouse(PutUpWarehouse request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<PutUpWarehouse, PutupWarehouseResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendActivateWarehouseGrid yields ActivateWarehouseGridResult. Like every typed result
        /// here, it can also be seen through its event.
        /// </summary>
        public global::Melvitor.IFuture<ActivateWarehouseGridResult> SendActivateWarehouseGrid(ActivateWarehouseGrid request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<ActivateWarehouseGrid, ActivateWarehouseGridResult>(request, method, channel);
        }
    
        /// <summary>
        /// SendTakingDrugs is the last Send method with a typed result. The two methods after it
        /// return EmptyResult.
        /// </summary>
        public global::Melvitor.IFuture<TakingDrugsResult> SendTakingDrugs(TakingDrugs request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<TakingDrugs, TakingDrugsResult>(request, method, channel);
        }
    
        /// <summary>
        /// AddServerStateLog returns EmptyResult and has no receiver or event in this class. The
        /// future is the only place its outcome can surface.
        /// </summary>
        public global::Melvitor.IFuture<global::Melvitor.EmptyResult> SendAddServerStateLog(AddServerStateLog request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<AddServerStateLog, global::Melvitor.EmptyResult>(request, method, channel);
        }
    
        /// <summary>
        /// AddServerStateLogs is a different request type from AddServerStateLog. Both are checked
        /// for null and sent in exactly the same way.
        /// </summary>
        public global::Melvitor.IFuture<global::Melvitor.EmptyResult> SendAddServerStateLogs(AddServerStateLogs request, NetworkDeliveryMethods method = NetworkDeliveryMethods.ReliableInOrder, int channel = 1)
        {
            if (request == null)
            {
                throw new ArgumentNullException();
            }
    
            return Request.Send<AddServerStateLogs, global::Melvitor.EmptyResult>(request, method, channel);
        }
    }
}
