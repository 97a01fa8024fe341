using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using DG.Tweening;
using Spine.Unity;
using Melvitor;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.BattleModels;

/// <summary>
/// A unit action record whose application is deferred by delay.
/// </summary>
public class FightUnitDataUpdate
{
    /// <summary>
    /// 延迟更新
    /// </summary>
    public float delay;
    public UnitActExInfo dataInfo;
    /// <summary>
    /// 是否是攻击
    /// </summary>
    public bool isAtk;
}

/// <summary>
/// 拉条的延迟相应
/// </summary>
public class FightUnitPullSpeed
{
    public float percent; //拉条的长度
    public FightHeadSpeed head; //拉条的头像
    public string floatMsg; //拉条的显示信息
}
/// <summary>
/// 怪物动作执行
/// </summary>
public class EmemyUnitActionCall
{
    //延迟时间
    public float delay;
    public string SkillId; //技能id
    public UnitProps AtkUnit; //我方单位 = 攻击方
    public UnitProps Target; //目标单位 = 受击方
    public OnEmemyUnitActionCall call;

}
