using System;
using GameServer;
using UnityEngine;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Gives the player items on the server (before login: the login and bag records carry them).
        /// </summary>
        public static void Give(PlayerState p, params (string item, int count)[] items)
        {
            var changes = new BagChanges();
            foreach (var (item, count) in items)
                p.AddItem("ItemConfig." + item, count, changes);
        }

        /// <summary>
        /// A player whose role is already created (set on the server side before login, until
        /// role creation lands): login goes straight to the map. Returns the server's state.
        /// </summary>
        public PlayerState PrepareRole(string user, string name = "Hero")
        {
            var id = Host.World.GetOrCreateAccount(user);
            var p = Host.World.GetOrCreatePlayer(id, user);
            p.Data.PlayerName = name;
            p.Data.IsCharacterActive = true;
            var role = p.MainRole.Info;
            if (!p.Data.PlayerCharacters.Contains(role))
                p.Data.PlayerCharacters.Insert(0, role);
            if (!p.Data.OnBattleRoles.Contains(role))
                p.Data.OnBattleRoles.Insert(0, role);
            return p;
        }

        /// <summary>
        /// Logs the prepared player in and waits for the main panel.
        /// </summary>
        public PlayerState EnterMap(string user, Action<PlayerState> setUp = null)
        {
            var p = PrepareRole(user);
            setUp?.Invoke(p);
            if (!RunUntil(() => IsVisible("inputName")))
                throw new InvalidOperationException("no login panel\n" + Screen);
            Type("inputName", user);
            Click("loginBtn");
            // The enter button shows before the server list arrives: wait for the server's name.
            if (!WaitFor("Test Server 1"))
                throw new InvalidOperationException("login did not reach the server choice\n" + Screen);
            Click("enterBtn");
            // The map's own display is not built yet (issue 8): once the map scene's UI manager is
            // up, the main panel is shown the way UIManager.ShowMainUI shows it when the map is ready.
            if (!RunUntil(() => UIManager.Instance != null && Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>().SceneName == "GameMapScene", 30))
                throw new InvalidOperationException("no map scene\n" + Screen);
            RunUntil(() => false, 1.5);
            if (!IsVisible("BagBtn"))
                UIManager.Instance.Show("Panel_MainUI");
            if (!RunUntil(() => IsVisible("BagBtn"), 10))
                throw new InvalidOperationException("no main panel\n" + Screen);
            return p;
        }
    }
}
