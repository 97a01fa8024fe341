// Stand-in for the game server's record of one player, kept in memory.
using System;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    /// <summary>
    /// One player's state on the game server: the same PlayerData model the client caches, plus
    /// what each feature keeps beside it (in its own part of this class).
    /// </summary>
    public partial class PlayerState
    {
        public PlayerState(World world, long playerId, string userId)
        {
            World = world;
            Id = playerId;
            UserId = userId;
            Cache = new PlayerDataCache();
            Cache.SetData(NewPlayerData(playerId, userId));
        }

        public World World { get; }
        public long Id { get; }
        public string UserId { get; }

        /// <summary>
        /// The player's data (shared model code with the client).
        /// </summary>
        public PlayerDataCache Cache { get; }

        public PlayerData Data => Cache.Data;

        /// <summary>
        /// The session of the player's current game connection (null when offline).
        /// </summary>
        public Session Session { get; set; }

        public DateTime LastLogin { get; set; }

        /// <summary>
        /// Sends a notification to the player when online.
        /// </summary>
        public void Push(object message)
        {
            if (Session != null && Session.IsOpen)
                Session.Push(message);
        }

        static PlayerData NewPlayerData(long playerId, string userId)
        {
            return new PlayerData
            {
                Id = playerId,
                PlayerName = userId,
                // No config holds a new player's stamina or bag size (GameConfig's InventoryGrids are the bag's
                // shapes, picked by the slot count): the stand-in's own starting values.
                Stamina = new PlayerValue { Value = 100, MaxValue = 100 },
                MaxInventorySlot = 40,
                InventoryExtensionMax = 1,
                IsCharacterActive = false,
                Charater = new PlayerCharacterItem { Info = "MainRole" },
                // The main role is in the party from the start (login hands these lists to the client once).
                PlayerCharacters = { "MainRole" },
                OnBattleRoles = { "MainRole" },
            };
        }
    }
}
