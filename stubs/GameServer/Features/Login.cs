// Stand-in for the login server and the game server's session requests.
using System;
using System.Linq;
using LanneVik.LoginModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Protocols;

namespace GameServer.Features
{
    /// <summary>
    /// Login server: version check, announcements, server list, account sign-in and the choice of
    /// game server. Game server: GameLogin (the session's player) and Ping.
    /// </summary>
    public static class Login
    {
        public static void RegisterLoginServer(Server server)
        {
            var world = server.World;

            // The client's app version against the one the settings hold (none held: any version passes).
            server.On<CheckVersionV2>((s, r) => new CheckVersionResultV2
            {
                Result = world.AppVersion == null || r.AppVersion == world.AppVersion ? AccountStatusCode.Successful : AccountStatusCode.RequestNewAppVersion,
                GameResVersion = "",
            });

            // Announcements newer than the last one the client saved.
            server.On<GetGonggao>((s, r) => new GetGonggaoResult
            {
                msgList = world.Announcements.Where(a => a.Id > r.clientSaveMessageId)
                    .Select(a => new GonggaoInfo { msgId = a.Id, msgStr = a.Text }).ToList(),
            });

            // The full list goes out as a push (ServerInfosNotify), the loads of the asked group
            // as the reply.
            server.On<GetServersState>((s, r) =>
            {
                s.Push(new ServerInfosNotify
                {
                    infos = world.Servers.Select(e => new ServerInfo
                    {
                        serverId = e.Id,
                        serverName = e.Name,
                        serverIP = e.Ip,
                        serverPort = e.Port,
                        serverGroup = e.Group,
                        serverBusyLv = e.BusyLv,
                        Enabled = true,
                    }).ToList(),
                });
                return new GetServersStateResult
                {
                    serversState = world.Servers.Where(e => r.serverGroup == 0 || e.Group == r.serverGroup)
                        .Select(e => new ServerState { serverId = e.Id, serverGroup = e.Group, serverBusyLv = e.BusyLv }).ToList(),
                };
            });

            server.On<RegistAndLoginV2>((s, r) => SignIn(s, r.UserId));
            server.On<RegistAndLoginSdkV2>((s, r) => SignIn(s, r.UserId));

            server.On<SendLoginServerId>((s, r) =>
            {
                if (s.UserId == null || s.UserId != r.UserId)
                    throw new GameError(AccountStatusCode.NoUser.ToString(), "Not signed in");
                var entry = world.Servers.FirstOrDefault(e => e.Id == r.ServerId) ?? throw new GameError(AccountStatusCode.ServerClosed.ToString(), "No server " + r.ServerId);
                world.LastServer[r.UserId] = entry.Id;
                return new SendLoginServerIdResult { Result = AccountStatusCode.Successful };
            });
        }

        /// <summary>
        /// Signs the account in, creating it on first use; an empty user id is refused.
        /// </summary>
        static UserLoginResultV2 SignIn(Session s, string userId)
        {
            var world = s.Server.World;
            if (string.IsNullOrWhiteSpace(userId))
                throw new GameError(AccountStatusCode.UserIdInvalid.ToString(), "Empty user id");
            var playerId = world.GetOrCreateAccount(userId);
            s.UserId = userId;
            world.LastServer.TryGetValue(userId, out var lastServer);
            return new UserLoginResultV2
            {
                Result = AccountStatusCode.Successful,
                PlayerId = playerId,
                UserId = userId,
                Time = world.Now,
                LastLoginServerId = lastServer ?? world.Servers.FirstOrDefault()?.Id,
                ServerIds = world.LastServer.TryGetValue(userId, out var id) ? new System.Collections.Generic.List<string> { id } : new System.Collections.Generic.List<string>(),
            };
        }

        public static void RegisterGameServer(Server server)
        {
            var world = server.World;

            server.On<GameLogin>((s, r) =>
            {
                if (string.IsNullOrWhiteSpace(r.UserId))
                    throw new GameError(AccountStatusCode.UserIdInvalid.ToString(), "Empty user id");
                // A login without the login server (PlayerId chosen by the client) makes the
                // account on the spot.
                if (!world.Accounts.TryGetValue(r.UserId, out var playerId))
                {
                    playerId = r.PlayerId;
                    world.Accounts[r.UserId] = playerId;
                }
                else if (r.PlayerId != 0 && r.PlayerId != playerId)
                {
                    throw new GameError(AccountStatusCode.ValidationFailed.ToString(), "Player id does not match the account");
                }
                var player = world.GetOrCreatePlayer(playerId, r.UserId);
                if (player.Session != null && player.Session != s && player.Session.IsOpen)
                {
                    player.Session.Push(new KickedNotify());
                    player.Session.Close();
                }
                s.Player = player;
                s.UserId = r.UserId;
                player.Session = s;
                player.LastLogin = world.Now;
                // A new player starts on the first map of the game data.
                player.EnsureWorldStart();
                Battle.NewDay(player);
                return new GameLoginResult
                {
                    ServerTime = world.Now,
                    loginBaseAttr = player.LoginBaseAttr(),
                    loginBaseMap = player.LoginBaseMap(),
                };
            });

            // The client pings every few seconds in the game: a day turned since is told it then
            // (the free rerolls, Growth.NewDay).
            server.On<Ping>((s, r) =>
            {
                if (s.Player != null)
                    Growth.NewDay(s.Player);
                return new PingResult { ServerTime = world.Now };
            });
        }
    }
}
