using Melvitor;

namespace ZalreRen.Models.AttributeModel
{
    /// <summary>
    /// Attribute kinds. Members have implicit values in declaration order, starting at 0, so
    /// inserting or reordering members shifts every later value. Add new members at the end only.
    /// </summary>
    public enum AttrTypes
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None,

        /// <summary>
        /// 生命
        /// </summary>
        Hp,
        /// <summary>
        /// 内力
        /// </summary>
        Mp,
        /// <summary>
        /// 攻击
        /// </summary>
        Atk,
        /// <summary>
        /// 防御
        /// </summary>
        Def,
        /// <summary>
        /// 速度
        /// </summary>
        Speed,
        /// <summary>
        /// 命中率
        /// </summary>
        HitRate,
        /// <summary>
        /// 闪避率
        /// </summary>
        MissRate,
        /// <summary>
        /// 暴击率
        /// </summary>
        CirtRate,
        /// <summary>
        /// 暴击抵抗率
        /// </summary>
        CirtSubRate,
        /// <summary>
        /// 暴击伤害系数
        /// </summary>
        CirtDamRate,
        /// <summary>
        /// 暴击伤害减免系数
        /// </summary>
        CirtDamSubRate,

        /// <summary>
        /// 物理类增伤率
        /// </summary>
        PhyAddRate,
        /// <summary>
        /// 金系类增伤率
        /// </summary>
        GoldAddRate,
        /// <summary>
        /// 木系类增伤率
        /// </summary>
        WoodAddRate,
        /// <summary>
        /// 水系类增伤率
        /// </summary>
        WaterAddRate,
        /// <summary>
        /// 火系类增伤率
        /// </summary>
        FireAddRate,
        /// <summary>
        /// 土系类增伤率
        /// </summary>
        SoilAddRate,

        /// <summary>
        /// 物理类减伤率
        /// </summary>
        PhySubRate,
        /// <summary>
        /// 金系类减伤率
        /// </summary>
        GoldSubRate,
        /// <summary>
        /// 木系类减伤率
        /// </summary>
        WoodSubRate,
        /// <summary>
        /// 水系类减伤率
        /// </summary>
        WaterSubRate,
        /// <summary>
        /// 火系类减伤率
        /// </summary>
        FireSubRate,
        /// <summary>
        /// 土系类减伤率
        /// </summary>
        SoilSubRate,
        /// <summary>
        /// 额外伤害增幅系数
        /// </summary>
        DamageAddRate,

        /// <summary>
        /// 易感率
        /// </summary>
        VulnerabilityRate,
        /// <summary>
        /// 负面效果抵抗率
        /// </summary>
        DamageSubRate,

        /// <summary>
        /// 控制系抵抗率
        /// </summary>
        ControlSubRate,
        /// <summary>
        /// 异常控制率
        /// </summary>
        AbnormalRate,
        /// <summary>
        /// 异常控制抵抗率
        /// </summary>
        AbnormalSubRate,
        /// <summary>
        /// 眩晕控制率
        /// </summary>
        DizzinessRate,
        /// <summary>
        /// 眩晕控制抵抗率
        /// </summary>
        DizzinessSubRate,
        /// <summary>
        /// 冰冻控制率
        /// </summary>
        FreezeRate,
        /// <summary>
        /// 冰冻控制抵抗率
        /// </summary>
        FreezeSubRate,
        /// <summary>
        /// 石化控制率
        /// </summary>
        FossilizationRate,
        /// <summary>
        /// 石化控制抵抗率
        /// </summary>
        FossilizationSubRate,
        /// <summary>
        /// 睡眠控制率
        /// </summary>
        SleepRate,
        /// <summary>
        /// 睡眠控制抵抗率
        /// </summary>
        SleepSubRate,
        /// <summary>
        /// 魅惑控制率
        /// </summary>
        CharmRate,
        /// <summary>
        /// 魅惑控制抵抗率
        /// </summary>
        CharmSubRate,
        /// <summary>
        /// 麻痹控制率
        /// </summary>
        ParalysisRate,
        /// <summary>
        /// 麻痹控制抵抗率
        /// </summary>
        ParalysisSubRate,

