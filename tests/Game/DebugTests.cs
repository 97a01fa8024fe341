using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The developer jobs (issue 6). The GM panel has no opener in code: it is opened as its missing
    /// caller would, UIManager.Instance.Show("Panel_GM"). The map's own display is not built yet
    /// (issue 8): the player enters the map through EnterMap (role prepared on the server).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DebugTests
    {
        static void OpenGm(GameSession game)
        {
            UIManager.Instance.Show("Panel_GM");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_GM/send")), game.Screen);
        }

        /// <summary>The command line "id:num,..." adds the items to the bag (short ids and full keys).</summary>
        [Fact]
        public void GmCommandLineAddsItems()
        {
            using var game = new GameSession();
            game.EnterMap("gm1");
            OpenGm(game);
            game.Type("Panel_GM/input", "cao_01:3,ItemConfig.mu_01:2");
            game.Click("Panel_GM/send");
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.cao_01") == 3), game.Screen);
            Assert.Equal(2, GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.mu_01"));
        }

        /// <summary>"fight:&lt;zone&gt;" asks the server for the fight (it admits it and takes the stamina); the
        /// "全配方" key button unlocks every recipe of the data in the client's cache.</summary>
        [Fact]
        public void GmFightCommandAndRecipeKey()
        {
            using var game = new GameSession();
            var player = game.EnterMap("gm2");
            OpenGm(game);
            game.Type("Panel_GM/input", "fight:Wolf_01");
            game.Click("Panel_GM/send");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Fight?.FbId == "ZoneConfig.Wolf_01"; }), game.Screen);

            game.Type("Panel_GM/input", "");
            var recipes = Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.IZalreRenClient>().DataCache.Data.Recipes;
            Assert.Empty(recipes);
            game.Click(ButtonPath(game, "全配方"));
            Assert.True(game.RunUntil(() => recipes.Exists(r => r.RecipeId == "RecipeConfig.HuiChunDan")), game.Screen);
        }

        /// <summary>SROptions: registered with the debugger at start; its options are called as the debugger's
        /// options page would (the stand-in shows no page): the speed options set the game speed, "采集斧头"
        /// asks the server for three test axes, which arrive in the bag.</summary>
        [Fact]
        public void DebuggerOptionsSetTheSpeedAndAddTheAxes()
        {
            using var game = new GameSession();
            game.EnterMap("sr1");
            var options = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<SROptions>(SRDebug.Containers));
            try
            {
                options.SetFast();
                Assert.Equal(10f, UnityEngine.Time.timeScale);
                options.SetSlow();
                Assert.Equal(0.1f, UnityEngine.Time.timeScale);
            }
            finally { options.SetNormal(); }
            Assert.Equal(1f, UnityEngine.Time.timeScale);

            options.OnAddCaiji_futou();
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.zb_futou") == 3), game.Screen);
        }

        /// <summary>A server error routed to the error handlers (the game server refuses the login: the account's
        /// player was changed on the server after the sign-in) shows its message on the error panel.</summary>
        [Fact]
        public void AGameServerRefusalShowsTheErrorPanel()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            game.Type("inputName", "err1");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);
            lock (game.Host.World.Lock) game.Host.World.Accounts["err1"] += 1;
            game.Click("enterBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_ErrorMsg")
                && ConsoleScreen.ScreenContains("Player id does not match the account"), 15), game.Screen);
        }

        /// <summary>The console path of the GM panel's button that shows the text.</summary>
        static string ButtonPath(GameSession game, string text)
        {
            foreach (var line in game.Screen.Split('\n'))
                if (line.Contains("\"" + text + "\"") && line.Contains("Panel_GM/btnLayer/"))
                    return line.Substring(line.LastIndexOf(' ') + 1);
            throw new System.InvalidOperationException("no GM button " + text + "\n" + game.Screen);
        }
    }
}
