namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// The model module the ZalreRen.Models.TalentModels.TalentModel type family is generated from. Its formatter records it
    /// with ObjectType.RegisterClassType; the family's types are the classes of this namespace.
    /// </summary>
    public static class TalentModel
    {
    }
}
