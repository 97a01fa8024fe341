using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// A fight item cell was picked: the item id and whether it came from the fight-item row (true)
/// or the bag row (false).
/// </summary>
public delegate void OnSelectFightItem(string itemId, bool isFightItem);

/// <summary>
/// The picked fight item is used: its skill, the item id and bag slot id, and whether it came from
/// the fight-item row.
/// </summary>
public delegate void OnUseItemSkill(SkillInfo info, string itemId, int numRid, bool isFightItem);

/// <summary>
/// A unit was tapped as target: its battle position and whether it is an enemy.
/// </summary>
public delegate void OnSelectUnitCall(int battlePos, bool isEnemy);

/// <summary>
/// A queued enemy action is due: the skill, the acting unit and its target.
/// </summary>
public delegate void OnEmemyUnitActionCall(string skillId, UnitProps atkUnit, UnitProps target);

/// <summary>
/// An item was chosen in the load-item bag.
/// </summary>
public delegate void OnSelectLoadItem(PlayerInventoryItem item);
