namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Kind of a skill item (SkillEquipInventoryExInfo.GonfaType): 0 weapon skill, 1 and 2 the two
    /// technique kinds, 3 drug, 4 inner art (xinfa). For techniques and drugs the kind is also the
    /// slot the item takes in a character's UseSkills (see SkillPosType).
    /// </summary>
    public enum GonfaType
    {
        Weapon = 0,
        Common = 1,
        Special = 2,
        Drug = 3,
        XinfaBattle = 4,
    }

    /// <summary>
    /// Skill slots of a character (SkillItem.Pos): slot 0 is the main attack (the weapon skill),
    /// 1 and 2 the techniques, 3 the drug; inner arts take slots 4 to 7 in XinFaSkills, 4 being
    /// the one used in battle. The skill settings page lays its buttons out the same way.
    /// </summary>
    public enum SkillPosType
    {
        MainSkillAtk = 0,
        Common = 1,
        Special = 2,
        Drug = 3,
        XinfaBattle = 4,
        XinfaSlot1 = 5,
        XinfaSlot2 = 6,
        XinfaSlot3 = 7,
    }
}
