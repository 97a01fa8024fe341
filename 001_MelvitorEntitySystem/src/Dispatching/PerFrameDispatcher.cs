/*
 * A per-frame dispatcher that sends ReliableOrdered on channel 0 and never resets a queue's dirty
 * flag.
 */
using Melvitor.Networking;

namespace Melvitor.EntitySystem.Dispatching
{
    class PerFrameDispatcher : PerFrameDispatcherBase
    {
        public PerFrameDispatcher(Networking.INetworkEntityManager manager, long frameSpan)
            : base(manager, NetworkDeliveryMethods.ReliableOrdered, 0, false, frameSpan)
        {
        }
    }
}
