using System;
using System.Linq;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Makes the player's main role on the server side (as role creation would: named, active,
        /// in the party) so that login goes straight to the map, then logs in and waits for the
        /// main panel. Stands in for job 3 until role creation runs from the client.
        /// </summary>
        public GameServer.PlayerState EnterMap(string user, Action<GameServer.PlayerState> setUp = null)
        {
            var p = Host.World.GetOrCreatePlayer(Host.World.GetOrCreateAccount(user), user);
            var role = p.MainRole;
            p.Data.PlayerName = user;
            p.Data.IsCharacterActive = true;
            role.NeedReCalcAllAttr();
            role.CurHp = role.AllAttr.Hp;
            if (!p.Data.PlayerCharacters.Contains(role.Info))
                p.Data.PlayerCharacters.Insert(0, role.Info);
            if (!p.Data.OnBattleRoles.Contains(role.Info))
                p.Data.OnBattleRoles.Insert(0, role.Info);
            setUp?.Invoke(p);
            if (!RunUntil(() => IsVisible("inputName")))
                throw new InvalidOperationException("no login panel\n" + Screen);
            Type("inputName", user);
            Click("loginBtn");
            if (!WaitFor(Host.World.Servers[0].Name))
                throw new InvalidOperationException("login did not reach the server choice\n" + Screen);
            Click("enterBtn");
            // The map scene is up once its map manager has registered itself.
            if (!RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameMapScene" && MapManager.Instance != null))
                throw new InvalidOperationException("the map did not open\n" + Screen);
            return p;
        }

        public static DataManager Data => Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
    }
}
