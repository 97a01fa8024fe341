using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The activity calendar from the main panel's activity button.
    /// </summary>
    [Collection("PlayerLoop")]
    public class ActivityTests
    {
        [Fact]
        public void TheActivityButtonShowsTheWeeksActivities()
        {
            using var game = new GameSession();
            game.EnterMap("planner");
            game.TalkThrough();

            game.Click("activityBtn");

            // SendSendActivityValendar, then the calendar lists the game data's arena contest with
            // its times, and a cell for each weekday it runs on.
            Assert.True(game.WaitFor("擂台比武", 10), game.Screen);
            Assert.Contains("擂台比武 / 不限", game.Screen);
            Assert.Contains("擂台比武 / 全天", game.Screen);
            // Only the contest's rows and cells show, not the templates.
            foreach (var template in new[] { "ActivityItem", "WeekItemContent", "WeekItemContent(Clone)/WeekContentItem", "RewardList/RewardObj" })
                Assert.False(GameSession.IsVisible("Panel_ActivityValendar/" + template), game.Screen);
            // Each cell names the contest's reward.
            Assert.Contains("奖励:回春丹x1", game.Screen);
            // The contest (no task condition) is opened by default: its open point comes back in a function-open
            // notice, whose help check finds the point's function and the notice goes on to the panels.
            var point = (int)ZalreRen.Models.CoreModels.FunctionOpenType.ActivityGroupID_1;
            Assert.True(game.RunUntil(() => global::Rexes.FuncOpenPointChanged.Value?.Exists(p => p.U == point) == true, 10), game.Screen);
            // Each day heading carries its weekday, Monday to Sunday.
            Assert.Contains("周一", UnityEngine.ConsoleScreen.Find("Panel_ActivityValendar/weekTxtObj/day_0/week").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Contains("周日", UnityEngine.ConsoleScreen.Find("Panel_ActivityValendar/weekTxtObj/day_6/week").GetComponent<UnityEngine.UI.Text>().text);
            // The description and the reward popups open hidden, and close with their texts and close buttons.
            var calendar = UnityEngine.Object.FindObjectOfType<ActivityValendarPanel>();
            foreach (var (open, text, close) in new[] { ("activityItemGrids/ActivityItem(Clone)", calendar.desc, calendar.closeDesc), ("activityWeekItemGrids/WeekItemContent(Clone)/WeekContentItem(Clone)[1]/rewardBtn", calendar.rewardDesc, calendar.closeRewardDesc) })
            {
                Assert.False(UnityEngine.ConsoleScreen.IsVisible(close.gameObject), game.Screen);
                game.Click("Panel_ActivityValendar/" + open);
                Assert.True(game.RunUntil(() => UnityEngine.ConsoleScreen.IsVisible(text.gameObject), 10), game.Screen);
                game.Click(UnityEngine.ConsoleScreen.PathOf(close.gameObject));
                Assert.False(UnityEngine.ConsoleScreen.IsVisible(text.gameObject) || UnityEngine.ConsoleScreen.IsVisible(close.gameObject), game.Screen);
            }
        }
    }
}
