using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Jobs 17 and 18: the city's arena and the timber-pile training, offered in the post
    /// officer's talk.
    /// </summary>
    [Collection("PlayerLoop")]
    public class TrainingTests
    {
        static void Talk(GameSession game, string option)
        {
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption(option);
        }

        [Fact]
        public void TrainingAtTheTimberPileCountsTheDaysTraining()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob");

            Talk(game, "木桩练功");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.TimberPile_01", player.Fight.FbId);
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);

            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.TimberPileCount == 1), game.Screen);
            Assert.Equal(1, player.Data.TimberPileCount);
        }

        [Fact]
        public void TheDaysTrainingDoneTheTeacherSendsThePlayerToRest()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob", p => p.Data.TimberPileCount = 3);

            Talk(game, "木桩练功");

            Assert.True(game.WaitFor("今日已练够了，歇歇吧。"), game.Screen);
            Assert.Null(player.Fight);
        }

        [Fact]
        public void AnArenaWinReportsTheBoutAndTheNextOpponentSteps()
        {
            using var game = new GameSession();
            // The guard's hits are random: the hero comes with the strength of pills taken so
            // that no roll can turn the bout.
            var player = game.EnterPastThePrologue("bob", GameSession.Strengthen);
            // The arena fee is paid in coins: the purse in the well's crevice.
            game.TakeTheWellsPurse(player);
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.moneny") == 30), game.Screen);

            Talk(game, "擂台比武");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.Arena_01", player.Fight.FbId);
            Assert.Equal(20, player.CountItem("ItemConfig.moneny"));
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);

            // The win's dialog reports the bout; the arena's next opponent is recorded and its
            // bout begins.
            Assert.True(game.RunUntil(() => GameSession.Data.talkRecordDataList.Exists(i => i.Text == "好！下一位！")), game.Screen);
            Assert.True(game.RunUntil(() => player.Data.Citys.Exists(c => c.Info == "CityConfig.Citry_01" && c.EventsRecorded == 2)), game.Screen);
            Assert.True(game.RunUntil(() => player.Fight != null && GameSession.IsVisible("Panel_Fight")), game.Screen);
        }

        [Fact]
        public void TheArenaFeeUnpaidTheBoutIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob");

            Talk(game, "擂台比武");

            Assert.True(game.WaitFor("消耗不足"), game.Screen);
            Assert.Null(player.Fight);
        }
    }
}
