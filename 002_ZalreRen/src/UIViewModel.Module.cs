namespace ZalreRen
{
    /// <summary>
    /// The model module the ZalreRen.UIViewModel type family is generated from. UIViewModelFormatter
    /// records it with ObjectType.RegisterClassType.
    /// </summary>
    public static class UIViewModel
    {
    }
}
