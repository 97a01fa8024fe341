namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 妖魔化等级类型
    /// </summary>
    public enum DemonizationLevelType
    {
        /// <summary>
        /// 人类，c0c3da
        /// </summary>
        Lv1,
        /// <summary>
        /// 黑人白面，81a29c
        /// </summary>
        Lv2,
        /// <summary>
        /// 妖魔-灰煞，48547b
        /// </summary>
        Lv3,

    }


    /// <summary>
    /// 地图区域类型
    /// </summary>
    public enum MapAreaType
    {
        /// <summary>
        ///  普通 
        /// </summary>
        Normal,
        /// <summary>
        ///  毒瘴 
        /// </summary>
        PoisonCloud,
        /// <summary>
        /// 剧情/关键区域
        /// </summary>
        KeyArea,
        /// <summary>
        /// 搭乘区域1
        /// </summary>
        TaxiingOne,
        /// <summary>
        /// 搭乘区域2
        /// </summary>
        TaxiingTwo,
        /// <summary>
        /// 当前区域内
        /// </summary>
        InCurTerr,
        /// <summary>
        /// Names the map code uses: Zero and Default are the plain area (Zero as "any type" in area
        /// lookups), Poison and PoisoningCloud the poison cloud, horseArea and FishingSpotArea the two
        /// riding areas.
        /// </summary>
        Zero = Normal,
        Default = Normal,
        Poison = PoisonCloud,
        PoisoningCloud = PoisonCloud,
        horseArea = TaxiingOne,
        FishingSpotArea = TaxiingTwo,
    }

    /// <summary>
    /// 物件MapLoction类型
    /// </summary>
    public enum MapLocationType
    {
        /// <summary>
        /// 图像
        /// </summary>
        Material,

        /// <summary>
        /// 掉落物
        /// </summary>
        Drop,

        /// <summary>
        /// 怪
        /// </summary>
        Monster,
        /// <summary>
        /// 门派角色
        /// </summary>
        Npc,

        /// <summary>
        /// 关键点
        /// </summary>
        Key,
        /// <summary>
        /// 传送门
        /// </summary>
        NextMap,

        /// <summary>
        /// 普通
        /// </summary>
        Normal,
        /// <summary>
        /// 无 (a cell without a map block)
        /// </summary>
        None,
        /// <summary>
        /// 地面
        /// </summary>
        Ground,
        /// <summary>
        /// 不可行走
        /// </summary>
        UnWalkable,
        /// <summary>
        /// Names the map managers use for the key points and the portals.
        /// </summary>
        MapKey = Key,
        KeyPos = Key,
        NextMapPoint = NextMap,
    }

    /// <summary>
    /// 怪物状态
    /// </summary>
    public enum MonsterAiState
    {
        /// <summary>
        /// Standby is 0, so an unset state reads as Standby. RunAway is 4.
        /// </summary>
        Standby,
        Patrol,
        Pursuit,
        GoBack,
        RunAway,
    }

}
