using Tests.Client;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Log in and pick a server, from the start of the game.
    /// </summary>
    [Collection("PlayerLoop")]
    public class LoginTests
    {
        [Fact]
        public void LogInShowsTheServerAndMovesOnPastLogin()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            // The notices' panel shows no close button or mask (it drops their listeners on opening).
            Assert.DoesNotContain("Panel_MsgTips/", game.Screen);

            game.Type("inputName", "alice");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);

            game.Click("enterBtn");
            // A new player moves on to role creation.
            Assert.True(game.WaitFor("Panel_RoleCreate"), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Login")), game.Screen);
            Assert.True(game.Host.World.Accounts.ContainsKey("alice"));
        }

        /// <summary>Without the login server an ordinary user name signs in to the game server itself.</summary>
        [Fact]
        public void WithoutTheLoginServerANamedUserMovesOnPastLogin()
        {
            using var game = new GameSession(useLoginServer: false);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            game.Type("inputName", "alice");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Panel_RoleCreate"), game.Screen);
            Assert.True(game.Host.World.Accounts.ContainsKey("alice"));
        }

        /// <summary>Before a sign-in the enter button (which needs the login server's connection the login button makes)
        /// and the server's choice are not shown; once signed in they show in place of the login's own controls.</summary>
        [Fact]
        public void TheEnterButtonShowsOnlyOnceSignedIn()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            Assert.False(GameSession.IsVisible("enterBtn") || GameSession.IsVisible("selectBtn"), game.Screen);
            game.Type("inputName", "ivy");
            game.Click("loginBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("enterBtn") && !GameSession.IsVisible("loginBtn")), game.Screen);
        }

        /// <summary>The server list shows the login server's servers; the one clicked shows on the login panel and
        /// is the one entered.</summary>
        [Fact]
        public void APickedServerShowsAndIsEntered()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            game.Type("inputName", "sam");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);

            game.Click("selectBtn");
            Assert.True(game.WaitFor("Test Server 2"), game.Screen);
            game.Click("Panel_SelectServer/ItemGrids/ServerItem(Clone)[1]");
            Assert.True(game.RunUntil(() => ConsoleScreen.Find("Panel_Login/Panel2/serverName")?.GetComponent<UnityEngine.UI.Text>().text.StartsWith("Test Server 2") == true), game.Screen);
            game.Click("enterBtn");
            Assert.True(game.WaitFor("Panel_RoleCreate"), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal("2", game.Host.World.LastServer["sam"]);
        }

        /// <summary>Each refusal shows its notice in one cell: the notice panel provides its handlers again at each
        /// notice, and the second refusal in a row adds one cell, not two more than the first.</summary>
        [Fact]
        public void AnEmptyUserIdIsRefusedWithTheFailureTip()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            static int Cells() => System.Text.RegularExpressions.Regex.Matches(ConsoleScreen.Render(), "\"登录失败\"").Count;

            game.Click("loginBtn");
            Assert.True(game.WaitFor("登录失败"), game.Screen);
            ConsoleScreen.Wait(0.8f);
            Assert.Equal(1, Cells());
            game.Click("loginBtn");
            Assert.True(game.RunUntil(() => Cells() >= 2), game.Screen);
            ConsoleScreen.Wait(0.8f);
            Assert.Equal(2, Cells());
            Assert.False(ConsoleScreen.ScreenContains("登录成功"));
            Assert.Empty(game.Host.World.Accounts);
        }
    }
}
