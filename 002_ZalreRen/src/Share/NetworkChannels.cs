namespace Share.Networking
{
    /// <summary>
    /// Channels the generated senders send on; RequestResponse is the channel 1 that the other senders use by default.
    /// </summary>
    public enum NetworkChannels
    {
        Default = 0,
        RequestResponse = 1,
    }
}
