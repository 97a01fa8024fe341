using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Job 16: fight a battle. The map's monsters need the whole map scene (its point managers are
    /// not built here yet), so the fight starts with the call a touched map monster makes
    /// (MonsterMapBlockContrl.Fight → FightData.OnChallengeFb).
    /// </summary>
    [Collection("PlayerLoop")]
    public class BattleTests
    {
        const string Zone = "ZoneConfig.Wolf_01";

        [Fact]
        public void TooLittleStaminaIsRefusedWithTheTip()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => p.Data.Stamina.Value = 0);

            GameSession.Data.Fight.OnChallengeFb(Zone);

            Assert.True(game.WaitFor("体力不足，无法挑战"), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_Fight"));
            Assert.Null(player.Fight);
        }
    }
}
