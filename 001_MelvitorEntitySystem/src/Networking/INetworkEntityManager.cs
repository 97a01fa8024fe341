using System;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// Network-aware entity manager; GlobalUtcNow gives every peer one shared UTC clock, so frame
    /// versions and schedules agree across machines.
    /// </summary>
    public interface INetworkEntityManager : IEntityManager
    {
        /// <summary>
        /// Gets global unified Utc time
        /// </summary>
        DateTime GlobalUtcNow { get; }

        /// <summary>
        /// Gets logic for schedual
        /// </summary>
        EntitySchedualLogic SchedualLogic { get; }

        /// <summary>
        /// Gets logic for value recovery
        /// </summary>
        EntityValueRecoveryLogic ValueRecoveryLogic { get; }

        /// <summary>
        /// Marks a dirty component
        /// </summary>
        void MarkEntityDirty(long entityId, EntityComponent component);

        /// <summary>
        /// Mark frame upload complete
        /// </summary>
        void MarkFrameReceived(long userEntityId, long entityId, long frameVersion);
    }
}
