/*
 * Builds the network updater family for the core model and registers that family type as an asset
 * implementation. The family constructor passes a fixed key and the namespace-qualified CoreModel
 * name to the base NetworkUpdaterFamily. It then creates one instance of each result and notify
 * updater and hands each to RegisterUpdater. The initializer registers the family type under the
 * same key that CoreModelSenderInitializer uses for CoreModelSender. Its constructor and its
 * static Initialize share one static flag, so only the first of them to run registers anything.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// CoreModelUpdaterFamily
    /// </summary>
	public class CoreModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        /// <summary>
        /// CoreModelUpdaterFamily
        /// </summary>
		public CoreModelUpdaterFamily() : base(@"458c0c2e-7448-41f7-a37a-2b8124fde65c", @"ZalreRen.Models.CoreModels.CoreModel")
        {
            // Every new family object builds its own fresh updater instances here, so no updater
            // object is shared between families. A new updater class has no effect on this family
            // until a RegisterUpdater call for it is added to this list.
            this.RegisterUpdater(new GenCharactersInfoResultUpdater());
			this.RegisterUpdater(new GetCharactersAllDataResultUpdater());
			this.RegisterUpdater(new GetCharactersAllAttrResultUpdater());
			this.RegisterUpdater(new GetTalentAllDataResultUpdater());
			this.RegisterUpdater(new CreateRoleRandResultUpdater());
			this.RegisterUpdater(new ClearRedPointResultUpdater());
			this.RegisterUpdater(new CharactersUpsertInfoNotifyUpdater());
			this.RegisterUpdater(new CharacterAttrChangedNotifyUpdater());
			this.RegisterUpdater(new CharacterAttrAllNotifyUpdater());
			this.RegisterUpdater(new CharacterSkillNotifyUpdater());
			this.RegisterUpdater(new FuncOpenPointsNotifyUpdater());
			this.RegisterUpdater(new RedPointsNotifyUpdater());
			this.RegisterUpdater(new AddNormalBuffNotifyUpdater());
			this.RegisterUpdater(new RemoveNormalBuffNotifyUpdater());
			this.RegisterUpdater(new UpdateSkillLoadItemNotifyUpdater());
			this.RegisterUpdater(new UpdateCharacterSkillNotifyUpdater());
			this.RegisterUpdater(new ActionPointNotifyUpdater());
			this.RegisterUpdater(new CharactersUpsertExpNotifyUpdater());
			this.RegisterUpdater(new SkillsExpChangedNotifyUpdater());
			this.RegisterUpdater(new HpChangedNotifyUpdater());
			this.RegisterUpdater(new CommonDayInitNotifyUpdater());
			this.RegisterUpdater(new CurrencyNotifyUpdater());
			this.RegisterUpdater(new ActionPointStaminaNotifyUpdater());
			this.RegisterUpdater(new CharacterUpsertNotifyUpdater());
			this.RegisterUpdater(new HandBookUpsertNotifyUpdater());
			this.RegisterUpdater(new OnHookDispatchUpsertNotifyUpdater());
			this.RegisterUpdater(new CharactersUpsertNotifyUpdater());
			this.RegisterUpdater(new GameOverNotifyUpdater());
			this.RegisterUpdater(new MainNodeUpdateUpdater());
			this.RegisterUpdater(new GenCharactersResultUpdater());
			this.RegisterUpdater(new GenMonsterLogbookResultUpdater());
			this.RegisterUpdater(new SetMonsterLogbookActiveResultUpdater());
			this.RegisterUpdater(new SetCompleteGuideGroupResultUpdater());
			this.RegisterUpdater(new GenHandBooksResultUpdater());
			this.RegisterUpdater(new SetKeyValueResultUpdater());
			this.RegisterUpdater(new HandBookRewardResultUpdater());
			this.RegisterUpdater(new SetTrafficPosResultUpdater());
			this.RegisterUpdater(new GetTrafficPosResultUpdater());
			this.RegisterUpdater(new GetStudyAchievementDataResultUpdater());
			this.RegisterUpdater(new StartStudyAchievementResultUpdater());
			this.RegisterUpdater(new GetStudyAchievementRewardResultUpdater());
			this.RegisterUpdater(new CreateCharacterResultUpdater());
			this.RegisterUpdater(new JoinInCharactersResultUpdater());
			this.RegisterUpdater(new RemoveCharactersResultUpdater());
			this.RegisterUpdater(new JoinInApcCharactersResultUpdater());
			this.RegisterUpdater(new GetShopDataResultUpdater());
			this.RegisterUpdater(new BuyShopItemResultUpdater());
			this.RegisterUpdater(new SoldBagItemResultUpdater());
			this.RegisterUpdater(new AddItemsResultUpdater());
			this.RegisterUpdater(new GetLimitRewardResultUpdater());
			this.RegisterUpdater(new BuySoldItemResultUpdater());
			this.RegisterUpdater(new RoleLvUpResultUpdater());
			this.RegisterUpdater(new SelectRoleDestinyResultUpdater());
			this.RegisterUpdater(new ActiveCharacterFightResultUpdater());
			this.RegisterUpdater(new UnActiveCharacterFightResultUpdater());
			this.RegisterUpdater(new SleepInHotelResultUpdater());
			this.RegisterUpdater(new BindBackPosResultUpdater());
			this.RegisterUpdater(new RoleFlowerAddResultUpdater());
			this.RegisterUpdater(new RoleFlowerDrinkAddResultUpdater());
			this.RegisterUpdater(new RoleFlowerMeetStartResultUpdater());
			this.RegisterUpdater(new RoleFlowerSetDrinkResultUpdater());
			this.RegisterUpdater(new SetRoleLoadItemSkillsResultUpdater());
			this.RegisterUpdater(new GetAllItemsResultUpdater());
			this.RegisterUpdater(new GetAllItemsWhResultUpdater());
			this.RegisterUpdater(new SendBugResultUpdater());
			this.RegisterUpdater(new SendAnswerQuestResultUpdater());
			this.RegisterUpdater(new GetAnswerRewardResultUpdater());
			this.RegisterUpdater(new GetOnHookDispatchResultUpdater());
			this.RegisterUpdater(new GetOnHookWorkerResultUpdater());
			this.RegisterUpdater(new GetOnHookRefreshResultUpdater());
			this.RegisterUpdater(new GetOnHookDispatchRewardResultUpdater());
			this.RegisterUpdater(new GetActivityValendarResultUpdater());
			this.RegisterUpdater(new GameStatusCodeNotifyUpdater());
			this.RegisterUpdater(new PutinWarehouseResultUpdater());
			this.RegisterUpdater(new PutupWarehouseResultUpdater());
			this.RegisterUpdater(new ActivateWarehouseGridResultUpdater());
			this.RegisterUpdater(new PutupWarehouseNotifyUpdater());
			this.RegisterUpdater(new TakingDrugsResultUpdater());
        }
    }

    /// <summary>
    /// CoreModelUpdaterInitializer
    /// </summary>
	public class CoreModelUpdaterInitializer : IInitialize
    {
        /// <summary>
        /// Static, so the guard covers every instance of this initializer in the process. It is
        /// separate from the flag in CoreModelSenderInitializer, so each initializer registers its
        /// own type once.
        /// </summary>
        static bool _init;

        /// <summary>
        /// CoreModelUpdaterInitializer
        /// </summary>
        public CoreModelUpdaterInitializer()
        {
            // Constructing the initializer is enough to trigger registration; later constructions
            // reach the flag check and do nothing.
            Initialize();
        }

        /// <summary>
        /// 注册到资源库
        /// </summary>
        public static void Initialize()
        {
            // Every call after the first returns here without touching the registry.
            if (_init)
            {
                return;
            }
            // The flag flips before the register call, so even if registration throws, no later
            // call attempts it again.
            _init = true;

            // The key string must match the one passed to the family's base constructor and the
            // sender registration. Changing it in only one place leaves the sender and the updater
            // family registered under different keys.
            ObjectType.RegisterAssetImplement(@"458c0c2e-7448-41f7-a37a-2b8124fde65c", typeof(CoreModelUpdaterFamily));
        }
    }
}
