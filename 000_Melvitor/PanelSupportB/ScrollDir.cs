namespace Melvitor.Extensions
{
    /// <summary>
    /// The axis a scroll view scrolls along.
    /// </summary>
    public enum ScrollDir
    {
        Horizontal,
        Vertical,
    }
}
