namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// Frame sync dispatchers
    /// </summary>
    public enum FrameDispatcherTypes
    {
        /// <summary>
        /// All reliable
        /// </summary>
        AllReliable,

        /// <summary>
        /// Udp package per DeliveryMethod
        /// </summary>
        UdpPerDeliveryMethod,

        /// <summary>
        /// Udp package per frame
        /// </summary>
        UdpPerFrame,

        /// <summary>
        /// Udp package per frame sequenced
        /// </summary>
        UdpPerFrameSequence,

        /// <summary>
        /// Udp package per entity
        /// </summary>
        UdpPerEntity,
    }
}
