namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// 元素物类型
    /// </summary>
    public enum ItemElementTypes
    {
        /// <summary>
        /// The values are fixed at 0 to 5. Gold here is 0, whereas CharacterElementType.Gold is 1.
        /// Convert between the two by name.
        /// </summary>
        Gold = 0,
        Wood = 1,
        Water = 2,
        Fire = 3,
        Soil = 4,
        All = 5,

        /// <summary>
        /// Node has no explicit value and follows All, so it is 6.
        /// </summary>
        Node, // 无属性

        /// <summary>
        /// The earth element under the name some callers use for it; the same value as Soil.
        /// </summary>
        Earth = Soil,

        /// <summary>
        /// Light and Dark follow Node (7 and 8). No element value is kept for them.
        /// </summary>
        Light = 7,
        Dark = 8,
        /// <summary>
        /// ThornWood and Star follow Dark (9 and 10). They have no element effect.
        /// </summary>
        ThornWood,
        Star,
    }

    /// <summary>
    /// 药剂类型
    /// </summary>
    public enum ItemPotionTypes
    {
        /// <summary>
        /// Strong is 0, so an unset potion type reads as Strong. Exp is 11, and numbers follow
        /// position.
        /// </summary>
        Strong,
        Hp,
        HpMax,
        HpAdd,

        Mp,

        Atk,
        AtkAdd,

        Def,
        DefAdd,

        Speed,
        SpeedAdd,

        Exp,


    }

    /// <summary>
    /// 道具品阶
    /// </summary>
    public enum ItemRealm
    {
        /// <summary>
        /// None is 0. The named grades are fixed at 1 to 5, so their numbers do not change if
        /// members are reordered.
        /// </summary>
        None = 0,

        /// <summary>
        /// 人阶
        /// </summary>
        Ren = 1,

        /// <summary>
        /// 黄阶
        /// </summary>
        Huang = 2,

        /// <summary>
        /// 玄阶
        /// </summary>
        Xuan = 3,

        /// <summary>
        /// 地阶
        /// </summary>
        Di = 4,

        /// <summary>
        /// 天阶
        /// </summary>
        Tian = 5,


    }



    /// <summary>
    /// 物品标签类型
    /// </summary>
    public enum ItemTag
    {
        /// <summary>
        /// Equip is 4, Equip1 is 5 and Equip2 is 6 by position, and specific is fixed at 7. A new
        /// member inserted between Equip and specific would take 7 and clash with specific.
        /// </summary>
        None = 0,

        /// <summary>
        /// 采集工具
        /// </summary>
        gather = 1, // 采集工具

        /// <summary>
        /// 精炼工具
        /// </summary>
        Refine = 2, // 精炼工具

        /// <summary>
        /// 可消耗道具
        /// </summary>
        Usebel = 3, //可消耗道具

        /// <summary>
        /// 通用装备栏
        /// </summary>
        Equip = 4,  // 通用装备栏

        /// <summary>
        /// 装备栏武器
        /// </summary>
        Equip1, // 武器栏

        /// <summary>
        /// 装备栏防具
        /// </summary>
        Equip2, // 防具栏

        /// <summary>
        /// 特殊物品
        /// </summary>
        specific = 7, //特殊物品

        /// <summary>
        /// 战斗全属性生效
        /// </summary>
        Fight = 8, //战斗全属性生效

        /// <summary>
        /// 战斗任意一个属性生效
        /// </summary>
        Fight2 = 9, //战斗任意一个属性生效

    }

    /// <summary>
    /// 道具类型
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// None is 0, and lzlx_01 to lzlx_44 equal their suffix. For example, lzlx_44 is 44.
        /// </summary>
        None,
        /// <summary>
        /// 采集工具
        /// </summary>
        lzlx_01,
        /// <summary>
        /// 精炼工具
        /// </summary>
        lzlx_02,
        /// <summary>
        /// 特殊物品
        /// </summary>
        lzlx_03,
        /// <summary>
        /// 草
        /// </summary>
        lzlx_04,
        /// <summary>
        /// 木头
        /// </summary>
        lzlx_05,
        /// <summary>
        /// 石头
        /// </summary>
        lzlx_06,
        /// <summary>
        /// 种子
        /// </summary>
        lzlx_07,
        /// <summary>
        /// 食材
        /// </summary>
        lzlx_08,
        /// <summary>
        /// 器
        /// </summary>
        lzlx_09,
        /// <summary>
        /// 灵石
        /// </summary>
        lzlx_10,
        /// <summary>
        /// lzlx_11 to lzlx_16 are 11 to 16.
        /// </summary>
        lzlx_11,
        lzlx_12,
        lzlx_13,
        lzlx_14,
        lzlx_15,
        lzlx_16,
        /// <summary>
        /// 灵酒
        /// </summary>
        lzlx_17,
        /// <summary>
        /// 角色装备加成
        /// </summary>
        lzlx_18,
        lzlx_19,
        lzlx_20,
        lzlx_21,
        lzlx_22,
        /// <summary>
        /// 钥匙
        /// </summary>
        lzlx_23,
        lzlx_24,
        lzlx_25,
        lzlx_26,
        lzlx_27,
        lzlx_28,
        lzlx_29,
        lzlx_30,
        lzlx_31,
        lzlx_32,
        lzlx_33,
        lzlx_34,
        lzlx_35,
        lzlx_36,
        lzlx_37,
        lzlx_38,
        lzlx_39,
        lzlx_40,
        /// <summary>
        /// 盗贼副本体力
        /// </summary>
        lzlx_41,
        /// <summary>
        /// 盗贼副本次数
        /// </summary>
        lzlx_42,
        lzlx_43,
        /// <summary>
        /// 战斗消耗药剂
        /// </summary>
        lzlx_44,
        /// <summary>
        /// There is no lzlx_45, so from here the suffix and the value differ. lzlx_46 is 45,
        /// lzlx_47 is 46 and lzlx_48 is 47. Read these numbers from position, not from the name.
        /// </summary>
        lzlx_46,
        lzlx_47,
        /// <summary>
        /// 部落副本次数
        /// </summary>
        lzlx_48,
        /// <summary>
        /// lzlx_100 is 48 and lzlx_110 is 58.
        /// </summary>
        lzlx_100,
        lzlx_101,
        lzlx_102,
        lzlx_103,
        lzlx_104,
        lzlx_105,
        lzlx_106,
        lzlx_107,
        lzlx_108,
        lzlx_109,
        lzlx_110,

        /// <summary>
        /// end is 59, one past lzlx_110.
        /// </summary>
        end,
        /// <summary>
        /// The types below come after end (60 upward), so no value above moves.
        /// </summary>
        App,
        AttackCrystal,
        DefenceCrystal,
        Coin,
        DiamondManual,
        FlyHandbook,
        TaiYi,
        Tool,
    }

    /// <summary>
    /// 物品品质
    /// </summary>
    public enum QualityType
    {
        /// <summary>
        /// Gray is 0 and Gold is 5. Red and Colorful continue as 6 and 7.
        /// </summary>
        Gray = 0,
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Gold = 5,

        /// <summary>
        /// 红色
        /// </summary>
        Red,
        /// <summary>
        /// 彩色
        /// </summary>
        Colorful,
    }

    /// <summary>
    /// 恢复类型
    /// </summary>
    public enum RestoreType
    {
        /// <summary>
        /// RestoreType has only None, which is 0.
        /// </summary>
        None,

    }


}
