namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 战斗单元行动阶段点
    /// </summary>
    public enum ActPointType
    {
        /// <summary>
        /// 无
        /// </summary>
        None, 

        /// <summary>
        /// 阶段点-出发-赛程结束
        /// </summary>
        Prewar,
        /// <summary>
        /// 阶段点-出发-准备结束
        /// </summary>
        Prewar1,
        /// <summary>
        /// 阶段点-出发-预留1
        /// </summary>
        Prewar2,

        /// <summary>
        /// 阶段点-行动开始-战斗单元开始行动
        /// </summary>
        ActStart,
        /// <summary>
        /// 阶段点-行动开始-[预留]
        /// </summary>
        ActStart1,
        
        /// <summary>
        /// 阶段点-攻击开始-攻击发起
        /// </summary>
        AtkStart,
        /// <summary>
        /// 阶段点-攻击开始-[预留]
        /// </summary>
        AtkStart1,
        
        /// <summary>
        /// 阶段点-攻击-[预留，用于计算回合数]
        /// </summary>
        Atk,
        /// <summary>
        /// 阶段点-攻击-[预留]
        /// </summary>
        Atk1,
        /// <summary>
        /// 阶段点-攻击-[预留]
        /// </summary>
        Atk2,

        /// <summary>
        /// 阶段点-攻击结束-[预留]
        /// </summary>
        AtkEnd,
        /// <summary>
        /// 阶段点-攻击结束-[预留]
        /// </summary>
        AtkEnd1,

        /// <summary>
        /// 阶段点-行动结束-战斗单元本轮行动结束
        /// </summary>
        ActEnd,
    }

    /// <summary>
    /// 战斗状态
    /// </summary>
    public enum BattleStatus
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 上场
        /// </summary>
        StepUp,

        /// <summary>
        /// 奔跑
        /// </summary>
        RunFor,

        /// <summary>
        /// 选择技能和目标
        /// </summary>
        SelectSkillAndTarget,

        /// <summary>
        /// 连击
        /// </summary>
        Combo,

        /// <summary>
        /// 执行
        /// </summary>
        CarryOut,

        /// <summary>
        /// 演出技能
        /// </summary>
        PlaySkill,

        /// <summary>
        /// 结算
        /// </summary>
        After,

        /// <summary>
        ///  角色的活动开始前
        /// </summary>
        ActBefore,

        /// <summary>
        ///  角色的活动结束
        /// </summary>
        ActEnd,

        /// <summary>
        /// 结算2
        /// </summary>
        After2,

        /// <summary>
        /// 替换
        /// </summary>
        Change,


        /// <summary>
        /// 结束
        /// </summary>
        BattleEnd,


    }


    /// <summary>
    /// BuffAp类型
    /// </summary>
    public enum BuffActPointType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// BuffAp-创建
        /// </summary>
        Create, // Buff创建
        /// <summary>
        /// BuffAp-增加
        /// </summary>
        Add, // 战斗单位获得Buff 
        /// <summary>
        /// BuffAp-减少
        /// </summary>
        Reduce, // 消耗Buff的生命
        /// <summary>
        /// BuffAp-替代
        /// </summary>
        Replace, // Buff替换
        /// <summary>
        /// BuffAp-触发
        /// </summary>
        Trigger, // Buff触发
        /// <summary>
        /// BuffAp-移出
        /// </summary>
        Remove,  // Buff消失
        /// <summary>
        /// BuffAp-更新
        /// </summary>
        Update,  // Buff更新

        /// <summary>
        /// BuffAp-更新额外数据
        /// </summary>
        UpdateCondData,
    }


    /// <summary>
    /// Buff条件
    /// </summary>
    public enum BuffCleanCond
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 普攻出发
        /// </summary>
        Atk,

        /// <summary>
        /// 施放技能出发
        /// </summary>
        Skill,

        /// <summary>
        /// 受到伤害触发
        /// </summary>
        Damage,
    }

    /// <summary>
    /// Buff标记类型
    /// </summary>
    public enum BuffFlagType
    {
        /// <summary>
        /// None is 0 and is the default value of an unset BuffFlagType field. ApCost is 1 and
        /// DrugCost is 2.
        /// </summary>
        None,

        /// <summary>
        /// 消耗战斗单位的Ap值
        /// </summary>
        ApCost,

        /// <summary>
        /// 消耗战斗单位的药剂
        /// </summary>
        DrugCost,

        /// <summary>
        /// 阶段点-增益
        /// </summary>
        End,


    }

    /// <summary>
    /// Buff类型
    /// </summary>
    public enum BuffType
    {
        /// <summary>
        /// None is 0, the default for an unset field, so a freshly created buff has no category
        /// until one is assigned.
        /// </summary>
        None,
        /// <summary>
        /// 增益
        /// </summary>
        Buff,
        /// <summary>
        /// 减益
        /// </summary>
        Debuff,
        /// <summary>
        /// 控制
        /// </summary>
        Control,

        /// <summary>
        /// 持续
        /// </summary>
        Sustain,

        /// <summary>
        /// 状态效果隐藏
        /// </summary>
        Hide,

        /// <summary>
        /// End is the last member and is 6, one past Hide. New categories go before it so that End
        /// stays above every real value. End is not a category itself.
        /// </summary>
        End,

    }

    /// <summary>
    /// Buff出发条件
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// None is 0. It is the value a condition field holds when it is left unset.
        /// </summary>
        None,

        /// <summary>
        /// 备战期间
        /// </summary>
        Prewar,

        /// <summary>
        /// 战斗中
        /// </summary>
        Battleing,

        /// <summary>
        /// 一回合结束后
        /// </summary>
        ActEnd,
    }

    /// <summary>
    /// 战斗目标类型-方
    /// </summary>
    public enum ImpactTargetEnemyMy
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 全部
        /// </summary>
        All,

        /// <summary>
        /// 本队伍
        /// </summary>
        Team,

        /// <summary>
        /// 敌队伍
        /// </summary>
        Enemy,

        /// <summary>
        /// 自己
        /// </summary>
        Myself,

        /// <summary>
        /// 本队伍排除自己
        /// </summary>
        TeamNoMe,

    }

    /// <summary>
    /// 技能搜索类型-范围
    /// </summary>
    public enum ImpactTargetScope
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 随机
        /// </summary>
        Rand,
        /// <summary>
        /// 死亡
        /// </summary>
        Death,
        /// <summary>
        /// 金系侧的角色
        /// </summary>
        Gold,
        /// <summary>
        /// 木系侧部角色
        /// </summary>
        Wood,
        /// <summary>
        /// 水系侧部角色
        /// </summary>
        Water,
        /// <summary>
        /// 火系侧部角色
        /// </summary>
        Fire,
        /// <summary>
        /// 土系侧部角色
        /// </summary>
        Soil,
        /// <summary>
        /// 仅自己
        /// </summary>
        Myself,
        /// <summary>
        /// 排除自己
        /// </summary>
        NoMe,
        /// <summary>
        /// 携带异常状态的角色
        /// </summary>
        CarryAbnormal,
        /// <summary>
        /// 携带异常状态的角色，并清除异常状态
        /// </summary>
        CarryAbnormalAndClean,
        /// <summary>
        /// 同族不受控制
        /// </summary>
        ClanNoControl,
        /// <summary>
        /// 最低生命值最高的角色
        /// </summary>
        HpMax,
        /// <summary>
        /// 最低生命值最低的角色
        /// </summary>
        HpMin,
        /// <summary>
        /// 最佳攻击值最高的角色
        /// </summary>
        AtkMax,
        /// <summary>
        /// 最佳攻击值最低的角色
        /// </summary>
        AtkMin,
        /// <summary>
        /// 最低防御值最低的角色
        /// </summary>
        DefMin,
        /// <summary>
        /// 最佳防御值最高的角色
        /// </summary>
        DefMax,
        /// <summary>
        /// 最佳防御值最高的角色
        /// </summary>
        SpeedMax,
        /// <summary>
        /// 最佳防御值最低的角色
        /// </summary>
        SpeedMin,

    }

    /// <summary>
    /// 效果类型
    /// </summary>
    public enum ImpactType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
    }

    /// <summary>
    /// 参考点的类型
    /// </summary>
    public enum RefObjType
    {
        /// <summary>
        /// None is 0 and AppointPos is 1.
        /// </summary>
        None,
        AppointPos,

        /// <summary>
        /// These positional members take 2 to 4 and keep their implicit order. beAtkUnitPos starts
        /// with a lower-case letter, so lookups by name must match that exact spelling.
        /// </summary>
        AtkUnitPos,
        beAtkUnitPos,
        CentrePos,

        /// <summary>
        /// These unit-based members take 5 to 8. They come after the positional ones, so any
        /// reordering changes the numbers client and server exchange.
        /// </summary>
        AtkUnit,
        AtkUnitBelow,
        BeAtkUnit,
        BeAtkUnitBelow,

    }

    /// <summary>
    /// 技能伤害类型
    /// </summary>
    public enum SkillDamageType
    {

        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// Atk伤害
        /// </summary>
        AtkDamage,

        /// <summary>
        /// 真实伤害
        /// </summary>
        TrueDamage,

        /// <summary>
        /// 破甲伤害
        /// </summary>
        ArmourDamage,

        /// <summary>
        /// 异常损伤
        /// </summary>
        AbnormalDamage,

        /// <summary>
        /// 分解损伤
        /// </summary>
        FentanDamage,

        /// <summary>
        /// 真气恢复
        /// </summary>
        RecoverHp,

        /// <summary>
        /// 护盾
        /// </summary>
        Shield,

        /// <summary>
        /// 内力恢复
        /// </summary>
        RecoverLife,

        /// <summary>
        /// 净化
        /// </summary>
        Purification,

        /// <summary>
        /// 增加角色的属性值
        /// </summary>
        AddAttr,

        /// <summary>
        /// 增加临时属性值
        /// </summary>
        AddTempAttr,

        /// <summary>
        /// 改变临时攻击增幅属性值
        /// </summary>
        ChangeTempAtkAttr,

        /// <summary>
        /// 清除属性
        /// </summary>
        RemoveAttr,

        /// <summary>
        /// 控制
        /// </summary>
        Control,

        /// <summary>
        /// 增加行动值
        /// </summary>
        AddActPoint,

        /// <summary>
        /// 增加招式熟悉值
        /// </summary>
        AddTacticsExp,

        /// <summary>
        /// Buff
        /// </summary>
        Buff,

        /// <summary>
        /// 领域
        /// </summary>
        Domanial,

        /// <summary>
        /// 拉动速度
        /// </summary>
        PullSpeed,

        /// <summary>
        /// 金系侧的角色
        /// </summary>
        GoldHarm,

        /// <summary>
        /// 木系侧的角色
        /// </summary>
        WoodHarm,

        /// <summary>
        /// 水系侧的角色
        /// </summary>
        WaterHarm,

        /// <summary>
        /// 火系侧的角色
        /// </summary>
        FireHarm,

        /// <summary>
        /// 土系侧的角色
        /// </summary>
        SoilHarm,




    }

    /// <summary>
    /// 技能效果执行方-类型
    /// </summary>
    public enum SkillEffectActType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 我是攻击方
        /// </summary>
        WetoI,
        /// <summary>
        /// 我这边
        /// </summary>
        WeGo,
        /// <summary>
        /// 对方
        /// </summary>
        EnemyGo,

        /// <summary>
        /// 我方受到伤害将附带此效果
        /// </summary>
        SeftDamage,
        /// <summary>
        /// 我方受到伤害时，触发这条效果
        /// </summary>
        WeDamage,
        /// <summary>
        /// 敌方受到伤害时，触发这条效果
        /// </summary>
        EnemyDamage,

        /// <summary>
        /// End is 7, one past EnemyDamage. It sits last so that new actor types can go before it
        /// and every real value stays below End.
        /// </summary>
        End,

    }

    /// <summary>
    /// 技能伤害类型
    /// </summary>
    public enum SkillEffectType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 普通攻击
        /// </summary>
        NormalAttack,

        /// <summary>
        /// 普通攻击1
        /// </summary>
        NormalAttack1,

        /// <summary>
        /// 普通攻击2
        /// </summary>
        NormalAttack2,

        /// <summary>
        /// 普通攻击3
        /// </summary>
        NormalAttack3,

        /// <summary>
        /// 普通攻击4
        /// </summary>
        NormalAttack4,

        /// <summary>
        /// 吸真气
        /// </summary>
        VampireHp,

        /// <summary>
        /// 真气恢复
        /// </summary>
        RecoverHp,

        /// <summary>
        /// 护盾设置
        /// </summary>
        SetShield,

        /// <summary>
        /// 内力恢复
        /// </summary>
        RecoverLife,
        /// <summary>
        /// Buff
        /// </summary>
        Buff,

        /// <summary>
        /// 控制
        /// </summary>
        Control,
    }

    /// <summary>
    /// 技能类型
    /// </summary>
    public enum SkillType
    {
        /// <summary>
        /// 普通攻击
        /// </summary>
        Normal,
        /// <summary>
        /// 武功
        /// </summary>
        Main,
        /// <summary>
        /// Main1, Main2 and Main3 have no comments. Normal is 0 because SkillType has no None, so
        /// Main is 1 and these three are 2 to 4. Spec is 5 and Combo is 6. Inserting anything above
        /// these members shifts every later skill type.
        /// </summary>
        Main1,
        Main2,
        Main3,
        /// <summary>
        /// 奇招
        /// </summary>
        Spec,
        /// <summary>
        /// 连携
        /// </summary>
        Combo,

        /// <summary>
        /// 被动
        /// </summary>
        Passive,

        /// <summary>
        /// 心法被动
        /// </summary>
        GongPassive,

        /// <summary>
        /// 命格被动
        /// </summary>
        DestinyPassive,

        /// <summary>
        /// 装备被动
        /// </summary>
        EquipPassive,

        /// <summary>
        /// Passive skills that add attributes: the Passive category under the name the character
        /// code checks it by.
        /// </summary>
        PassiveAddPro = Passive,

    }

    /// <summary>
    /// 目标类型
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// 多个自动搜索
        /// </summary>
        Default,
        /// <summary>
        /// 轮流选择
        /// </summary>
        ActiveSelect,

        /// <summary>
        /// 被击会自动触发
        /// </summary>
        PassiveDefault,

        /// <summary>
        /// 被击可能触发会轮流选择
        /// </summary>
        PassiveSelect,

        /// <summary>
        /// 轮流选择，不记忆
        /// </summary>
        ActiveSelectNoSave,

        /// <summary>
        /// 属性绑定
        /// </summary>
        PassiveDefaultNoSave,

        /// <summary>
        /// 被动绑定军阵
        /// </summary>
        PassiveSelectSave,

    }

    /// <summary>
    /// 执行的类型
    /// </summary>
    public enum UnitActType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 攻击
        /// </summary>
        Atk,
        /// <summary>
        /// 受伤
        /// </summary>
        BeInjured,
        /// <summary>
        /// 气血恢复
        /// </summary>
        RecoverHp,
        /// <summary>
        /// 护盾设置
        /// </summary>
        SetShield,
        /// <summary>
        /// buff
        /// </summary>
        Buff,
        /// <summary>
        /// 反击
        /// </summary>
        BeatBack,


        /// <summary>
        /// 内力恢复
        /// </summary>
        Regain,
    }
}
