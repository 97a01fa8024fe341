using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Per-role red point offsets of the level page (added to ROLE_INDEX_INTERVAL * roleIndex),
    /// named by the RedPointType slot they stand for.
    /// </summary>
    public enum RedPointId
    {
        /// <summary>
        /// 境界-突破: the break-through button.
        /// </summary>
        RoleLvUpEvent = RedPointType.JingjieTupo,
        /// <summary>
        /// 属性-经验: the experience material bag.
        /// </summary>
        RoleLvUnlockMatGEvent = RedPointType.JingjieJingyan,
    }

    public static class GameEnums
    {
        public enum GameEvent
        {
            /// <summary>
            /// 境界-突破: the break materials changed.
            /// </summary>
            BreakMaterialChange = RedPointType.JingjieTupo,
        }
    }

    public static class GameEnum
    {
        public enum UIModelTypes
        {
            /// <summary>
            /// 功法-修习: a skill to study (the same slot SkillInfoChangePage reads as + 15).
            /// </summary>
            Role_WordSkill = RedPointType.GongfaXuexi,
        }
    }
}
