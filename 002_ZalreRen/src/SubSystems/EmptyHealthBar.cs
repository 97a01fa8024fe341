/*
 * IHealthBar with no behaviour beyond an HP property; Empty is one shared instance.
 */
namespace ZalreRen.SubSystems
{
    public class EmptyHealthBar : IHealthBar
    {
        public static readonly EmptyHealthBar Empty = new EmptyHealthBar();

        public int HP { get; set; }
    }
}
