// Stand-in for the game server: the fight the player is in.
using System;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// A fight the server admitted (OnChallenge) and whose outcome it waits for.
        /// </summary>
        public class FightRecord
        {
            public string FbId;
            public string MapMonster;
            public DateTime Started;
        }

        public FightRecord Fight { get; set; }
    }
}
