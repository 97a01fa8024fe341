// Stand-in for the game server: the client's state logs (telemetry), kept in memory.
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace GameServer.Features
{
    /// <summary>
    /// AddServerStateLog, AddServerStateLogs: appended to World.StateLogs (the last
    /// World.StateLogMax entries are kept).
    /// </summary>
    public static class Telemetry
    {
        public static void Register(Server server)
        {
            server.On<AddServerStateLog>((s, r) =>
            {
                s.Server.World.AddStateLog(s.Player.Id, new ServerStateInfo
                {
                    logType = r.logType,
                    logAgrs0 = r.logAgrs0,
                    logAgrs1 = r.logAgrs1,
                    logAgrs2 = r.logAgrs2,
                    logAgrs3 = r.logAgrs3,
                    logAgrs4 = r.logAgrs4,
                    logAgrs5 = r.logAgrs5,
                    appendStr = r.appendStr,
                });
                return null;
            });

            server.On<AddServerStateLogs>((s, r) =>
            {
                foreach (var log in (r.stateList ?? new System.Collections.Generic.List<ServerStateInfo>()).Where(l => l != null))
                    s.Server.World.AddStateLog(s.Player.Id, log);
                return null;
            });
        }
    }
}
