using Xunit;

namespace Tests.Game
{
    /// <summary>Jobs 33–35: the battle party, level up and breakthrough, a breakthrough destiny skill.</summary>
    [Collection("PlayerLoop")]
    public class GrowthTests
    {
        const string ALan = "PartnerConfig.ALan";
        const string FightToggle = "Panel_RoleInfo/PageGp/InfoPage/IsOnFightToggle";

        static void OpenRole(GameSession game)
        {
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
        }

        [Fact]
        public void ACompanionIsSentIntoTheBattleParty()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => p.JoinParty(ALan));
            OpenRole(game);

            // The second portrait of the list is the companion; its fight toggle sends it.
            game.Click("Panel_RoleInfo/MyCharacterListToggle/Content/CharacterToggle(Clone)[1]");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            game.Click(FightToggle);

            Assert.True(game.WaitFor("休息"), game.Screen);
            Assert.Contains(ALan, player.Data.OnBattleRoles);
            Assert.Contains(ALan, GameSession.Data.dataCache.Data.OnBattleRoles);
        }

        [Fact]
        public void TheLastFighterCannotRest()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { });
            OpenRole(game);

            // The hero is the only one in the party's fight.
            game.Click(FightToggle);

            Assert.True(game.WaitFor("至少出战1人"), game.Screen);
            Assert.Single(player.Data.OnBattleRoles);
            Assert.True(ConsoleScreenToggleText() == "休息");
        }

        static string ConsoleScreenToggleText() =>
            UnityEngine.ConsoleScreen.Find(FightToggle).GetComponentInChildren<UnityEngine.UI.Text>().text;
    }
}
