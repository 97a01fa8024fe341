/// <summary>
/// SkillInfo.Type values that SkillItemView marks with an extra background ("skill_" + value). The
/// Shaolin entries carry their number in the name; Common is the plain type 0.
/// </summary>
public enum BattleSkillType
{
    Common = 0,
    Shaolin21 = 21,
    Shaolin22 = 22,
}
