using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// SkillEffectInfo.EffectType of the effects a buff triggers. The numbers are the ones
    /// BattleFeatures.GetEffectTypeAction and ActEffectTypeDistribute dispatch on, matched by the
    /// handler each case calls.
    /// </summary>
    public enum SkillEffType
    {
        NORMAL_ATK = 100,
        ATTR_ATK = 200,
        TEMP_ATK = 202,
        OT_DAMAGE_ATK = 300,
        REAL_DAMAGE_ATK = 301,
        BUFF = 400,
        END_RECOVER_HP = 500,
        EXTRACTION_NUMBER_RECOVER_HP = 501,
        RECOVER_DAMAGE_HP = 502,
        START_RECOVER_HP = 600,
        TEMP_ADD_ATTR = 700,
        UNIT_ADD_ACT_POINT = 1100,
        UNIT_ADD_TACTICS_EXP = 1101,
        DAMAGE_REMOVE_BUFF = 1200,
        PULL_UP_SPEED_BAR = 1300,
        RECOVER_DAMAGE_HP_MAX_PERCENT = 1400,
        RECOVER_HP_MAX_PERCENT = 1500,
        AGAIN_ACTION = 1600,
        UNIT_ADD_TEMP_ATTR = 1700,
        REPELLENT_UNIT_BUFF = 1900,
        REPELLENT_UNIT_DEBUFF = 1901,
        REPELLENT_UNIT_CONTROL_DEF_BUFF = 1902,
        REPELLENT_COUNT_DEF_BUFF = 1903,
        /// <summary>
        /// Share of another action's damage (FentanAtkSkill); no dispatcher names its number, so it
        /// takes the free slot between the 31xx and 33xx special attacks.
        /// </summary>
        AMMO_DAMAGE_PERCENT = 3200,
        TRANSFER_BUFF = 3800,
    }

    /// <summary>
    /// EffectType of the effects inside a buff's own effect group (SetUnitBuff.SetBuffType): only
    /// the shield (900, as in SetUnitBuffEx) acts there, the others are skipped.
    /// </summary>
    public enum SkillEffect
    {
        /// <summary>
        /// Attach a buff on hit.
        /// </summary>
        BuffTrigger = 401,
        BeAtkShield = 900,
        BeAtkEx_src_AtkCount = 1001,
        BeAtkEx_src_DmgRate_HihtChance = 1002,
        BeAtkEx_src_Atk = 1003,
        BeAtkEx_tar_Atk = 1004,
        BeAtkEx_tar_MaxHp = 1005,
        BeAtkEx_tar_MissingHp = 1006,
    }

    /// <summary>
    /// ActType that SkillBase.GetPassiveSkillEffectList filters passive effects by.
    /// </summary>
    public enum PassiveSkillType
    {
        /// <summary>
        /// The unit's own effects when it acts.
        /// </summary>
        TriggerOnceType = 1,
        /// <summary>
        /// Effects of the unit that is hit.
        /// </summary>
        BeTouchType = 4,
    }

    /// <summary>
    /// ActPoint windows of the buff effects that fire when a unit is hit: living units use
    /// 6000-9000, dead units 14000-15000 (the Max values are one past the window).
    /// </summary>
    public enum TriggerBuffIndex
    {
        其他单位被攻击或死亡触发buff则 = 6000,
        其他单位被攻击或死亡触发buff则Max = 9001,
        角色死亡触发技能或Buff = 14000,
        角色死亡触发技能或Buffmax = 15001,
    }

    /// <summary>
    /// BuffInfo.IsAbnormal kinds whose damage is credited to the stronger of the buff's giver and
    /// the current caster.
    /// </summary>
    public enum AbnormalBuffType
    {
        AbnormalBuffType_3 = 3,
        AbnormalBuffType_4 = 4,
        AbnormalBuffType_5 = 5,
    }

    /// <summary>
    /// SkillInfo.Type groups with their own combo frame art.
    /// </summary>
    public enum SkillCategory
    {
        /// <summary>
        /// 奇招
        /// </summary>
        LimitSkill = SkillType.Spec,
        /// <summary>
        /// 连携
        /// </summary>
        SceneSkill = SkillType.Combo,
    }
}
