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
        const string WolfDen = "ZoneConfig.Wolf_02";

        [Fact]
        public void ChallengingAMonsterOpensTheFightAndCostsStamina()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob");
            var stamina = player.Data.Stamina.Value;

            GameSession.Data.Fight.OnChallengeFb(Zone);

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(GameSession.IsVisible("Panel_Fight/AtkBtn/btn"), game.Screen);
            Assert.Equal(Zone, player.Fight.FbId);
            Assert.True(player.Data.Stamina.Value < stamina);
        }

        [Fact]
        public void AttackingTheWolvesWinsTheFightAndItsRewards()
        {
            using var game = new GameSession();
            // The battle's hit and damage rolls are random: the hero comes with the strength of
            // pills taken (more HP and attack) so that no roll of the wolves can turn the fight.
            var player = game.EnterMap("bob", p =>
            {
                foreach (var c in p.PartyCharacters())
                {
                    c.DrugAddAttr.Hp += 600;
                    c.DrugAddAttr.Atk += 60;
                    c.NeedReCalcAllAttr();
                    c.CurHp = p.MaxHp(c);
                }
            });
            GameSession.Data.Fight.OnChallengeFb(Zone);
            // The hero's turn comes when the speed bar reaches it.
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);

            // The basic attack asks for a target first, then each tap attacks it.
            game.Click("Panel_Fight/AtkBtn/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/EnemyAims_1/btn")), game.Screen);
            game.Click("Panel_Fight/EnemyAims_1/btn");
            Assert.True(game.RunUntil(() =>
            {
                if (GameSession.IsVisible("Panel_Fight/AtkBtn/btn"))
                    game.Click("Panel_Fight/AtkBtn/btn");
                return !GameSession.IsVisible("Panel_Fight");
            }, 60), game.Screen);

            // The server took the win: the fight is over and the zone's first-win reward given.
            Assert.True(game.RunUntil(() => player.Fight == null), game.Screen);
            Assert.Contains(Zone, player.Data.TrialZone);
        }

        [Fact]
        public void AHeroNearlyDeadLosesToTheWolves()
        {
            using var game = new GameSession();
            // The hero comes to the fight with 1 HP; the head wolf is quicker and bites first.
            var player = game.EnterMap("bob", p => { foreach (var c in p.PartyCharacters()) c.CurHp = 1; });
            GameSession.Data.Fight.OnChallengeFb(WolfDen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);

            Assert.True(game.WaitFor("你在比试中落败", 120), game.Screen);
            game.Click("Panel_PlayerTips/maskBtn");

            // The server took the loss: no first win, the party wakes healed.
            Assert.True(game.RunUntil(() => player.Fight == null, 120), game.Screen);
            Assert.DoesNotContain(WolfDen, player.Data.TrialZone);
            Assert.All(player.PartyCharacters(), c => Assert.True(c.CurHp > 1));
        }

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
