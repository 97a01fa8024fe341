// Stand-in for the game server: the fight the player is in.
using System;
using ZalreRen.Models.CoreModels;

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

        /// <summary>
        /// A timber-pile or logbook fight took the last stamina: those endings leave the fight
        /// scene only after the fight's reply, so a knock-out pushed with it would open its tip in
        /// the fight scene and go with it. The player faints with the client's next request from
        /// the map instead (the timber pile's count, or the position report of the walk the client
        /// refuses with no stamina).
        /// </summary>
        public bool FaintPending { get; set; }

        public void FaintAfterFight()
        {
            if (!FaintPending)
                return;
            FaintPending = false;
            if (Data.Stamina.Value <= 0)
                GameOver(GameOverType.Stamin);
        }
    }
}
