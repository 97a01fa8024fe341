namespace ZalreRen.Features
{
    /// <summary>
    /// One hint of the combo bar: a combo skill to hit next, or the closing "purpose" hint.
    /// </summary>
    public class ComboTipTouch
    {
        /// <summary>
        /// The combo skill's id; "purpose" for the closing hint.
        /// </summary>
        public string SkillId;
        /// <summary>
        /// The skill's Type, which picks the hint sprite; 0 accepts any skill.
        /// </summary>
        public int Type;
        /// <summary>
        /// Whether the skill has already been used in this combo.
        /// </summary>
        public bool isTick;
    }
}
