using System;
using System.Collections.Generic;
namespace ZalreRen.Models.BattleModels
{
    ///单选类型
    public enum UnitActType
    {
        ///攻击类型
        Atk = 0,
        ///治疗类型
        Recover = 3,
        ///增加buff
        AddBuff = 5,
        ///增加护盾
        AddShield = 4,
    }
    ///atk单选类型
    public enum AtkType
    {
        ///命中
        IsHit = 0,
        ///闪避
        Dodge = 1,
        ///暴击
        Crit = 2,
        ///坚韧
        Tenacity = 3,
        ///全灭
        DeadlyStrike = 4,
    }
    ///技能效果伤害类型
    [Serializable]
    public enum SkillDamageType
    {
        ///物理伤害
        PhysicsHurt = 0,
        ///灵法伤害
        MagicHurt = 1,
        ///真伤
        TrueHurt = 2,
        ///普通攻击
        Attack = 3,
        ///特殊角色追击系数
        SpecialParticular = 4,
        ///治疗
        Recover = 5,
        ///吸取
        MagicAfflux = 6,
        ///护盾伤害
        ShieldHurt = 7,
        ///驱散护盾伤害
        DispellShieldHurt = 8,
        ///复制自己并攻击
        CopyAttack = 9,
        ///复制自己并治疗
        CopyRecover = 10,
        ///增加buff
        AddBuff = 11,
        ///控制感知
        Control = 12,
        ///设置技能
        SetSkill = 13,
        ///增加行动力
        AddActionPoint = 15,
        ///设置控制感知
        SetControl = 14,
        ///死亡延迟
        DeadDelay = 16,
        ///设置行动与移动结束
        EndActMove = 17,
    }
    ///技能buff行动力类型
    public enum BuffActPointType
    {
        ///减少护盾
        ReduceShield = 0,
        ///清除BUFF
        ClearBuff = 1,
        ///增加行动力
        AddActionPoint = 2,
        ///额外伤害
        AdditionHurt = 3,
        ///增加属性
        AddAttribute = 4,
        ///增加护盾
        AddShield = 5,
        ///减少buff次数
        DelBuff = 6,
        ///重置buff次数
        ResetCount = 7,
        ///回复法力值
        AddMp = 8,
    }
    ///行动信息
    [Serializable]
    public class UnitActInfo
    {
        ///行动后的单位信息
        public UnitActExInfo AtkUnit;
        ///受攻击单位
        public List<UnitActExInfo> TargetUnit;
        ///行动类型
        public UnitActType Type;
    }
    ///行动信息
    [Serializable]
    public class UnitActInfoSort
    {
        ///攻击单位
        public UnitProps AtkUnit;
        ///技能
        public SkillInfo Skill;
        ///对象
        public List<UnitProps> Target;
        ///行动力
        public int ActPoint;
        ///道具栏Id
        public int NumRid;
        ///buff
        public BuffInfo Buff;
        ///技能动画信息
        public SkillInfo action;
    }
    ///单位动画信息
    [Serializable]
    public class UnitActExInfo
    {
        ///单位
        public UnitProps Unit;
        ///造成伤害类型
        public SkillDamageType Type;
        ///附带状态
        public string Buff;
        ///Buff类型
        public BuffActPointType BuffType;
        ///是否有buff
        public bool IsBuff;
        ///技能buff类型
        public string SkillBuffId;
        ///动画Id
        public string ActionId;
        ///是否是主角
        public bool isMainUnit;
        ///是否是技能
        public bool isSkill;
        ///是否控制
        public bool IsControl;
        ///参数
        public int TypeParam;
        ///坚韧冷却
        public int HuangtiaoCd;
        ///属性
        public AllAttrValue Attr;
        ///临时属性
        public List<AttrItem> TempAttr;
        ///再次行动
        public bool AgainAction;
        ///不扣除道具
        public bool isNotCostItem;
        ///技能类型顺序
        public List<int> SkillTypeSort = new List<int>();
    }
}
