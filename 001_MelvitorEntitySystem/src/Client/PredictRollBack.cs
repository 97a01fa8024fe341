/*
 * Marker value whose StartTime records the first unconfirmed prediction on an entity; ToString is
 * for logging.
 */
using System;

namespace Melvitor.EntitySystem.Client
{
    /// <summary>
    /// 回滚治愈队列
    /// </summary>
    public class PredictRollBack
    {
        public DateTime StartTime { get; internal set; }

        public override string ToString()
        {
            return $"PredictRollBack:{StartTime}";
        }
    }
}
