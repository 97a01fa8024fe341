using Xunit;

namespace Tests.Game
{
    /// <summary>Researching a new recipe in the calabash's furnace.</summary>
    [Collection("PlayerLoop")]
    public class ResearchTests
    {
        /// <summary>
        /// The hero knows 回春丹 (set up on the server before login). In its furnace the main loop is filled
        /// with 灵草 (cao_01), which opens the research loop; 清瘴草 (cao_02) put there reveals 清瘴丸;
        /// confirming uses the researched herbs and the server teaches the recipe, which the forge's pop-up shows.
        /// </summary>
        [Fact]
        public void ResearchingWithTheLoopsHerbsTeachesTheRecipe()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("researcher");
            GameSession.Give(p, ("cao_01", 8), ("cao_02", 4));
            GameServer.Features.Refine.LearnRecipe(p, "RecipeConfig.HuiChunDan");
            (p.Data.m_functionOpenMgr ??= new ZalreRen.Models.CoreModels.FunctionOpenManager()).checkItemGet(p.Cache, "cao_02");
            game.EnterMap("researcher");
            game.TalkThrough();

            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/forgeBtn")), game.Screen);
            game.Click("Panel_Calabash/forgeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn")), game.Screen);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");

            PutIn(game, "MaterialLoopConfig.HuiChun_Main");
            game.RunUntil(() => false, 1); // the furnace's bag settles (its slide) before the next loop is chosen
            PutIn(game, "MaterialLoopConfig.HuiChun_JieDu");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_ConfirmTips/okBtn")), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");

            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Cache.ContainsRecipes("RecipeConfig.JieDuWan"); }), game.Screen);
            Assert.True(game.WaitFor("恭喜，成功研发了新配方"), game.Screen);
            // The forge's pop-up shows the new recipe (it stayed hidden, its host switched off at the forge's opening).
            Assert.True(game.WaitFor("获得<color=#329128>清瘴丸</color>", 5), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.True(p.CountItem("ItemConfig.cao_02") < 4);
                Assert.Equal(8, p.CountItem("ItemConfig.cao_01"));
            }
        }

        /// <summary>A loop's cell, then the first herb of the furnace's bag, put in.</summary>
        static void PutIn(GameSession game, string loop)
        {
            var cell = "Panel_Recipe/refineView/cellLayer/" + loop + "/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(cell)), game.Screen);
            game.Click(cell);
            const string herbs = "Panel_Recipe/refineView/bagView/itemLayer/RefineItemCell/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(herbs)), game.Screen);
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
        }
    }
}
