using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Issue 9, jobs 45-47: studying at a place (参悟), with an NPC (研习) and sect meditation.
    /// </summary>
    [Collection("PlayerLoop")]
    public class StudyTests
    {
        /// <summary>
        /// Job 45: the well's 参悟 event opens the study at 观瀑石; more herbs than the bag holds
        /// shows the code's tip; two herbs start the study; once its wait is over the study
        /// reopened shows its end and the reward is given.
        /// </summary>
        [Fact]
        public void StudyingAtAPlaceTakesTheHerbsAndGivesTheRewardAfterTheWait()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("studier");
            GameSession.Give(p, ("cao_01", 6));
            game.EnterMap("studier");
            game.TalkThrough();

            OpenStudy(game);
            Assert.Contains("\"观瀑石\"", game.Screen);
            Set(game, "Panel_StudyAchievement/StartView/NumSlider", "8");
            game.Click("Panel_StudyAchievement/StartView/SureBtn");
            Assert.True(game.WaitFor("青灵草不足"), game.Screen);

            Set(game, "Panel_StudyAchievement/StartView/NumSlider", "2");
            game.Click("Panel_StudyAchievement/StartView/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_StudyAchievement/IngView/TimeTxt")), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(4, p.CountItem("ItemConfig.cao_01"));

            // The study's wait (3 s); then the player comes back to the place.
            game.RunUntil(() => false, 3.5);
            game.Click("Panel_StudyAchievement/closeBtn");
            game.RunUntil(() => !GameSession.IsVisible("Panel_StudyAchievement"), 5);
            OpenStudy(game);
            Assert.True(game.WaitFor("本次参悟完成: 获得"), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.StudyAchievementItems.Single().IsSucess; }), game.Screen);
        }

        /// <summary>Walks to the well and takes its 参悟 event.</summary>
        static void OpenStudy(GameSession game)
        {
            var well = Object.FindObjectsOfType<IxmeNo.MapNormalContrl>().First();
            game.TapCell(well.mapPos);
            const string study = "Map/NormalPoints/Block0/btnGp/MapEventButton(Clone)[1]";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(study), 20), game.Screen);
            game.Click(study);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_StudyAchievement")), game.Screen);
        }

        static void Set(GameSession game, string path, string value)
        {
            Assert.True(ConsoleScreen.Set(path, value, out var error), error);
            game.RunUntil(() => false, 0.1);
        }
    }
}
