/// <summary>
/// How much of a role portrait RoleShapeIconView shows. The value indexes
/// RoleShapeIconView.HeightByTypes, the mask height set for each mode on the prefab.
/// </summary>
public enum ShapeIconViewType
{
    /// <summary>Whole figure.</summary>
    All,
    /// <summary>Upper half (dialogs, team cells, role info).</summary>
    Half,
    /// <summary>Role creation, half figure.</summary>
    CreateHalf,
    /// <summary>Role creation, whole figure.</summary>
    CreateFull,
    /// <summary>Newly learnt skill display.</summary>
    NewStudy,
    /// <summary>Canwu (comprehension) panel.</summary>
    Canwu,
}
