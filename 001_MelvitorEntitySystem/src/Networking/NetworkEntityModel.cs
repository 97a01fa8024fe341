/*
 * Holds the settings a network manager reads: the dispatcher type and its numeric parameters. The
 * constructor also adds a local per-user sequence queue component and a
 * SimulationHandlerCleanUpLogic.
 */
using Melvitor.EntitySystem.Dispatching;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 网络实体模型
    /// </summary>
    public class NetworkEntityModel : EntityModel
    {
        /// <summary>
        /// 帧调度器类型
        /// </summary>
        public FrameDispatcherTypes FrameDispatcherType { get; set; }

        /// <summary>
        /// 获取用户序列消息队列组件
        /// </summary>
        public EntityComponent<UserSequenceQueue> UserSequenceQueueComponent { get; } = new LocalEntityComponent<UserSequenceQueue>();

        /// <summary>
        /// NetworkEntityManager passes SequenceChannel only to the sequence dispatcher, and
        /// MaxReliableFrameSpan to both per-frame dispatchers.
        /// </summary>
        public int SequenceChannel { get; set; } = 31;

        public int MaxReliableFrameSpan { get; set; } = 48;

        public bool LogUser { get; set; } = true;

        /// <inheritdoc/>
        public NetworkEntityModel()
        {
            // Registered as a local component, so the manager's global-only output checks never
            // send the queue.
            AddComponent(UserSequenceQueueComponent);
            this.AddLogic<SimulationHandlerCleanUpLogic>();
        }
    }
}
