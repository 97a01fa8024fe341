using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The city's arena and the timber-pile training, offered in the post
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

        static int Today => (int)(System.DateTime.UtcNow - System.DateTime.UnixEpoch).TotalDays;

        [Fact]
        public void TheDaysTrainingDoneTheTeacherSendsThePlayerToRest()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob", p => { p.Data.TimberPileCount = 3; p.Cache.SetKeyData("TimberPileDay", Today); });

            Talk(game, "木桩练功");

            Assert.True(game.WaitFor("今日已练够了，歇歇吧。"), game.Screen);
            Assert.Null(player.Fight);
        }

        /// <summary>Yesterday's training done, the timber pile is open again.</summary>
        [Fact]
        public void TheNextDayThePlayerTrainsAgain()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob", p => { p.Data.TimberPileCount = 3; p.Cache.SetKeyData("TimberPileDay", Today - 1); });

            Talk(game, "木桩练功");

            Assert.True(game.RunUntil(() => player.Fight?.FbId == "ZoneConfig.TimberPile_01"), game.Screen);
        }

        [Fact]
        public void AnArenaWinReportsTheBoutAndTheNextOpponentStepsUpToTheLast()
        {
            using var game = new GameSession();
            // The guard's hits are random: the hero comes with the strength of pills taken so
            // that no roll can turn the bout.
            var player = game.EnterPastThePrologue("bob", GameSession.Strengthen);
            // The arena fee is paid in coins: the purse in the well's crevice.
            game.TakeTheWellsPurse(player);
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.moneny") == 30), game.Screen);

            EnterTheArena(game);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.Arena_01", player.Fight.FbId);
            Assert.Equal(20, player.CountItem("ItemConfig.moneny"));
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);

            // The win's dialog reports the bout; the arena's next opponent is recorded and its
            // bout begins (its fee 20, the first win's 50 taken).
            Assert.True(game.RunUntil(() => GameSession.Data.talkRecordDataList.Exists(i => i.Text == "好！下一位！")), game.Screen);
            Assert.True(game.RunUntil(() => player.Data.Citys.Exists(c => c.Info == "CityConfig.Citry_01" && c.EventsRecorded == 2)), game.Screen);
            Assert.True(game.RunUntil(() => player.Fight != null && GameSession.IsVisible("Panel_Fight")), game.Screen);
            // Until the hero's turn the attack button is hidden with the skill group (a tap threw:
            // no hero chosen yet).
            Assert.False(GameSession.IsVisible("AtkBtn/btn"), game.Screen);
            Assert.Equal(50, player.CountItem("ItemConfig.moneny"));

            // The last opponent beaten, the arena ends: no bout follows and no fee is taken.
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
            Assert.True(game.RunUntil(() => player.Data.Citys.Exists(c => c.Info == "CityConfig.Citry_01" && c.IsGetChallengeReward)), game.Screen);
            game.RunUntil(() => false, 5);
            Assert.Null(player.Fight);
            Assert.Equal(100, player.CountItem("ItemConfig.moneny"));

            // The ladder done, the arena is closed for the day: no bout, no fee.
            game.Click("Panel_Talk/ClickMask");
            EnterTheArena(game);
            Assert.True(game.WaitFor("今日擂台已毕，明日再来。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            game.RunUntil(() => false, 2);
            Assert.Null(player.Fight);
            Assert.Equal(100, player.CountItem("ItemConfig.moneny"));

            // The week's reward (80) is taken once from the post officer.
            Talk(game, "擂台奖励");
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.moneny") == 180), game.Screen);
            Talk(game, "擂台奖励");
            Assert.True(game.WaitFor("未能领取"), game.Screen);
            Assert.Equal(180, player.CountItem("ItemConfig.moneny"));
        }

        /// <summary>The arena's entry talk: its line, then its first bout.</summary>
        static void EnterTheArena(GameSession game)
        {
            Talk(game, "擂台比武");
            Assert.True(game.WaitFor("擂台比武，报名费十文。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");
        }

        /// <summary>A ladder done in a week whose reward was had pays no second one.</summary>
        [Fact]
        public void TheArenasRewardIsTheWeeks()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob", p =>
            {
                GameSession.Strengthen(p);
                GameSession.Give(p, ("moneny", 30));
                p.Cache.SetKeyData("ArenaRewardWeek", GameServer.Features.Board.Week());
            });

            EnterTheArena(game);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
            Assert.True(game.RunUntil(() => player.Fight != null && GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
            Assert.True(game.RunUntil(() => player.Data.Citys.Exists(c => c.Info == "CityConfig.Citry_01" && !c.IsChallengeContinue && c.ArenaLv == 2)), game.Screen);
            game.RunUntil(() => false, 2);
            game.TalkThrough();

            Talk(game, "擂台奖励");
            Assert.True(game.WaitFor("未能领取"), game.Screen);
        }

        [Fact]
        public void TheArenaFeeUnpaidTheBoutIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("bob");

            EnterTheArena(game);

            Assert.True(game.WaitFor("消耗不足"), game.Screen);
            Assert.Null(player.Fight);
        }
    }
}
