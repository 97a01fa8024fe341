/*
 * A per-frame dispatcher that sends Sequenced on the given channel and resets each queue's dirty
 * flag after sending it.
 */
using Melvitor.Networking;

namespace Melvitor.EntitySystem.Dispatching
{
    class PerFrameSequenceDispatcher : PerFrameDispatcherBase
    {
        public PerFrameSequenceDispatcher(Networking.INetworkEntityManager manager, int channel, long frameSpan)
            : base(manager, NetworkDeliveryMethods.Sequenced, channel, true, frameSpan)
        {
        }
    }
}
