namespace ZalreRen.Models.AttributeModel
{
    /// <summary>
    /// The model module the ZalreRen.Models.AttributeModel.AttributeModel type family is generated from. Its formatter records it
    /// with ObjectType.RegisterClassType; the family's types are the classes of this namespace.
    /// </summary>
    public static class AttributeModel
    {
    }
}
