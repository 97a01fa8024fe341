/*
 * Supplies component-wise arithmetic for three-axis values to the timeline array, so sums,
 * differences and interpolation act on X, Y and Z independently and each call returns a new
 * XyzValue.
 */
namespace Melvitor.Helpers
{
    /// <summary>
    /// Xyz类型的时间轴数组
    /// </summary>
    public class XyzTimelineArray : TimelineArray<XyzValue>
    {
        public XyzTimelineArray(int length) : base(length)
        {
        }

        protected override XyzValue Add(XyzValue v1, XyzValue v2)
        {
            return new XyzValue(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
        }

        protected override XyzValue Substract(XyzValue v1, XyzValue v2)
        {
            return new XyzValue(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
        }

        /// <summary>
        /// Each axis uses the same factor; with t = 0.5, X values 0 and 4 give 2.
        /// </summary>
        protected override XyzValue Lerp(XyzValue v1, XyzValue v2, double t)
        {
            var x = v1.X + (v2.X - v1.X) * (float)t;
            var y = v1.Y + (v2.Y - v1.Y) * (float)t;
            var z = v1.Z + (v2.Z - v1.Z) * (float)t;
            return new XyzValue(x, y, z);
        }
    }
}
