using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Feedback from the main panel's feedBackBtn. The map's own display is not built yet:
    /// the player enters the map through EnterMap (role prepared on the server).
    /// </summary>
    [Collection("PlayerLoop")]
    public class FeedbackTests
    {
        const string Suggest = "Panel_FeedBack/sendSuggestPanel";

        /// <summary>The questionnaire page (shown first): unanswered questions, then an empty suggestion,
        /// show the code's tips; all answered and written, it reaches the server and shows "提交成功".</summary>
        [Fact]
        public void QuestionnaireChecksAnswersAndTextThenIsSent()
        {
            using var game = new GameSession();
            game.EnterMap("fb1");
            game.Click("feedBackBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Suggest + "/SendBtn")), game.Screen);
            Assert.Contains("您对战斗玩法是否满意？", game.Screen);
            // Only the questions' rows show, not the row template.
            Assert.DoesNotContain(Suggest + "/FeedBackItem/", game.Screen);

            game.Click(Suggest + "/SendBtn");
            Assert.True(game.WaitFor("请您填完选项！"), game.Screen);

            foreach (var row in new[] { "FeedBackItem(Clone)", "FeedBackItem(Clone)[1]", "FeedBackItem(Clone)[2]" })
                game.Click("GameMapSceneCanvas/PopUI/" + Suggest + "/ItemGrids/" + row + "/ToggleBtnList_0");
            game.Click(Suggest + "/SendBtn");
            Assert.True(game.WaitFor("请输入您的建议！"), game.Screen);

            game.Type(Suggest + "/inputName", "希望增加更多门派");
            game.Click(Suggest + "/SendBtn");
            Assert.True(game.WaitFor("提交成功"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Contains(game.Host.World.Reports, r => r.Text.Contains("希望增加更多门派"));
        }

        /// <summary>The single-choice question (the first): a choice ticked, unticked, another ticked and then a
        /// third leaves only the third ticked (the second stayed ticked too).</summary>
        [Fact]
        public void ASingleChoiceQuestionKeepsOneChoiceTicked()
        {
            using var game = new GameSession();
            game.EnterMap("fb3");
            game.Click("feedBackBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Suggest + "/SendBtn")), game.Screen);
            const string row = "GameMapSceneCanvas/PopUI/" + Suggest + "/ItemGrids/FeedBackItem(Clone)/ToggleBtnList_";
            foreach (var i in new[] { 0, 0, 1, 2 })
                game.Click(row + i);
            Assert.True(game.Screen.Contains("[ ] \"一般\"  " + row + "1") && game.Screen.Contains("[x] \"不满意\"  " + row + "2"), game.Screen);
        }

        const string Bug = "GameMapSceneCanvas/PopUI/Panel_FeedBack/sendBugPanel";

        /// <summary>The bug report page (the second toggle): an empty report and one with a banned word show the code's
        /// tips; a written one reaches the server (alone) and shows "提交成功"; the questionnaire toggle switches back.</summary>
        [Fact]
        public void BugReportPageChecksTextThenIsSent()
        {
            using var game = new GameSession();
            game.EnterMap("fb2");
            game.Click("feedBackBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Suggest + "/SendBtn")), game.Screen);

            game.Click("GameMapSceneCanvas/PopUI/Panel_FeedBack/ToggleBtnsGp/BugToggle");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Bug + "/SendBtn")), game.Screen);
            Assert.False(GameSession.IsVisible(Suggest));

            game.Click(Bug + "/SendBtn");
            Assert.True(game.WaitFor("请输入您的建议"), game.Screen);

            game.Type(Bug + "/inputName", "有人开外挂");
            game.Click(Bug + "/SendBtn");
            Assert.True(game.WaitFor("文本存在敏感字"), game.Screen);

            game.Type(Bug + "/inputName", "背包里的物品消失了");
            game.Click(Bug + "/SendBtn");
            Assert.True(game.WaitFor("提交成功"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal("背包里的物品消失了", Assert.Single(game.Host.World.Reports, r => r.Kind == "bug").Text);

            game.Click("GameMapSceneCanvas/PopUI/Panel_FeedBack/ToggleBtnsGp/SuggestToggle");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Suggest + "/SendBtn") && !GameSession.IsVisible(Bug)), game.Screen);
        }
    }
}
