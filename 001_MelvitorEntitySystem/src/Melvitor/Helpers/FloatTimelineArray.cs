/*
 * Supplies float arithmetic to the timeline array: sum, difference and linear interpolation, where
 * t = 0.25 between 2 and 6 gives 3.
 */
namespace Melvitor.Helpers
{
    /// <summary>
    /// Float类型的时间轴数组
    /// </summary>
    public class FloatTimelineArray : TimelineArray<float>
    {
        public FloatTimelineArray(int length) : base(length)
        {
        }

        protected override float Add(float v1, float v2)
        {
            return v1 + v2;
        }

        protected override float Substract(float v1, float v2)
        {
            return v1 - v2;
        }

        protected override float Lerp(float v1, float v2, double t)
        {
            // The double factor is narrowed to float before it is multiplied.
            return v1 + (v2 - v1) * (float)t;
        }
    }
}
