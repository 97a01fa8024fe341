/*
 * Declares a class with no fields, plus the five static hooks used to read, write, clone, compare
 * and exchange it. With no state to handle, the hooks only create instances, cast, or check for
 * null.
 */
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 粒子信息
    /// </summary>
    public class ViewParticleInfo
    {
        /// <summary>
        /// Returns a new empty instance without reading any node.
        /// </summary>
        public static object ReadViewParticleInfo(IDataReader reader)
        {
            ViewParticleInfo info = new ViewParticleInfo();
            return info;
        }

        public static void WriteViewParticleInfo(IDataWriter writer, object value)
        {
            ViewParticleInfo info = (ViewParticleInfo)value;
        }

        /// <summary>
        /// A null source gives a new instance only when autoNew is set. A non-null source returns
        /// the given target unchanged, or a new instance when the target is null.
        /// </summary>
        public static object CloneViewParticleInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ViewParticleInfo() : null;
            }

            ViewParticleInfo from = (ViewParticleInfo)source;
            ViewParticleInfo to = target != null ? (ViewParticleInfo)target : new ViewParticleInfo();
            return to;
        }

        /// <summary>
        /// Any two non-null instances compare equal. Only a single null makes the result false.
        /// </summary>
        public static bool ObjectEqualsViewParticleInfo(object obj1, object obj2)
        {
            ViewParticleInfo left = (ViewParticleInfo)obj1;
            ViewParticleInfo right = (ViewParticleInfo)obj2;

            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;

            return true;
        }

        public static void ExchangeViewParticleInfo(object obj, IExchange ex)
        {
            ViewParticleInfo info = (ViewParticleInfo)obj;
        }
    }
}
