namespace ZalreRenPanel
{
    /// <summary>
    /// Sprite names of the dialogue option buttons.
    /// </summary>
    public static class AnText
    {
        /// <summary>
        /// Plain option.
        /// </summary>
        public const string DH_AN = "DH_AN";
        /// <summary>
        /// Option that leads to a main quest.
        /// </summary>
        public const string DH_AN02 = "DH_AN02";
    }
}
