using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Session and UI core jobs (issue 6), from the start of the game.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SessionTests
    {
        /// <summary>Job 3: the panel rolls the destiny skills on the server as it opens ("0/1" shows once they arrive); pick one,
        /// name the role, confirm: the role is created and the map scene loads.</summary>
        [Fact]
        public void CreateRoleRollsDestinyNamesTheRoleAndLoadsTheMap()
        {
            using var game = new GameSession();
            game.LogIn("carol");
            Assert.True(game.WaitFor("0/1"), game.Screen);
            var offered = game.Player("carol").OfferedDestinySkills.Count;
            Assert.True(offered > 0);
            game.CreateRole("小龙女");

            var player = game.Player("carol");
            Assert.True(player.Data.IsCharacterActive);
            Assert.Equal("小龙女", player.Data.PlayerName);
            Assert.Single(player.PartyRoles()[0].DestinySkill);
            Assert.Equal("GameMapScene", SceneManager.GetActiveScene().name);
        }

        /// <summary>Job 3, the checks before sending: no destiny chosen, then an empty name, each show the code's tip and create nothing.</summary>
        [Fact]
        public void CreateRoleWithoutDestinyOrNameShowsTheTips()
        {
            using var game = new GameSession();
            game.LogIn("dave");
            Assert.True(game.WaitFor("0/1"), game.Screen);

            game.Click(GameSession.RoleCreate + "/SureBtn");
            Assert.True(game.WaitFor("请选择1个初始命格"), game.Screen);

            game.Click(GameSession.RoleCreate + "/DestinyItemViews_0/SelectedToggle");
            game.Type(GameSession.RoleCreate + "/NameTxt", "");
            game.Click(GameSession.RoleCreate + "/SureBtn");
            Assert.True(game.WaitFor("请输入名字"), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_ConfirmTips2/okBtn"));
            Assert.False(game.Player("dave").Data.IsCharacterActive);
        }

        /// <summary>Job 2: after sign-in the announcement button shows the login server's announcements.</summary>
        [Fact]
        public void AnnouncementsShowTheLoginServersText()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            game.Type("inputName", "erin");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);

            game.Click("gongGaoBtn");
            Assert.True(game.WaitFor("Panel_LoginGongGao"), game.Screen);
            var screen = game.Screen;
            Assert.Contains(game.Host.World.Announcements, a => screen.Contains(a.Text));
        }

        /// <summary>Job 5: the service buttons reach the SDK layer; off a device it is the game's default SDK, which only reports the call.</summary>
        [Fact]
        public void SdkButtonsReachTheSdk()
        {
            using var game = new GameSession();
            var log = new System.Collections.Generic.List<string>();
            Application.LogCallback record = (text, _, _) => { lock (log) log.Add(text); };
            Application.logMessageReceived += record;
            try
            {
                Assert.True(game.RunUntil(() => GameSession.IsVisible("CscBtn")), game.Screen);
                game.Click("CscBtn");
                game.Click("UserCenterBtn");
                game.Click("QGroupBtn");
                lock (log)
                {
                    Assert.Contains("SDK:客服中心", log);
                    Assert.Contains("SDK:用户中心", log);
                    Assert.Contains("SDK:加入QQ群", log);
                }
            }
            finally { Application.logMessageReceived -= record; }
        }
    }
}
