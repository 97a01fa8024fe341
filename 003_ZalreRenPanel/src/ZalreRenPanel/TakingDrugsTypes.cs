namespace ZalreRenPanel
{
    /// <summary>
    /// Stage of the pill-taking mini game.
    /// </summary>
    public enum TakingDrugsStatus
    {
        /// <summary>
        /// Waiting for the first tap.
        /// </summary>
        Ready,
        /// <summary>
        /// The pointer is turning and taps are counted.
        /// </summary>
        Gameing,
        /// <summary>
        /// All taps used; the result is being confirmed.
        /// </summary>
        GameEnd,
    }

    /// <summary>
    /// Result of one tap of the pill-taking mini game.
    /// </summary>
    public enum TakingDrugsTouchType
    {
        /// <summary>
        /// Outside the element's range.
        /// </summary>
        Fail,
        /// <summary>
        /// Inside the element's range.
        /// </summary>
        Succ,
        /// <summary>
        /// Inside the narrow best part of the range.
        /// </summary>
        BigSucc,
    }
}