        /// <summary>
        /// 伤害护盾
        /// </summary>
        DamageShield,
        /// <summary>
        /// 伤害护盾最大值
        /// </summary>
        DamageShieldMax,
        /// <summary>
        /// 伤害护盾冷却时间
        /// </summary>
        DamageShieldCD,
        /// <summary>
        /// 伤害护盾减免概率
        /// </summary>
        DamageShieldSubRate,
        /// <summary>
        /// 伤害护盾异常状态减免概率
        /// </summary>
        DamageShieldAbnormalSubRate,

        /// <summary>
        /// 破甲效果
        /// </summary>
        RendArmor,

        /// <summary>
        /// 技能效果加成
        /// </summary>
        SkillAdd,
        /// <summary>
        /// 技能强化概率
        /// </summary>
        SkillRate,
        /// <summary>
        /// 持续伤害效果比率
        /// </summary>
        EventuallyDamageRate,
        /// <summary>
        /// 持续伤害效果抵抗
        /// </summary>
        EventuallyDamageSubRate,
        /// <summary>
        /// 异常伤害效果比率
        /// </summary>
        AbnormalDamageRate,
        /// <summary>
        /// 异常伤害效果抵抗
        /// </summary>
        AbnormalDamageSubRate,
        /// <summary>
        /// 灼烧的伤害效果比率
        /// </summary>
        BurnDamageRate,
        /// <summary>
        /// 流血的伤害效果比率
        /// </summary>
        BleedDamageRate,
        /// <summary>
        /// 中毒的伤害效果比率
        /// </summary>
        ToxicDamageRate,

        /// <summary>
        /// 无视防御
        /// </summary>
        IgnoreDefe,
        /// <summary>
        /// 无视防御率
        /// </summary>
        IgnoreDefeRate,
        /// <summary>
        /// 吸血效果比率
        /// </summary>
        VampireRate,
        /// <summary>
        /// 回复蓝回血效果比率
        /// </summary>
        BackHealthRate,

        /// <summary>
        /// 气血回复效果比率
        /// </summary>
        LifeRegenerationRate,
        /// <summary>
        /// 气血回复效果负面抵抗率
        /// </summary>
        LifeRegenerationSubRate,

        /// <summary>
        /// 护盾获得率
        /// </summary>
        ShieldRate,
        /// <summary>
        /// 护盾获得效果
        /// </summary>
        ShieldPotent,

        /// <summary>
        /// 真实伤害概率
        /// </summary>
        RealDamage,


        /// <summary>
        /// 最大HP
        /// </summary>
        HpMax,
        /// <summary>
        /// 最大Mp
        /// </summary>
        MpMax,
        /// <summary>
        /// 当前护盾值
        /// </summary>
        Shield,
        /// <summary>
        /// 最大护盾值
        /// </summary>
        ShieldMax,

        /// <summary>
        /// Hp千分比
        /// </summary>
        HpRate,
        /// <summary>
        /// Mp千分比
        /// </summary>
        MpRate,
        /// <summary>
        /// 攻击千分比
        /// </summary>
        AtkRate,
        /// <summary>
        /// 防御千分比
        /// </summary>
        DefRate,
        /// <summary>
        /// 速度千分比
        /// </summary>
        SpeedRate,


        #region 武侠属性

        /// <summary>
        /// 体魄，决定Hp上限
        /// </summary>
        Fitness,
        /// <summary>
        /// 福缘，无用属性
        /// </summary>
        Lucky,
        /// <summary>
        /// 正义，决定被动技是否满足出招25%上限
        /// </summary>
        Justice,
        /// <summary>
        /// 邪恶，决定被动技是否满足出招25%上限
        /// </summary>
        Evil,
        /// <summary>
        /// 名望
        /// </summary>
        Reputation,
        /// <summary>
        /// 魅力
        /// </summary>
        Charm,

