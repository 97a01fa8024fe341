using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Issue 7: inventory and economy jobs, from the start of the game. The role is set up on
    /// the server before login (GameSession.PrepareRole) so that login goes straight to the map;
    /// the main panel is shown once the map scene is up (GameSession.EnterMap).
    /// </summary>
    [Collection("PlayerLoop")]
    public class InventoryTests
    {
        [Fact]
        public void TheBagOpensFromTheMainPanelWithTheMoneyAndItems()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Give(p, ("moneny", 500), ("cao_01", 5), ("yao_hp_01", 3)));

            game.Click("BagBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag")), game.Screen);
            // The bag fetches all items on first open and lays them out: the money and both stacks.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag/ItemLayer/itemGrid[1]/txNum")), game.Screen);
            Assert.Contains("\"500\"  GameMapSceneCanvas/PopUI/Panel_Bag/DiamondTx", game.Screen);
            Assert.Contains("\"5\"  GameMapSceneCanvas/PopUI/Panel_Bag/ItemLayer/itemGrid/txNum", game.Screen);
            Assert.Contains("\"3\"  GameMapSceneCanvas/PopUI/Panel_Bag/ItemLayer/itemGrid[1]/txNum", game.Screen);
        }
    }
}
