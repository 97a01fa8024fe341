using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        public const string RoleCreate = "Panel_RoleCreate";

        /// <summary>The server's state of the user's player.</summary>
        public GameServer.PlayerState Player(string user) => Host.World.Players[Host.World.Accounts[user]];

        /// <summary>
        /// Role creation as a player does it: picks the first destiny skill offered,
        /// types the name, confirms it, and waits for the map scene.
        /// </summary>
        public void CreateRole(string name)
        {
            if (!RunUntil(() => IsVisible(RoleCreate + "/DestinyItemViews_0/SelectedToggle") && ConsoleScreen.ScreenContains("0/1")))
                throw new InvalidOperationException("no role creation\n" + Screen);
            Click(RoleCreate + "/DestinyItemViews_0/SelectedToggle");
            Type(RoleCreate + "/NameTxt", name);
            Click(RoleCreate + "/SureBtn");
            if (!RunUntil(() => IsVisible("Panel_ConfirmTips2/okBtn")))
                throw new InvalidOperationException("no name confirmation\n" + Screen);
            Click("Panel_ConfirmTips2/okBtn");
            if (!RunUntil(() => SceneManager.GetActiveScene().name == "GameMapScene"))
                throw new InvalidOperationException("role creation did not reach the map\n" + Screen);
        }

        /// <summary>
        /// A new player: logs in and creates the role; ends on the map scene.
        /// </summary>
        public void LogInAndCreateRole(string user, string name)
        {
            LogIn(user);
            CreateRole(name);
        }

        /// <summary>
        /// Logs out (the SDK's logout callback and its tip) and logs the user in again; ends once the map shows its main panel.
        /// </summary>
        public GameServer.PlayerState LogInAgain(string user)
        {
            UnityEngine.Object.FindObjectOfType<GSdk>().SendMessage("OnLogoutSucess", "");
            if (!WaitFor("游戏已登出"))
                throw new InvalidOperationException("no logout tip\n" + Screen);
            Click("Panel_ConfirmTips2/okBtn");
            return EnterMap(user);
        }
    }
}
