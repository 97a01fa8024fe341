namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 动画类型
    /// </summary>
    public enum AnimationType
    {
        /// <summary>
        /// None is 0, the default for an unset animation. Insert is 1 and Fly is 2.
        /// </summary>
        None,

        /// <summary>
        /// 插入
        /// </summary>
        Insert,

        /// <summary>
        /// 飞行
        /// </summary>
        Fly,
        // Names the main panel uses; the number is the member's value (1 grows the slot, 2 shows it at once).
        AnimationType1 = Insert,
        AnimationType2 = Fly,



    }


    /// <summary>
    /// 追加属性类型
    /// </summary>
    public enum AppendAttrType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 马车
        /// </summary>
        TrafficGharry,

        /// <summary>
        /// 船只
        /// </summary>
        TrafficShip,

        /// <summary>
        /// 模型ID
        /// </summary>
        ShapeId,


    }


    /// <summary>
    /// 角色突破等级类型
    /// </summary>
    public enum CharacterBreakLvType
    {

        /// <summary>
        /// Lv1 is 0, not 1, so the level shown to the player is the numeric value plus one. For
        /// example, Lv9 is 8.
        /// </summary>
        Lv1,
        Lv2,
        Lv3,
        Lv4,
        Lv5,
        Lv6,
        Lv7,
        Lv8,
        Lv9,


    }

    /// <summary>
    /// 角色五行类型
    /// </summary>
    public enum CharacterElementType
    {
        /// <summary>
        /// None is 0. Gold through Soil are 1 to 5, which is one higher than the matching
        /// ItemElementTypes members, where Gold is 0. Converting between the two enums by casting
        /// is off by one; convert by name instead.
        /// </summary>
        None,

        Gold,
        Wood,
        Water,
        Fire,
        Soil,

    }

    /// <summary>
    /// 角色职业类型
    /// </summary>
    public enum CharacterProfessionType
    {
        /// <summary>
        /// None is 0, and Warrior, Master and Pastor are 1 to 3.
        /// </summary>
        None,

        Warrior,
        Master,
        Pastor,

        /// <summary>
        /// end is 4 and marks one past the last profession. It is written in lower case, so lookups
        /// by name must match that spelling.
        /// </summary>
        end
    }

    /// <summary>
    /// 选项类型
    /// </summary>
    public enum ChoiceType
    {
        /// <summary>
        /// Only is 0 and Multi is 1. The trailing notes give the marker each choice kind uses to
        /// separate the dialogue configuration from the dialogue id. The marker strings belong to
        /// the data format and must stay exactly as written.
        /// </summary>
        Only, // string.后面带对话id，前面带对话配置
        Multi,  // #%~>后面带对话id，前面带对话配置
    }
    /// <summary>
    /// 收集动作类型
    /// </summary>
    public enum CollectActionType
    {
        /// <summary>
        /// 空手
        /// </summary>
        Hand,
        /// <summary>
        /// 斧头资源采集
        /// </summary>
        Axe,
        /// <summary>
        /// 锄头资源采集
        /// </summary>
        Hoe,
        /// <summary>
        /// 镐头资源采集
        /// </summary>
        Pick,
        /// <summary>
        /// 钓鱼动作
        /// </summary>
        Fishing,
    }

    /// <summary>
    /// 资源采集等级
    /// </summary>
    public enum CollectToolLv
    {
        /// <summary>
        /// Lv1 is 0, so a tool level shown to the player is the numeric value plus one. Lv5 is 4.
        /// </summary>
        Lv1,
        Lv2,
        Lv3,
        Lv4,
        Lv5,
    }

    /// <summary>
    /// 货币类型
    /// </summary>
    public enum CurrencyTypes
    {
        /// <summary>
        /// 节点
        /// </summary>
        Node,
        /// <summary>
        /// 远方币
        /// </summary>
        Gold,
        /// <summary>
        /// 星星
        /// </summary>
        Diamond,

        /// <summary>
        /// 天赋点
        /// </summary>
        Talent,

    }

    /// <summary>
    /// 角色好感度-约会风格介绍类型
    /// </summary>
    public enum DateCharacterInfoType
    {
        /// <summary>
        /// 名称
        /// </summary>
        Name = 0,
        /// <summary>
        /// 外观
        /// </summary>
        Appearance = 1,
        /// <summary>
        /// 所属
        /// </summary>
        Subordinate = 2,
        /// <summary>
        /// 经历
        /// </summary>
        Story = 3,
        /// <summary>
        /// 喜好
        /// </summary>
        Like = 4,
        /// <summary>
        /// 礼物
        /// </summary>
        Gift = 5,
    }

    /// <summary>
    /// 游戏内时间显示类型
    /// </summary>
    public enum DateType
    {
        /// <summary>
        /// 秒
        /// </summary>
        Sec,
        /// <summary>
        /// 分
        /// </summary>
        Min,
        /// <summary>
        /// 时
        /// </summary>
        Hour,

        /// <summary>
        /// 上午，下午
        /// </summary>
        MorningEvening,

        /// <summary>
        /// Date, Month and Year continue after MorningEvening as 4, 5 and 6.
        /// </summary>
        Date,

        Month,

        Year,
    }

    /// <summary>
    /// DateType2 starts with None, so every shared name is one higher than in DateType. For
    /// example, Sec is 1 here and 0 in DateType. DateType2 also has no MorningEvening, so Date is 4
    /// in both enums but Month and Year line up again only by chance. Convert between the two enums
    /// by name, never by casting.
    /// </summary>
    public enum DateType2
    {
        /// <summary>
        /// None is 0, so an unset DateType2 field does not read as seconds.
        /// </summary>
        None,
        /// <summary>
        /// 秒
        /// </summary>
        Sec,
        /// <summary>
        /// 分
        /// </summary>
        Min,
        /// <summary>
        /// 时
        /// </summary>
        Hour,

        Date,

        Month,

        Year,
        /// <summary>
        /// 每周
        /// </summary>
        EveryWeek,
        // Names the monster respawn windows use for the same units.
        Second = Sec,
        Minute = Min,
        Day = Date,
    }


    /// <summary>
    /// 开发人员的权限
    /// </summary>
    public enum DevAuthority
    {
        /// <summary>
        /// None is 0, the default, which grants no developer authority. PreEntry is 1.
        /// </summary>
        None,

        /// <summary>
        /// 前期开启
        /// </summary>
        PreEntry,

    }

    /// <summary>
    /// 好感度类型
    /// </summary>
    public enum FavorabilityType
    {
        /// <summary>
        /// Love1 is 0 and Like3 is 5. The Love members come before the Like members, so a numeric
        /// comparison puts every Love level below every Like level.
        /// </summary>
        Love1,
        Love2,
        Love3,
        Like1,
        Like2,
        Like3,
    }

    /// <summary>
    /// 灵药喝动作类型
    /// </summary>
    public enum FlowerDrinkActionType
    {
      /// <summary>
      /// Toothful is 0, Gulp is 1 and ACup is 2.
      /// </summary>
      Toothful
    , Gulp
    , ACup
    }

    /// <summary>
    /// 灵药喝类型
    /// </summary>
    public enum FlowerDrinkType
    {
      /// <summary>
      /// Little is 0 and More is 1. End is 2 and sits last, one past the last real amount.
      /// </summary>
      Little
    , More
    , End
    }


    /// <summary>
    /// 功能开启类型
    /// </summary>
    public enum FunctionOpenType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 天赋
        /// </summary>
        TalentFunc,
        /// <summary>
        /// 图鉴
        /// </summary>
        IllustrationsFunc,
        /// <summary>
        /// 功能-葫芦
        /// </summary>
        CalabashFunc,
        /// <summary>
        /// 功能-任务
        /// </summary>
        TaskFunc,
        /// <summary>
        /// 功能-采集工具配置
        /// </summary>
        ToolFunc,
        /// <summary>
        /// 功能-地图
        /// </summary>
        MapFunc,

        /// <summary>
        /// 功能-炼器
        /// </summary>
        ForgeFunc,



        /// <summary>
        /// 功能-灵酒
        /// </summary>
        Func_LingJiu,
        /// <summary>
        /// 五行
        /// </summary>
        Func_WuXing,

        /// <summary>
        /// 开启药厨
        /// </summary>
        Func_YaoChu,
        /// <summary>
        /// 五行药
        /// </summary>
        Func_WuXingYao,

        /// <summary>
        /// 功能-反馈按钮
        /// </summary>
        Func_FeedBack,

        /// <summary>
        /// 功能-道具袋
        /// </summary>
        Func_ShouJingHu,

        /// <summary>
        /// 怪物图鉴
        /// </summary>
        Func_MonsterLogbook,

        /// <summary>
        /// Guide_Min is 15, the value after Func_MonsterLogbook at 14. Each GuideGroupID_n equals
        /// 15 plus n, so GuideGroupID_1 is 16 and GuideGroupID_54 is 69. New feature switches must
        /// not be inserted above this point, because that would move every guide, activity, help
        /// and LingGen id after it.
        /// </summary>
        Guide_Min,
        GuideGroupID_1,
        GuideGroupID_2,
        GuideGroupID_3,
        GuideGroupID_4,
        GuideGroupID_5,
        GuideGroupID_6,
        GuideGroupID_7,
        GuideGroupID_8,
        GuideGroupID_9,
        GuideGroupID_10,
        GuideGroupID_11,
        GuideGroupID_12,
        GuideGroupID_13,
        GuideGroupID_14,
        GuideGroupID_15,
        GuideGroupID_16,
        GuideGroupID_17,
        GuideGroupID_18,
        GuideGroupID_19,
        GuideGroupID_20,
        GuideGroupID_21,
        GuideGroupID_22,
        GuideGroupID_23,
        GuideGroupID_24,
        GuideGroupID_25,
        GuideGroupID_26,
        GuideGroupID_27,
        GuideGroupID_28,
        GuideGroupID_29,
        GuideGroupID_30,
        GuideGroupID_31,
        GuideGroupID_32,
        GuideGroupID_33,
        GuideGroupID_34,
        GuideGroupID_35,
        GuideGroupID_36,
        GuideGroupID_37,
        GuideGroupID_38,
        GuideGroupID_39,
        GuideGroupID_40,
        GuideGroupID_41,
        GuideGroupID_42,
        GuideGroupID_43,
        GuideGroupID_44,
        GuideGroupID_45,
        GuideGroupID_46,
        GuideGroupID_47,
        GuideGroupID_48,
        GuideGroupID_49,
        GuideGroupID_50,
        GuideGroupID_51,
        GuideGroupID_52,
        GuideGroupID_53,
        GuideGroupID_54,
        /// <summary>
        /// Guide_Max is 70, one past GuideGroupID_54. A new guide group has to be added directly
        /// before Guide_Max so that it stays inside the range from Guide_Min to Guide_Max. Adding
        /// one also shifts every value from here down by one.
        /// </summary>
        Guide_Max,

        /// <summary>
        /// ActivityGroupID_1 to ActivityGroupID_10 are 71 to 80. They lie outside the range from
        /// Guide_Min to Guide_Max.
        /// </summary>
        ActivityGroupID_1,
        ActivityGroupID_2,
        ActivityGroupID_3,
        ActivityGroupID_4,
        ActivityGroupID_5,
        ActivityGroupID_6,
        ActivityGroupID_7,
        ActivityGroupID_8,
        ActivityGroupID_9,
        ActivityGroupID_10,

        /// <summary>
        /// HelpManualGroupID_1 to HelpManualGroupID_22 are 81 to 102.
        /// </summary>
        HelpManualGroupID_1,
        HelpManualGroupID_2,
        HelpManualGroupID_3,
        HelpManualGroupID_4,
        HelpManualGroupID_5,
        HelpManualGroupID_6,
        HelpManualGroupID_7,
        HelpManualGroupID_8,
        HelpManualGroupID_9,
        HelpManualGroupID_10,
        HelpManualGroupID_11,
        HelpManualGroupID_12,
        HelpManualGroupID_13,
        HelpManualGroupID_14,
        HelpManualGroupID_15,
        HelpManualGroupID_16,
        HelpManualGroupID_17,
        HelpManualGroupID_18,
        HelpManualGroupID_19,
        HelpManualGroupID_20,
        HelpManualGroupID_21,
        HelpManualGroupID_22,

        /// <summary>
        /// LingGenGroupID_0001 is 103 and LingGenGroupID_0027 is 129. The digits in these names are
        /// not the numeric values.
        /// </summary>
        LingGenGroupID_0001,
        LingGenGroupID_0002,
        LingGenGroupID_0003,
        LingGenGroupID_0004,
        LingGenGroupID_0005,
        LingGenGroupID_0006,
        LingGenGroupID_0007,
        LingGenGroupID_0008,
        LingGenGroupID_0009,
        LingGenGroupID_0010,
        LingGenGroupID_0011,
        LingGenGroupID_0012,
        LingGenGroupID_0013,
        LingGenGroupID_0014,
        LingGenGroupID_0015,
        LingGenGroupID_0016,
        LingGenGroupID_0017,
        LingGenGroupID_0018,
        LingGenGroupID_0019,
        LingGenGroupID_0020,
        LingGenGroupID_0021,
        LingGenGroupID_0022,
        LingGenGroupID_0023,
        LingGenGroupID_0024,
        LingGenGroupID_0025,
        LingGenGroupID_0026,
        LingGenGroupID_0027,

        /// <summary>
        /// The 01xx block follows straight after 0027 with no gap. LingGenGroupID_0101 is 130 and
        /// LingGenGroupID_0127 is 156.
        /// </summary>
        LingGenGroupID_0101,
        LingGenGroupID_0102,
        LingGenGroupID_0103,
        LingGenGroupID_0104,
        LingGenGroupID_0105,
        LingGenGroupID_0106,
        LingGenGroupID_0107,
        LingGenGroupID_0108,
        LingGenGroupID_0109,
        LingGenGroupID_0110,
        LingGenGroupID_0111,
        LingGenGroupID_0112,
        LingGenGroupID_0113,
        LingGenGroupID_0114,
        LingGenGroupID_0115,
        LingGenGroupID_0116,
        LingGenGroupID_0117,
        LingGenGroupID_0118,
        LingGenGroupID_0119,
        LingGenGroupID_0120,
        LingGenGroupID_0121,
        LingGenGroupID_0122,
        LingGenGroupID_0123,
        LingGenGroupID_0124,
        LingGenGroupID_0125,
        LingGenGroupID_0126,
        LingGenGroupID_0127,

        /// <summary>
        /// LingGenGroupID_0201 is 157 and LingGenGroupID_0227 is 183. The names jump by hundreds,
        /// but the values keep rising by one.
        /// </summary>
        LingGenGroupID_0201,
        LingGenGroupID_0202,
        LingGenGroupID_0203,
        LingGenGroupID_0204,
        LingGenGroupID_0205,
        LingGenGroupID_0206,
        LingGenGroupID_0207,
        LingGenGroupID_0208,
        LingGenGroupID_0209,
        LingGenGroupID_0210,
        LingGenGroupID_0211,
        LingGenGroupID_0212,
        LingGenGroupID_0213,
        LingGenGroupID_0214,
        LingGenGroupID_0215,
        LingGenGroupID_0216,
        LingGenGroupID_0217,
        LingGenGroupID_0218,
        LingGenGroupID_0219,
        LingGenGroupID_0220,
        LingGenGroupID_0221,
        LingGenGroupID_0222,
        LingGenGroupID_0223,
        LingGenGroupID_0224,
        LingGenGroupID_0225,
        LingGenGroupID_0226,
        LingGenGroupID_0227,

        /// <summary>
        /// CityShopSold01 is 184.
        /// </summary>
        CityShopSold01,

        /// <summary>
        /// OpenRoleSkill_1 to OpenRoleSkill_6 are 185 to 190.
        /// </summary>
        OpenRoleSkill_1,
        OpenRoleSkill_2,
        OpenRoleSkill_3,
        OpenRoleSkill_4,
        OpenRoleSkill_5,
        OpenRoleSkill_6,

        /// <summary>
        /// OpenLyArmor is 191 and OpenLyWeapon is 192.
        /// </summary>
        OpenLyArmor,
        OpenLyWeapon,

        /// <summary>
        /// FunctionOpenMax is 193 and is one past the last real switch. It can size a per-switch
        /// table, but it is not a switch itself. New switches go directly before it.
        /// </summary>
        FunctionOpenMax,
        /// <summary>
        /// Help prompts that leave the special help manual shown. They come after FunctionOpenMax so
        /// that no value above moves.
        /// </summary>
        ResourcePort,
        Trait,
        // Names the main panel uses for the switches above.
        Talent = TalentFunc,
        Illustrations = IllustrationsFunc,
        Calabash = CalabashFunc,
        Task = TaskFunc,
        Tool = ToolFunc,
        WorldMap = MapFunc,
    }


    /// <summary>
    /// 游戏难度
    /// </summary>
    public enum GameDifficultyType
    {
        /// <summary>
        /// Easy is 0, so an unset difficulty reads as Easy. Hell is 4. Numeric comparisons follow
        /// this order.
        /// </summary>
        Easy,
        Normal,
        Hard,
        SoHard,
        Hell,
    }

    /// <summary>
    /// 游戏结束类型
    /// </summary>
    public enum GameOverType
    {
        /// <summary>
        /// Normal is 0, so an unset game-over reason reads as Normal.
        /// </summary>
        Normal,

        /// <summary>
        /// 体力不足
        /// </summary>
        Stamin,
        /// <summary>
        /// 剧情结束
        /// </summary>
        Story,

        /// <summary>
        /// 战斗
        /// </summary>
        Fight,
    }

    /// <summary>
    /// 游戏状态码
    /// </summary>
    public enum GameStatusCode
    {
        /// <summary>
        /// GameStatusCodeMin is 0. Every real code lies strictly between Min and Max.
        /// GameServerStatusCode is 1, and each later code's number depends on its position. Client
        /// and server need the same list in the same order, or a received number names the wrong
        /// error. Add new codes directly before GameStatusCodeMax.
        /// </summary>
        GameStatusCodeMin,              // 游戏状态码开始
        /// <summary>
        /// 游戏服务器状态
        /// </summary>
        GameServerStatusCode,
        /// <summary>
        /// 数据未找到
        /// </summary>
        DataNotFound,
        /// <summary>
        /// 服务器关闭中
        /// </summary>
        ServerStopping,
        /// <summary>
        /// 客户端版本不一致
        /// </summary>
        ClientVersionMismatch,
        /// <summary>
        /// 有其他玩家正在挑战该关卡
        /// </summary>
        ChallengingByAnotherPlayer,
        /// <summary>
        /// 时间未到
        /// </summary>
        TimeIsNotUp,
        /// <summary>
        /// 玩家不在地图中
        /// </summary>
        NotInMap,
        /// <summary>
        /// 金币不足
        /// </summary>
        NotEnoughGold,
        /// <summary>
        /// 钻石不足
        /// </summary>
        NotEnoughDiamond,
        /// <summary>
        /// 行走步数不足
        /// </summary>
        NotMoveStep,
        /// <summary>
        /// 背包栏位不足
        /// </summary>
        NotEnoughInventoryGrid,
        /// <summary>
        /// 背包空间不足
        /// </summary>
        NotEnoughBagSpace,
        /// <summary>
        /// 行动力不足
        /// </summary>
        NotEnoughStamina,
        /// <summary>
        /// 角色等级不足
        /// </summary>
        NotEnoughRoleLv,
        /// <summary>
        /// 天赋点不足
        /// </summary>
        NotEnoughTalentPoint,
        /// <summary>
        /// 后端通知-转交错误
        /// </summary>
        ExinfError,
        /// <summary>
        /// 门派职位等级不足
        /// </summary>
        NotEnoughSectJobLv,
        /// <summary>
        /// 道具ID不存在
        /// </summary>
        ItemError,
        /// <summary>
        /// 未交的任务物品
        /// </summary>
        NotSubmissionTakeItem,
        /// <summary>
        /// 奖池不存在
        /// </summary>
        RewardPoolError,
        /// <summary>
        /// 奖池信息不存在
        /// </summary>
        RewardInfoError,
        /// <summary>
        /// 天赋已经激活
        /// </summary>
        TalentActivated,
        /// <summary>
        /// 天赋InfoID不存在
        /// </summary>
        TalentIdError,
        /// <summary>
        /// 天赋条件不满足
        /// </summary>
        TalentPreconditionActivated,
        /// <summary>
        /// 地图区块不存在
        /// </summary>
        MapBlockNotFound,
        /// <summary>
        /// 配方已解锁
        /// </summary>
        RecipeActivated,
        /// <summary>
        /// 配方ID错误
        /// </summary>
        RecipeIdError,
        /// <summary>
        /// 材料链不存在
        /// </summary>
        MaterialLoopError,
        /// <summary>
        /// 材料链节点尚未解锁
        /// </summary>
        MaterialLoopNotActivat,
        /// <summary>
        /// 该材料链已经满级
        /// </summary>
        MaterialLoopCountMax,
        /// <summary>
        /// 错误材料ID
        /// </summary>
        MaterialInvalid,
        /// <summary>
        /// 素材不足
        /// </summary>
        RefineMaterialNotenough,
        /// <summary>
        /// 任务前置条件未完成
        /// </summary>
        QuestPreConditionNotMet,
        /// <summary>
        /// 任务物品不足
        /// </summary>
        QuestItemNotEnought,
        /// <summary>
        /// 解锁物品栏格子
        /// </summary>
        UnlockInventoryExtension,
        /// <summary>
        /// 错误的解锁格子
        /// </summary>
        UnlockInventoryInvalid,
        /// <summary>
        /// 默认物品栏ID不同，无法直接拖动
        /// </summary>
        ReuseSkillRoutineInventory,
        /// <summary>
        /// 道具已经穿戴
        /// </summary>
        ToolItemEquipped,
        /// <summary>
        /// 物品拖动目标栏位信息错误
        /// </summary>
        InventoryItemInvalid,
        /// <summary>
        /// 工具栏的物品不可以拖进物品栏
        /// </summary>
        ToolItemInvalid,
        /// <summary>
        /// 对应材料的下个节点已解锁
        /// </summary>
        NextMaterialLoopActivated,
        /// <summary>
        /// 找不到角色信息
        /// </summary>
        NotFindCharater,
        /// <summary>
        /// 当单位收到战斗结算信时，状态是非战斗
        /// </summary>
        ChallengeNotFight,
        /// <summary>
        /// 挑战关卡Ticket未找到
        /// </summary>
        ChallengeTicketNotFound,
        /// <summary>
        /// 挑战关卡Stamina未找到
        /// </summary>
        ChallengeStaminaNotFound,
        /// <summary>
        /// 所需ticket不足
        /// </summary>
        ChallengeTicketNotCost,
        /// <summary>
        /// 挑战战斗太快
        /// </summary>
        ChallengeTooFast,
        /// <summary>
        /// 服用药剂角色错误
        /// </summary>
        PotionDrugRoleError,
        /// <summary>
        /// 仓库栏位错误
        /// </summary>
        WarehouseGridActivateError,
        /// <summary>
        /// 仓库栏位激活上限
        /// </summary>
        WarehouseGridActivateMax,
        /// <summary>
        /// 猪猪储蓄罐道具不足
        /// </summary>
        ItemNotEnought,
        /// <summary>
        /// 猪猪储蓄罐拥有数量达到上限
        /// </summary>
        BagNotEnought,

        /// <summary>
        /// 物品效果配置信息错误
        /// </summary>
        EffectExInfoError,

        /// <summary>
        /// 境界等级不足
        /// </summary>
        RealmLvNotEnought,

        /// <summary>
        /// 已满级
        /// </summary>
        MaxLv,

        /// <summary>
        /// 药剂品阶等级错误
        /// </summary>
        DrugsQualityLvError,

        /// <summary>
        /// 天赋领悟异常
        /// </summary>
        TalentRealm,

        /// <summary>
        /// 断开链接
        /// </summary>
        Disconnection,

        /// <summary>
        /// 技能种类错误
        /// </summary>
        LoadSkillTypeError,

        /// <summary>
        /// 技能角色ID错误
        /// </summary>
        LoadSkillCharacterIdError,

        /// <summary>
        /// 技能ID错误
        /// </summary>
        LoadSkillIdError,

        /// <summary>
        /// 心法升级失败
        /// </summary>
        XinFaUpFail,

        /// <summary>
        /// 心法突破失败
        /// </summary>
        XinFaBreakUpFail,

        /// <summary>
        /// 请求时间未完成
        /// </summary>
        TimeIsNotComplete,

        /// <summary>
        /// 残缺残魂不足
        /// </summary>
        NotEnoughCanwuCost,

        /// <summary>
        /// 残魂领悟已经满级
        /// </summary>
        WouldNotCanwu,

        /// <summary>
        /// 打坐等级已达到最大值
        /// </summary>
        MeditationMax,

        /// <summary>
        /// GameStatusCodeMax is one past MeditationMax. It is an end marker and not a status code
        /// itself.
        /// </summary>
        GameStatusCodeMax,              // 游戏状态码结束
    }

    /// <summary>
    /// 游戏系统类型
    /// </summary>
    public enum GameSystemType
    {
        /// <summary>
        /// None is 0 and Shop is 1.
        /// </summary>
        None,
        /// <summary>
        /// 商店
        /// </summary>
        Shop,
    }

    /// <summary>
    /// 图鉴类型
    /// </summary>
    public enum HandBookType
    {
        /// <summary>
        /// 怪物图鉴
        /// </summary>
        Monster,
        /// <summary>
        /// 物品制作图鉴
        /// </summary>
        Produce,
        /// <summary>
        /// 物品收集图鉴
        /// </summary>
        Gather,
        /// <summary>
        /// 装备图鉴
        /// </summary>
        Equip,
        /// <summary>
        /// 伙伴图鉴
        /// </summary>
        PlayerFellow,
        /// <summary>
        /// 魂侍图鉴
        /// </summary>
        魂侍,
        /// <summary>
        /// Names the handbook panels use for the collection (card) and crafting (potion) books.
        /// </summary>
        Card = Gather,
        Potion = Produce,
    }

    /// <summary>
    /// 服务器踢出玩家类型
    /// </summary>
    public enum KickedReasons
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 账户异常地方登录
        /// </summary>
        LoginInAnotherPlace,
    }


    /// <summary>
    /// 材料类型
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// 空气
        /// </summary>
        None,
        /// <summary>
        /// 草
        /// </summary>
        cao,
        /// <summary>
        /// 石头
        /// </summary>
        shitou,
        /// <summary>
        /// 木头
        /// </summary>
        mutou,

    }

    /// <summary>
    /// 怪物Ai类型
    /// </summary>
    public enum NpcAiType
    {
        /// <summary>
        /// 默认，追击位置
        /// </summary>
        Default,
        /// <summary>
        /// 随机扫荡，随机地点，速度降低
        /// </summary>
        RandomWalk,
    }

    /// <summary>
    /// PL等级类型
    /// </summary>
    public enum PL_LvType
    {
        /// <summary>
        /// Lv1 is 0, so Lv3 is 2.
        /// </summary>
        Lv1,
        Lv2,
        Lv3,

    }

    /// <summary>
    /// 红点出现类型
    /// </summary>
    public enum RedPointType
    {
        /// <summary>
        /// None is 0, the default, which means no red point is shown. The remaining members take 1
        /// upward in order, ending with AnswerReward.
        /// </summary>
        None, 

        /// <summary>
        /// 属性
        /// </summary>
        Shuxing,
        /// <summary>
        /// 任务
        /// </summary>
        ShuxingRenwu,
        /// <summary>
        /// 角色
        /// </summary>
        RenwuJuese,
        /// <summary>
        /// 修习
        /// </summary>
        RenwuXiuxi,
        /// <summary>
        /// 武器
        /// </summary>
        RenwuWuqi,
        /// <summary>
        /// 衣服
        /// </summary>
        RenwuYifu,
        /// <summary>
        /// 裤子
        /// </summary>
        RenwuKuzi,
        /// <summary>
        /// 鞋子
        /// </summary>
        RenwuXiezi,
        /// <summary>
        /// 属性-境界
        /// </summary>
        ShuxingJingjie,
        /// <summary>
        /// 境界-突破
        /// </summary>
        JingjieTupo,
        /// <summary>
        /// 属性-经验
        /// </summary>
        JingjieJingyan,

        /// <summary>
        /// 属性-灵根
        /// </summary>
        ShuxingLinggen,
        /// <summary>
        /// 灵根-吸精伐脉
        /// </summary>
        LinggenXijingfamai,

        /// <summary>
        /// 属性-功法
        /// </summary>
        ShuxingGongfa,

        /// <summary>
        /// 功法-修习
        /// </summary>
        GongfaXuexi,


        /// <summary>
        /// 道歉入口
        /// </summary>
        AnswerReward,
        /// <summary>
        /// The questionnaire state under the names the feedback panels use.
        /// </summary>
        QuestPoint = AnswerReward,
        FlowBackReward = AnswerReward,
    }

    /// <summary>
    /// 角色模型头像定位标记
    /// </summary>
    public enum RoleShapeAvatarLocationType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default,

        /// <summary>
        /// S_01 is 1, one after Default at 0. These names are matched one to one with the BM_
        /// members of RoleShapeBmAvatarLocationType. That enum leaves out S_04, YJ01_x and others,
        /// so equal names do not have equal numbers; map between them by name.
        /// </summary>
        S_01,
        S_02,
        S_03,
        S_04,
        G_01,
        LX01_x,
        YJ01_x,
        MM01_x,
        HZ01_x,
        TF01_x,
        TF02_x,
        TF03_x,
        TF04_x,
        TF05_x,
        TF06_x,
        TF07_x,
        ZS01_x,
        FZ01_x,

        /// <summary>
        /// The hand and foot markers come after the body markers. LH_01 is 19 and RF_02 is 26.
        /// </summary>
        LH_01,  // LeftHand
        LH_02,
        RH_01,  // RightHand
        RH_02,
        LF_01,  // LeftFoot
        LF_02,
        RF_01,  // RightFoot
        RF_02,
        Bodys = Default,
        None = Default,

    }

    /// <summary>
    /// 角色模型头像定位标记
    /// </summary>
    public enum RoleShapeBmAvatarLocationType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default,

        /// <summary>
        /// BM_S_01 is 1. BM_S_03 is followed directly by BM_G_01, which is 4, whereas G_01 in
        /// RoleShapeAvatarLocationType is 5.
        /// </summary>
        BM_S_01,
        BM_S_02,
        BM_S_03,
        BM_G_01,
        BM_LX01_x,
        BM_TF01_x,
        BM_TF02_x,
        BM_TF03_x,
        BM_TF04_x,
        BM_ZS01_x,
        BM_FZ01_x,

        /// <summary>
        /// BM_LH_01 is 12 and BM_RF_02 is 19. In the other enum the matching LH_01 is 19, so
        /// casting between the two enums is never correct.
        /// </summary>
        BM_LH_01,
        BM_LH_02,
        BM_RH_01,
        BM_RH_02,
        BM_LF_01,
        BM_LF_02,
        BM_RF_01,
        BM_RF_02,
        Bodys = Default,
        None = Default,

    }

    /// <summary>
    /// 角色模型位置类型位置
    /// </summary>
    public enum RoleShapeLocationType
    {
        /// <summary>
        /// 无
        /// </summary>
        Default,

        /// <summary>
        /// 发型
        /// </summary>
        MZ01,
        /// <summary>
        /// 面部
        /// </summary>
        LS01,
        /// <summary>
        /// 眉
        /// </summary>
        TF01,
        /// <summary>
        /// 眼
        /// </summary>
        MM01,
        /// <summary>
        /// 鼻
        /// </summary>
        YJ01,
        /// <summary>
        /// 口
        /// </summary>
        BZ01,
        /// <summary>
        /// 身体
        /// </summary>
        HZ01,
        /// <summary>
        /// 装饰物件
        /// </summary>
        ZB01,

        /// <summary>
        /// LX01 is 9, one after ZB01.
        /// </summary>
        LX01,

        /// <summary>
        /// STSP01 is 10.
        /// </summary>
        STSP01,

        /// <summary>
        /// ST01 is 11.
        /// </summary>
        ST01,

        /// <summary>
        /// TF01_2 is 12 and MZ01_2 is 13. They are separate positions from TF01 and MZ01 and do not
        /// share a number with them.
        /// </summary>
        TF01_2,
        MZ01_2,
        Bodys = Default,



    }

    /// <summary>
    /// 角色模型子类型
    /// </summary>
    public enum RoleShapeSubType
    {
        /// <summary>
        /// 发型
        /// </summary>
        Hair,
        /// <summary>
        /// 面部
        /// </summary>
        Face,
        /// <summary>
        /// 眉
        /// </summary>
        Eyebrow,
        /// <summary>
        /// 眼
        /// </summary>
        Eyes,
        /// <summary>
        /// 鼻
        /// </summary>
        Nose,
        /// <summary>
        /// 口
        /// </summary>
        Mouth,
        /// <summary>
        /// 身体
        /// </summary>
        Body,
        /// <summary>
        /// 装饰物件
        /// </summary>
        Pretend,
        /// <summary>
        /// 帽子
        /// </summary>
        Hat,
    }

    /// <summary>
    /// 服务器上报数据类型
    /// </summary>
    public enum ServerStateLogType
    {
        /// <summary>
        /// None is 0, so an unset log type records as None. RoleBreakLv is 1.
        /// </summary>
        None,
        /// <summary>
        /// 角色突破
        /// </summary>
        RoleBreakLv,

        /// <summary>
        /// 灵根
        /// </summary>
        ReikiLine,
        /// <summary>
        /// 服药
        /// </summary>
        TakingDrugs,
        /// <summary>
        /// 挑战副本
        /// </summary>
        ChallengeFb,
        /// <summary>
        /// 战斗连击
        /// </summary>
        BattleCombo,
        /// <summary>
        /// 功法激活
        /// </summary>
        ActivateGongfa,
        /// <summary>
        /// 更换功法
        /// </summary>
        ChangeGongfa,
        /// <summary>
        /// 功法装备战斗物品
        /// </summary>
        GongfaEquipFightItem,
        /// <summary>
        /// 功法升级
        /// </summary>
        GongfaUpLv,
        /// <summary>
        /// 功法重置
        /// </summary>
        GongfaRecast,
        /// <summary>
        /// 天赋激活
        /// </summary>
        TalentActivate,
        /// <summary>
        /// 天赋解锁
        /// </summary>
        TalentUnlock,
        /// <summary>
        /// 配方激活
        /// </summary>
        RecipeActivate,
        /// <summary>
        /// 精炼物品
        /// </summary>
        RefineItem,
        /// <summary>
        /// 货币修改
        /// </summary>
        CurrencyVariation,
        /// <summary>
        /// 体力消耗万
        /// </summary>
        StaminaCost10M,
        /// <summary>
        /// 任务通过
        /// </summary>
        QuestPass,
        /// <summary>
        /// 任务开始
        /// </summary>
        QuestStart,
        /// <summary>
        /// 任务放弃
        /// </summary>
        QuestWaive,
        /// <summary>
        /// 剧情线
        /// </summary>
        StoryLine,
        /// <summary>
        /// 发送Bug
        /// </summary>
        SendBug,

        /// <summary>
        /// 心法升级
        /// </summary>
        XinFaUpLv,
        /// <summary>
        /// Names the panels use for the logs above.
        /// </summary>
        ServerStateLog21 = SendBug,
        放弃任务 = QuestWaive,
        交任务 = QuestPass,
        推炉的炼制事件 = RefineItem,
        SectTianshuAccept = QuestStart,
        TASK_GET_SECT_TASK = QuestStart,
        TASK_ABORT_SECT_TASK = QuestWaive,
        TASK_GET_SECT_TASK_REWARD = QuestPass,
    }

    /// <summary>
    /// 性别类型
    /// </summary>
    public enum SexType
    {
        /// <summary>
        /// 男
        /// </summary>
        Male = 0,
        /// <summary>
        /// 女
        /// </summary>
        Female = 1,
    }

    /// <summary>
    /// 云购页签ID
    /// </summary>
    public enum ShopItemAccessLevelType
    {
        /// <summary>
        /// 无权限
        /// </summary>
        None,
        /// <summary>
        /// 门派身份
        /// </summary>
        SectJobTitle,
        /// <summary>
        /// 角色等级
        /// </summary>
        RoleLv,
        Position = SectJobTitle,
        CharacterLevel = RoleLv,

    }

    /// <summary>
    /// 云购刷新方式
    /// </summary>
    public enum ShopRefreshType
    {
        /// <summary>
        /// 游戏时间
        /// </summary>
        GameTime,
        /// <summary>
        /// 实际时间
        /// </summary>
        RealTime,
    }

    /// <summary>
    /// 耐力消耗类型
    /// </summary>
    public enum StaminaCostType
    {

        /// <summary>
        /// None is 0, the default, meaning no stamina cost. Move is 1 and Battle is 7.
        /// </summary>
        None,

        /// <summary>
        /// 移动
        /// </summary>
        Move,
        /// <summary>
        /// 徒手收集
        /// </summary>
        HandCollect,
        /// <summary>
        /// 伐木工具收集
        /// </summary>
        AxeCollect,
        /// <summary>
        /// 挖坑工具收集
        /// </summary>
        HoeCollect,
        /// <summary>
        /// 采矿工具收集
        /// </summary>
        PickCollect,
        /// <summary>
        /// 钓鱼工具收集
        /// </summary>
        FishingCollect,
        /// <summary>
        /// 战斗消耗
        /// </summary>
        Battle,

    }

    /// <summary>
    /// 移动类型
    /// </summary>
    public enum TrafficType
    {
        /// <summary>
        /// 走路
        /// </summary>
        Normal,
        /// <summary>
        /// 马车
        /// </summary>
        Gharry,
        /// <summary>
        /// Ship is 2, after Normal at 0 and Gharry at 1.
        /// </summary>
        Ship,
        /// <summary>
        /// 载具停在场景外
        /// </summary>
        OutsideScene,
        /// <summary>
        /// Names the player code uses: None is walking, Yifudiyaocha the ridden vehicle.
        /// </summary>
        None = Normal,
        Yifudiyaocha = Gharry,
    }
}
