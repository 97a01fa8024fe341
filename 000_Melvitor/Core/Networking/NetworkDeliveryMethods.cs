namespace Melvitor.Networking
{
    /// <summary>
    /// How a message is delivered. Over TCP every message is reliable and ordered; the value is
    /// carried with the message so that the receiver can tell how it was sent.
    /// </summary>
    public enum NetworkDeliveryMethods
    {
        Unset = -1,
        Unspecified = 0,
        Default = 1,
        Unreliable = 2,
        Sequenced = 3,
        ReliableUnordered = 4,
        ReliableSequenced = 5,
        ReliableOrdered = 6,
        ReliableInOrder = 7,
        ReliableOrderedWithRepeats = 8,
    }
}
