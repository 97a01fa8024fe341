// Stand-in for DOTween's Ease enum and easing equations: the eases the game sets (Linear, Flash) and DOTween's default
// ease (OutQuad), which a tween without SetEase runs with.
namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, Flash }

    internal static class Easing
    {
        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            return ease == Ease.OutQuad ? 1 - (1 - t) * (1 - t) : t;   // Flash without a flash count runs linearly
        }
    }
}
