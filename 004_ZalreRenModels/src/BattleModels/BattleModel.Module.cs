namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// The model module the ZalreRen.Models.BattleModels.BattleModel type family is generated from. Its formatter records it
    /// with ObjectType.RegisterClassType; the family's types are the classes of this namespace.
    /// </summary>
    public static class BattleModel
    {
    }
}
