// Stand-in for the game server: what players report (bug reports, questionnaires) and the
// client's state logs, kept in memory.
using System;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    public class Report
    {
        public long PlayerId;
        public DateTime Time;
        public string Kind;
        public string Text;
    }

    public partial class World
    {
        public const int StateLogMax = 1000;

        public readonly List<Report> Reports = new List<Report>();

        public readonly List<(long PlayerId, DateTime Time, ServerStateInfo Log)> StateLogs = new List<(long, DateTime, ServerStateInfo)>();

        public void AddStateLog(long playerId, ServerStateInfo log)
        {
            StateLogs.Add((playerId, Now, log));
            if (StateLogs.Count > StateLogMax)
                StateLogs.RemoveRange(0, StateLogs.Count - StateLogMax);
        }
    }
}
