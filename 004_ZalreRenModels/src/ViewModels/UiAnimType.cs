/*
 * Kinds of UI animation, with None as the default value 0.
 */
namespace ZalreRen.Models.ViewModels
{
    public enum UiAnimType
    {
        None,
        Scale_STB,
        Scale_BTS,
        AlphaIn,
        AlphaOut,
    }
}
