/*
 * Key grouping outgoing packets by sender, delivery method and channel.
 */
using Melvitor.Networking;

namespace Melvitor.EntitySystem.Dispatching
{
    struct DeliveryPacketKey
    {
        public long SenderId;
        public NetworkDeliveryMethods DeliveryMethod;
        public int Channel;
    }
}
