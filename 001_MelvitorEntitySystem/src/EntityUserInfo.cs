using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体用户信息
    /// </summary>
    public class EntityUserInfo
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 延迟时间（请求往返时间）
        /// </summary>
        public TimeSpan Latency { get; set; }
        /// <summary>
        /// 远程版本
        /// </summary>
        public long RemoteFrameVersion { get; set; }

        public override string ToString()
        {
            // Latency is cut to whole milliseconds; for example 12.9 ms prints as 12ms.
            return $"User:{UserId} Latency:{(long)Latency.TotalMilliseconds}ms";
        }
    }
}
