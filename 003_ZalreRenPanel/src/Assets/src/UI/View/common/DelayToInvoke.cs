/*
 * An internal class with no members, fields or behavior of its own.
 */
namespace Assets.src.UI.View.common
{
    class DelayToInvoke
    {
       
    }
}
