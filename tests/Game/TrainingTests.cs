using Melvitor;
using Xunit;
using ZalreRen.Models.ViewModels;

namespace Tests.Game
{
    /// <summary>
    /// Jobs 17 and 18: the city's arena and the timber-pile training. No NPC of the map offers
    /// them yet: the talk opens with their dialog as an NPC's talk opens it
    /// (NpcMapBlockContrl: UIManager.Show(TalkPanel, dialogBase)).
    /// </summary>
    [Collection("PlayerLoop")]
    public class TrainingTests
    {
        static void Talk(string dialog) =>
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam { dialogBase = DataStorage.GetObject<DialogBase>(dialog) });

        [Fact]
        public void TrainingAtTheTimberPileCountsTheDaysTraining()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob");
            game.TalkThrough();

            Talk("DialogConfig.TimberPile");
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
            var player = game.EnterMap("bob", p => p.Data.TimberPileCount = 3);
            game.TalkThrough();

            Talk("DialogConfig.TimberPile");

            Assert.True(game.WaitFor("今日已练够了，歇歇吧。"), game.Screen);
            Assert.Null(player.Fight);
        }
    }
}
