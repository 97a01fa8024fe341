namespace ZalreRen
{
    /// <summary>
    /// Sent through the Rex mapper when the known recipes changed, so a recipe list redraws.
    /// </summary>
    public class RecipeScrollUpdate
    {
    }
}
