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

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
        }
    }
}
