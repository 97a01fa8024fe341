namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// Kinds of gathering point on a map. The map family registers the enum; no model names a
    /// kind yet, so only the unset value is defined.
    /// </summary>
    public enum MapCollectionPointTypes
    {
        None = 0,
    }
}
