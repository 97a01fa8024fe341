using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Issue 8, job 50: the community board from the smith's talk (DialogShowCityQuest): the day's
    /// bounty quests, taken and given up.
    /// </summary>
    [Collection("PlayerLoop")]
    public class BoardTests
    {
        [Fact]
        public void ABountyTakenFromTheBoardIsLoggedAndGivenUp()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("hunter");
            game.ClickOption("告示栏");

            // SendGenCommunityBoardQuests fills the board with three of the four bounties; the
            // first is shown.
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CommunityBoardQuestItem>().Count(o => o.isActiveAndEnabled && o.TitleTxt.text.StartsWith("悬赏：")) == 3, 10), game.Screen);
            var info = Object.FindObjectOfType<CommunityBoardInfoView>();
            var quest = info.DisplayedData.Quest;
            Assert.Contains(info.TitleTxt.text, game.Screen);
            // The target shows its count once (收集木料x4).
            Assert.DoesNotMatch(@"\d+x\d+", info.TaskTargetTxt.text);

            // 放弃 on a quest not taken is refused: it stays on the board, and is then taken.
            game.Click("InfoView/AbortBtn");
            game.Click("InfoView/GetBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Contains(p.Data.CommunityBoardQuest, b => b.Quest == quest && b.IsGet);
            Assert.True(game.RunUntil(() => info.IsGetImage.activeInHierarchy, 10), game.Screen);

            game.Click("InfoView/AbortBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return !p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.DoesNotContain(p.Data.CommunityBoardQuest, b => b.Quest == quest);
        }

        /// <summary>
        /// The bounty lobby has no opener for a player in the code: it is opened by its GM code ("悬赏测试"),
        /// its only opener, for the city the code names. The city's bounties are posted by the server.
        /// </summary>
        [Fact]
        public void ABountyPostedInTheCityIsTakenFromTheLobby()
        {
            using var game = new GameSession();
            var p = game.EnterMap("lobby");
            ZalreRen.ClientHelper.GmHelper.OnGmCode("悬赏测试");
            Assert.True(game.WaitFor("任务描述:悬赏：", 10), game.Screen);
            var bounty = Object.FindObjectOfType<BountyQuestInfoView>().DisplayedData.Quest;
            var quest = bounty.Quest;

            game.Click("Panel_BountyQuestLobby/InfoView/Btn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            // The taken bounty is traced on the main panel.
            Assert.True(game.WaitFor(bounty.GetQuestObject().Items[0].Conditions[0].Desc, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.True(p.Data.Citys.Single(c => c.Info == "CityConfig.Citry_01").Quests.Single(b => b.Quest == quest).IsGet);
        }
    }
}
