namespace ZalreRen.Models.RefineEffectModel
{
    /// <summary>
    /// 物品动作类型
    /// </summary>
    public enum ItemUseActionType
    {
        /// <summary>
        /// 移除迷失森林毒雾点
        /// </summary>
        RemovePoisonCloud,
    }

    /// <summary>
    /// 精炼配置表动作类型
    /// </summary>
    public enum RefineTypes
    {
      /// <summary>
      /// Collect is 0 and Essential is 8. These values follow position, so the trailing notes only
      /// describe meaning.
      /// </summary>
      Collect    // 采集物-碎片1转碎片2
    , CollectCount  // 采集-碎片2更新
    , HandCollect
    , HandCollectCount
    , Essence //结晶
    , Compound // 合成
    , RingInto // 转入
    , Copy   // 复刻
    , Essential  // 素材
    }
}
