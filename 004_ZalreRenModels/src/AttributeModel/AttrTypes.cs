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
    }
}
