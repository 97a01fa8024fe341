using Xunit;

namespace Tests.Game
{
    /// <summary>Job 32: view a role from the main panel.</summary>
    [Collection("PlayerLoop")]
    public class RoleTests
    {
        [Fact]
        public void TheRoleButtonShowsTheHerosInfo()
        {
            using var game = new GameSession();
            game.EnterMap("bob");

            game.Click("RoleBtn");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            // The info page shows the hero's name and base attributes.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage/AttrInfo/attrTitleTxt_3")), game.Screen);
            var screen = game.Screen;
            Assert.Contains("\"Hero\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/InfoPage/NameTxt", screen);
            foreach (var attr in new[] { "生命", "攻击", "防御", "速度" })
                Assert.Contains($"\"{attr}\"", screen);
        }
    }
}
