using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.ZoneModel;

namespace ZalreRen
{
    /// <summary>
    /// Called when the player leaves a finished fight: the fight's zone, whether it was won, and
    /// the units' hp at the end.
    /// </summary>
    public delegate void OnFightEndCall(ZoneInfo FbInfo, bool isWin, List<UnitHp> hps);

    /// <summary>
    /// Which total of a SimpleMeterUnit a fight action adds to.
    /// </summary>
    public enum SimpleMeterType
    {
        /// <summary>
        /// 攻击
        /// </summary>
        Atk,
        /// <summary>
        /// 被打
        /// </summary>
        BeAtk,
        /// <summary>
        /// 治疗
        /// </summary>
        Cure,
    }
}
