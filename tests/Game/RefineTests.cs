using Xunit;

namespace Tests.Game
{
    /// <summary>Issue 9, job 48: refining with a known recipe in the calabash's furnace.</summary>
    [Collection("PlayerLoop")]
    public class RefineTests
    {
        /// <summary>
        /// The hero knows 回春丹 and the forge is open (it opens on getting 灵草; both set up on the
        /// server before login). Calabash, forge, the recipe marked a favourite, its refine button; herbs put in the main
        /// loop from the furnace's bag; refining uses them and gives the pill and recipe experience.
        /// </summary>
        [Fact]
        public void RefiningAPillUsesTheHerbsAndGivesThePill()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("refiner");
            GameSession.Give(p, ("cao_01", 8));
            GameServer.Features.Refine.LearnRecipe(p, "RecipeConfig.HuiChunDan");
            (p.Data.m_functionOpenMgr ??= new ZalreRen.Models.CoreModels.FunctionOpenManager()).checkItemGet(p.Cache, "cao_02");
            game.EnterMap("refiner");
            game.TalkThrough();

            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/forgeBtn")), game.Screen);
            game.Click("Panel_Calabash/forgeBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"回春丹\"  GameMapSceneCanvas/PopUI/Panel_Recipe/RecipeList/recipeScroll/compoundPanel/titleTx")), game.Screen);
            // The recipe marked a favourite (collectBtn).
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/collectBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.RecipesCollect.Contains("RecipeConfig.HuiChunDan"); }), game.Screen);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");

            const string loop = "Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.HuiChun_Main/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(loop)), game.Screen);
            game.Click(loop);
            const string herbs = "Panel_Recipe/refineView/bagView/itemLayer/bagItemPrefab/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(herbs)), game.Screen);
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Recipe/refineView/CompoundBtn")), game.Screen);
            game.Click("Panel_Recipe/refineView/CompoundBtn");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RefineResult")), game.Screen);
            Assert.True(game.WaitFor("【回春丹】获得经验+"), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(1, p.CountItem("ItemConfig.dan_hp_02"));
                Assert.True(p.CountItem("ItemConfig.cao_01") < 8);
            }
        }
    }
}
