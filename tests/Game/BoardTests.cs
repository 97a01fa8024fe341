using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The community board from the smith's talk (DialogShowCityQuest): the day's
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
            // The empty pane's text shows only in the empty group; a weekly tier's rewards show in its
            // preview, which a tap on the tier shows.
            Assert.False(ConsoleScreen.IsVisible(info.EmptyTxt.gameObject), game.Screen);
            var tier = Object.FindObjectsOfType<CommunityBoardWeekRewardItem>().First(o => o.isActiveAndEnabled);
            Assert.False(ConsoleScreen.IsVisible(tier.ListView.gameObject), game.Screen);
            game.Click(ConsoleScreen.PathOf(tier.Btn.gameObject));
            Assert.True(ConsoleScreen.IsVisible(tier.ListView.gameObject), game.Screen);

            // 放弃 on a quest not taken is refused: it stays on the board, and is then taken.
            game.Click(ConsoleScreen.PathOf(info.AbortBtn.gameObject));
            game.Click(ConsoleScreen.PathOf(info.GetBtn.gameObject));
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Contains(p.Data.CommunityBoardQuest, b => b.Quest == quest && b.IsGet);
            Assert.True(game.RunUntil(() => info.IsGetImage.activeInHierarchy, 10), game.Screen);

            game.Click(ConsoleScreen.PathOf(info.AbortBtn.gameObject));
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return !p.Data.Quests.Any(q => q.Quest == quest); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.DoesNotContain(p.Data.CommunityBoardQuest, b => b.Quest == quest);

            // The others taken and given up too, the day's board is empty: its info pane shows the empty group, not the
            // last bounty's title and buttons.
            while (game.RunUntil(() => info.DisplayedData?.Quest != quest, 10) && info.DisplayedData != null)
            {
                quest = info.DisplayedData.Quest;
                game.Click(ConsoleScreen.PathOf(info.GetBtn.gameObject));
                Assert.True(game.RunUntil(() => info.IsGetImage.activeInHierarchy, 10), game.Screen);
                game.Click(ConsoleScreen.PathOf(info.AbortBtn.gameObject));
            }
            Assert.Null(info.DisplayedData);
            Assert.False(ConsoleScreen.IsVisible(info.TitleTxt.gameObject), game.Screen);
            Assert.False(ConsoleScreen.IsVisible(info.AbortBtn.gameObject), game.Screen);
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

        /// <summary>
        /// The board's bounties that ask for items, taken with the items held, are listed by the
        /// board's hand-in panel (SumbitBtn) and by the lobby's (RewardBtn, the board's city is the lobby's),
        /// and each hands one in through the task bag. Each list is opened first in a game of its own: both
        /// entry templates are named Prefab, and the pool clones the first one it was handed by that name.
        /// </summary>
        [Fact]
        public void TakenBountiesAreHandedInAtTheBoardAndInTheLobby()
        {
            foreach (var opener in new[] { "Panel_BountyQuestLobby/RewardBtn", "Panel_CommunityBoard/SumbitBtn" })
            {
                using var game = new GameSession();
                var p = game.AtTheSmith("collector", p => GameSession.Give(p, ("langya_01", 2), ("mu_01", 4), ("yu_01", 2)));
                game.ClickOption("告示栏");
                Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CommunityBoardQuestItem>().Count(o => o.isActiveAndEnabled && o.TitleTxt.text.StartsWith("悬赏：")) == 3, 10), game.Screen);
                // The board draws three of the four bounties: the wolf hunt (悬赏：清剿), if drawn, is swapped (RefreshBtn) for
                // the one left out, so that all three item bounties are taken.
                var hunt = Object.FindObjectsOfType<CommunityBoardQuestItem>().FirstOrDefault(o => o.isActiveAndEnabled && o.DisplayedData.Quest == "QuestConfig.Bounty_02");
                if (hunt != null)
                {
                    game.Click(ConsoleScreen.PathOf(hunt.gameObject));
                    game.Click("InfoGp/RefreshBtn");
                }
                List<CommunityBoardQuestItem> Asking() => Object.FindObjectsOfType<CommunityBoardQuestItem>().Where(o => o.isActiveAndEnabled && o.DisplayedData.GetQuestObject().Items[0].Conditions[0] is ZalreRen.Models.QuestModels.ConditionHaveItem).ToList();
                Assert.True(game.RunUntil(() => Asking().Count == 3, 10), game.Screen);
                var taken = new List<string>();
                foreach (var slot in Asking())
                {
                    taken.Add(slot.DisplayedData.Quest);
                    game.Click(ConsoleScreen.PathOf(slot.gameObject));
                    game.Click("InfoGp/GetBtn");
                    Assert.True(game.RunUntil(() => GameSession.Data.Task.GetQuestData(taken.Last())?.GetIsCompleted() == true, 10), game.Screen);
                }

                if (opener.StartsWith("Panel_BountyQuestLobby"))
                {
                    game.Click("Panel_CommunityBoard/closeBtn");
                    ZalreRen.ClientHelper.GmHelper.OnGmCode("悬赏测试");
                    Assert.True(game.WaitFor("任务描述:悬赏：", 10), game.Screen);
                }
                game.Click(opener);
                HandIn(game, p, taken, opener);
                Assert.Empty(game.Exceptions);
            }
        }

        /// <summary>
        /// The open hand-in list shows each held bounty with its held items counted; the first is handed in from
        /// the task bag and leaves the list.
        /// </summary>
        static void HandIn(GameSession game, GameServer.PlayerState p, List<string> held, string opener)
        {
            List<BountyQuestSubmissionObjView> Shown() => Object.FindObjectsOfType<BountyQuestSubmissionObjView>().Where(o => o.isActiveAndEnabled).ToList();
            Assert.True(game.RunUntil(() => Shown().Count == held.Count, 10), opener + "\n" + game.Screen);
            // Each title counts the items held (all of them) against the items asked for: 悬赏：狼牙(2/2).
            Assert.All(Shown(), o => Assert.Matches(@"^悬赏：.*\((\d)/\1\)</Color>$", o.TitleTxt.text));
            var quest = held[0];
            var entry = Shown().Single(o => o.DisplayedData.Quest == quest);
            game.Click(ConsoleScreen.PathOf(entry.SubmissionBtn.gameObject));
            var item = ((ZalreRen.Models.QuestModels.SubmissionTakeItems)entry.DisplayedData.GetQuestObject().QuestSubmission).TargetItem.Item;
            PickBagItem pick = null;
            Assert.True(game.RunUntil(() => (pick = Object.FindObjectsOfType<PickBagItem>().FirstOrDefault(v => v.isActiveAndEnabled && v.getItemVO()?.Item == item)) != null, 10), game.Screen);
            game.RunUntil(() => false, 0.3);
            game.Click(ConsoleScreen.PathOf(pick.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            game.Click("Panel_SelectCount/SureBtn");
            game.Click("Panel_TaskBag/sureBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == quest && q.IsGetReward); }, 10), game.Screen);
            held.RemoveAt(0);
            Assert.True(game.RunUntil(() => Shown().Count == held.Count, 10), game.Screen);
        }
    }
}
