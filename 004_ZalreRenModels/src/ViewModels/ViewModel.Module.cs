namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// The model module the ZalreRen.Models.ViewModels.ViewModel type family is generated from. Its formatter records it
    /// with ObjectType.RegisterClassType; the family's types are the classes of this namespace.
    /// </summary>
    public static class ViewModel
    {
    }
}
