// Stand-in for the game server's world: accounts, players and the server list, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using Melvitor;

namespace GameServer
{
    /// <summary>
    /// One entry of the server list the login server hands out.
    /// </summary>
    public class ServerEntry
    {
        public string Id = "1";
        public string Name = "Server 1";
        public string Ip = "127.0.0.1";
        public int Port = 7001;
        public int Group;
        public int BusyLv;
    }

    /// <summary>
    /// One announcement of the login server.
    /// </summary>
    public class Announcement
    {
        public int Id;
        public string Text;
    }

    /// <summary>
    /// Everything the stand-in keeps: accounts of the login server, players of the game server,
    /// the server list and the announcements. All requests run under <see cref="Lock"/>.
    /// </summary>
    public partial class World
    {
        public readonly object Lock = new object();
        public readonly List<ServerEntry> Servers = new List<ServerEntry>();
        public readonly List<Announcement> Announcements = new List<Announcement>();

        /// <summary>
        /// The app version the login server's version check asks for (null: any).
        /// </summary>
        public string AppVersion;

        /// <summary>
        /// Player id of each account (user id) of the login server.
        /// </summary>
        public readonly Dictionary<string, long> Accounts = new Dictionary<string, long>();

        public readonly Dictionary<long, PlayerState> Players = new Dictionary<long, PlayerState>();

        /// <summary>
        /// The game server each account chose last.
        /// </summary>
        public readonly Dictionary<string, string> LastServer = new Dictionary<string, string>();

        long _nextPlayerId = 10001;

        public DateTime Now => DateTime.UtcNow;

        /// <summary>
        /// The player id of the account, made on first login.
        /// </summary>
        public long GetOrCreateAccount(string userId)
        {
            if (!Accounts.TryGetValue(userId, out var playerId))
            {
                while (Players.ContainsKey(_nextPlayerId) || Accounts.ContainsValue(_nextPlayerId))
                    _nextPlayerId++;
                playerId = _nextPlayerId++;
                Accounts[userId] = playerId;
            }
            return playerId;
        }

        /// <summary>
        /// The player's state, made with a new player's defaults on first use.
        /// </summary>
        public PlayerState GetOrCreatePlayer(long playerId, string userId)
        {
            if (!Players.TryGetValue(playerId, out var player))
            {
                player = new PlayerState(this, playerId, userId);
                Players[playerId] = player;
            }
            return player;
        }

        /// <summary>
        /// Reads the app version (if any), the server list and the announcements from a settings file
        /// (the data node text form): { "Servers": [ { "Id": "1", "Name": "...", "Ip": "127.0.0.1",
        /// "Port": 7001 } ], "Announcements": [ { "Id": 1, "Text": "..." } ] }.
        /// </summary>
        public void LoadSettings(string path)
        {
            var root = DataNode.FromJson(File.ReadAllText(path)).AsReader();
            AppVersion = ObjectType.ReadString(root.Node("AppVersion"));
            Servers.Clear();
            foreach (var s in root.Nodes("Servers"))
            {
                Servers.Add(new ServerEntry
                {
                    Id = ObjectType.ReadString(s.Node("Id")),
                    Name = ObjectType.ReadString(s.Node("Name")),
                    Ip = ObjectType.ReadString(s.Node("Ip")) ?? "127.0.0.1",
                    Port = ObjectType.ReadInt32(s.Node("Port")),
                    Group = ObjectType.ReadInt32(s.Node("Group")),
                    BusyLv = ObjectType.ReadInt32(s.Node("BusyLv")),
                });
            }
            Announcements.Clear();
            foreach (var a in root.Nodes("Announcements"))
                Announcements.Add(new Announcement { Id = ObjectType.ReadInt32(a.Node("Id")), Text = ObjectType.ReadString(a.Node("Text")) });
        }
    }
}
