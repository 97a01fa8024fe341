using System;

namespace ZalreRenPanel
{
    /// <summary>
    /// How long the player stayed on one tracked dialogue: its data id and when it opened and
    /// closed.
    /// </summary>
    public class TalkPointLog
    {
        public string Key;
        public DateTime StartTime;
        public DateTime EndTime;
    }
}
