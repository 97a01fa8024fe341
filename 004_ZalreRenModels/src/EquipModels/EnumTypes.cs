namespace ZalreRen.Models.EquipModels
{
    /// <summary>
    /// 装备位置
    /// </summary>
    public enum EquipLocation
    {
        /// <summary>
        /// 武器
        /// </summary>
        Pos_0,
        /// <summary>
        /// 衣服
        /// </summary>
        Pos_1,
        /// <summary>
        /// 裤子
        /// </summary>
        Pos_2,
        /// <summary>
        /// 鞋子
        /// </summary>
        Pos_3,

        /// <summary>
        /// Pos_4 to Pos_10 are 4 to 10. They have no comments, unlike Pos_0 to Pos_3.
        /// </summary>
        Pos_4,

        Pos_5,

        Pos_6,

        Pos_7,

        Pos_8,

        Pos_9,
        Pos_10,

        /// <summary>
        /// None is last and equals 11, not 0. An unset EquipLocation field therefore reads as
        /// Pos_0, the weapon slot. To mean no slot, a field must be set to None explicitly.
        /// </summary>
        None,
        /// <summary>
        /// The bounds the tips use to tell equipment from other items: Cuirass is the first slot and
        /// Max one past the last (the same value as None).
        /// </summary>
        Cuirass = Pos_0,
        Max = None,
    }

    /// <summary>
    /// 道具，装备，装饰类型
    /// </summary>
    public enum EquipType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 工具
        /// </summary>
        Tool,
        /// <summary>
        /// 装备
        /// </summary>
        Equip,
        Decorations,

        End,
    }


}
