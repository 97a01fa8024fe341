namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// Saturation is 0, Scarcity is 1 and VeryShort is 2.
    /// </summary>
    public enum MaterialNeedType
    {
        /// <summary>
        /// 充足
        /// </summary>
        Saturation,
        /// <summary>
        /// 紧缺
        /// </summary>
        Scarcity,
        /// <summary>
        /// 特别紧缺
        /// </summary>
        VeryShort,
    }

}
