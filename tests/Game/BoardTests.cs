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

            game.Click("InfoView/GetBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            Assert.True(game.RunUntil(() => info.IsGetImage.activeInHierarchy, 10), game.Screen);

            game.Click("InfoView/AbortBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return !p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.DoesNotContain(p.Data.CommunityBoardQuest, b => b.Quest == quest);
        }
    }
}
