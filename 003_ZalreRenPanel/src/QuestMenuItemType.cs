/// <summary>
/// What a quest menu entry is: a list header (ListToggle), a quest (QuestItem), or neither.
/// </summary>
public enum QuestMenuItemType
{
    None,
    ListToggle,
    QuestItem,
}