        /// <summary>
        /// 残血状态下的Hp值
        /// </summary>
        PsMax,

        #endregion

        #region 五行属性

        /// <summary>
        /// The five element values run Gold, Wood, Water, Fire, Soil, the same order as
        /// CharacterElementType and ItemElementTypes. None of these members has an explicit value,
        /// so every number here comes from position. Adding or removing a member anywhere above
        /// shifts all of them, and any stored or transmitted AttrTypes number then points at a
        /// different attribute. Client and server must therefore be rebuilt together after any
        /// change to this list.
        /// </summary>
        EleGold,
        EleWood,
        EleWater,
        EleFire,
        EleSoil,

        /// <summary>
        /// The MaxAdd group keeps the same five-element order as the group just above, so each
        /// EleXMaxAdd sits exactly five places after its EleX. For example, EleGoldMaxAdd is
        /// EleGold plus 5, and EleSoilMaxAdd is EleSoil plus 5. Code that turns one into the other
        /// by adding or subtracting 5 only works while both groups stay adjacent, the same length
        /// and in the same order. Insert new members after EleSoilMaxAdd rather than between or
        /// inside these two groups.
        /// </summary>
        EleGoldMaxAdd,
        EleWoodMaxAdd,
        EleWaterMaxAdd,
        EleFireMaxAdd,
        EleSoilMaxAdd,

        #endregion

        // The members below come from the other AttrTypes list of the first commit. They are
        // appended at the end so that every member above keeps its value.

        /// <summary>
        /// 攻击力
        /// </summary>
        AttackPower,
        /// <summary>
        /// 防御力
        /// </summary>
        Defense,
        /// <summary>
        /// 暴击倍率
        /// </summary>
        CrossRate,
        /// <summary>
        /// 暴击防御
        /// </summary>
        DefenseCrossRate,
        /// <summary>
        /// 暴击概率
        /// </summary>
        CrossProbability,
        /// <summary>
        /// 爆器加成
        /// </summary>
        DamageBoost,
        /// <summary>
        /// 晓眸加成
        /// </summary>
        SpriteBoost,
        /// <summary>
        /// 体力上限
        /// </summary>
        BloodMax,
        /// <summary>
        /// 法力上限
        /// </summary>
        ManaMax,
        /// <summary>
        /// 气势上限
        /// </summary>
        AngerMax,
        /// <summary>
        /// 生气上限
        /// </summary>
        AnimaMax,
        /// <summary>
        /// 气势生成速度
        /// </summary>
        AngerGenSpeed,
        /// <summary>
        /// 生气生成速度
        /// </summary>
        AnimaGenSpeed,
        /// <summary>
        /// 移动速度
        /// </summary>
        MoveSpeed,
        /// <summary>
        /// 移动距离
        /// </summary>
        MoveDistance,
        /// <summary>
        /// 恢复速度
        /// </summary>
        BackSpeed,
        /// <summary>
        /// 恢复系数
        /// </summary>
        BackRatio,
        /// <summary>
        /// 战力
        /// </summary>
        Power,
        /// <summary>
        /// 气势增益
        /// </summary>
        AngerBonus,
        /// <summary>
        /// 体力上限
        /// </summary>
        MAX_SP,
        /// <summary>
        /// 强化
        /// </summary>
        POWERING,
        /// <summary>
        /// 熟练度
        /// </summary>
        PROF,
        /// <summary>
        /// 物理攻击
        /// </summary>
        PHY_ATTACK,
        /// <summary>
        /// 载具在场景外
        /// </summary>
        OutsideScene,
        /// <summary>
        /// 怪物抗性（图鉴）
        /// </summary>
        wMatching,
        sMatching,
        yMatching,
        zMatching,
        oMatching,
        hMatching,
    }
}
