using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Sect life at the sect's usher, who shows once the first main quest is
    /// handed in (set on the server before login, with the story past it). His talk lists joining,
    /// the salary, the rank-up and quitting.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SectTests
    {
        static GameServer.PlayerState AtTheUsher(GameSession game, string user, int atk = 0)
        {
            var p = game.CreatedPlayer(user);
            lock (game.Host.World.Lock)
            {
                p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_01", IsGetReward = true });
                p.Data.CurrMainNode = "MainNodeConfig.3";
                // The hero's attack set by pills taken (0: as created).
                if (atk > 0)
                {
                    p.MainRole.DrugAddAttr.Atk += atk - p.MainRole.AllAttr.Atk;
                    p.MainRole.NeedReCalcAllAttr();
                }
            }
            game.EnterMap(user);
            game.TalkThrough();
            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            return p;
        }

        static void Join(GameSession game, GameServer.PlayerState p)
        {
            game.ClickOption("拜入青云");
            Assert.True(game.WaitFor("想入我青云门？", 10), game.Screen);
            // As a player reads the line, the trial's answer (the ticket) comes back before the
            // next tap: the talk's own check of the hero's attributes is only its first guess.
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.SectTestTickets.Contains("SectConfig.QingYun"), 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("从今日起你便是青云门外门弟子", 10), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.MainRole.CurSect == "SectConfig.QingYun"; }, 10), game.Screen);
            game.TalkThrough();
        }

        /// <summary>
        /// A member's sect quests (DialogSectQuestLobby: the month's draw, SendGetSectQuestHas),
        /// after logging in again: the chosen one is taken with the play button.
        /// </summary>
        [Fact]
        public void AMemberTakesASectQuest()
        {
            using var game = new GameSession();
            var p = AtTheUsher(game, "acolyte");
            Join(game, p);
            // The sect and its quests are still known after logging in again.
            game.LogInAgain("acolyte");
            game.TalkThrough();
            // The quest log seen and closed first: its reward entry (ItemViewEx) is a pooled
            // template named apart from the sect quest's (ItemView), whose rewards still show.
            game.Click("TaskBtn");
            Assert.True(game.WaitFor("把书信交给张铁匠", 10), game.Screen);
            game.Click("Panel_QuestII/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_QuestII")), game.Screen);
            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("门派任务");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.SectQuestPanel.Name), 10), game.Screen);
            // The month's two sect quests are listed under their kind; the first is shown.
            Assert.True(game.WaitFor("除妖", 10), game.Screen);
            game.Click("QuestTypeListPanel/SectQuestTypeItem(Clone)");
            var info = UnityEngine.Object.FindObjectOfType<SectQuestInfoView>();
            Assert.True(game.RunUntil(() => !string.IsNullOrEmpty(info.DisplayedData), 10), game.Screen);
            // The herb quest (采药), picked from its kind's list (the tap above closed
            // it), shows its condition.
            game.Click("QuestTypeListPanel/SectQuestTypeItem(Clone)");
            var herbs = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>()
                .First(b => b.GetComponentInParent<SectQuestSubList>() != null && b.GetComponentInChildren<UnityEngine.UI.Text>().text == "采药");
            game.Click(UnityEngine.ConsoleScreen.PathOf(herbs.gameObject));
            Assert.True(game.WaitFor("为丹房采药: 0/5", 10), game.Screen);
            // Only the kinds, quests and conditions show, not their templates.
            foreach (var template in new[] { "QuestTypeListPanel/SectQuestTypeItem", "SectQuestTypeItem(Clone)/QuestSubList/Button", "QuestInfoPanel/QuestConditionToggle" })
                Assert.False(GameSession.IsVisible(template), game.Screen);
            var quest = info.DisplayedData;
            lock (game.Host.World.Lock) Assert.Contains(quest, p.Data.SectHasQuests);
            Assert.Contains(info.TitleTxt.text, game.Screen);

            game.Click("QuestInfoPanel/PlayButton");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Exists(q => q.Quest == quest); }, 10), game.Screen);
        }

        /// <summary>
        /// A member's salary (DialogGetSectStatusReward: sent when the talk closes) is paid once a
        /// game month, from the joining month on; a second one in that month pays nothing, also
        /// after quitting and joining again. The rank-up's check (DialogSectStatusUpLimit) turns a hero of Atk 20 away while the next
        /// rank's attribute limit (Atk 30) is not met, before any trial fight.
        /// </summary>
        [Fact]
        public void TheSalaryIsPaidOnceAMonthAndTheRankUpNeedsTheLimits()
        {
            using var game = new GameSession();
            var p = AtTheUsher(game, "member", 20);
            Join(game, p);

            for (int i = 0; i < 3; i++)
            {
                if (i == 2)
                {
                    game.TalkTo("青云门师兄", "青云门下，有何贵干？");
                    game.ClickOption("退出师门");
                    Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.MainRole.CurSect == null; }, 10), game.Screen);
                    game.TalkThrough();
                    game.TalkTo("青云门师兄", "青云门下，有何贵干？");
                    Join(game, p);
                }
                game.TalkTo("青云门师兄", "青云门下，有何贵干？");
                game.ClickOption("领取月例");
                Assert.True(game.WaitFor("这是本月的月例。", 10), game.Screen);
                game.TalkThrough();
                Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.moneny") == 30; }, 10), game.Screen);
            }
            game.RunUntil(() => false, 1);
            lock (game.Host.World.Lock) Assert.Equal(30, p.CountItem("ItemConfig.moneny"));

            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("请求晋升");
            Assert.True(game.WaitFor("想晋升？让我看看你的修为。", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("修为尚浅，还不能晋升。", 10), game.Screen);
            Assert.DoesNotContain("你已有资格晋升。", game.Screen);
            game.TalkThrough();
            game.RunUntil(() => false, 1);
            lock (game.Host.World.Lock) Assert.Equal("SectStatusConfig.QingYun_1", p.MainRole.CurSectStatus);
        }

        [Fact]
        public void JoiningTheSectAndQuittingIt()
        {
            using var game = new GameSession();
            var p = AtTheUsher(game, "disciple");

            // The usher's trial (DialogJoinSectLimitBranch: the sect's attribute limits, then the
            // ticket) lets the hero in (DialogJoinSect).
            game.ClickOption("拜入青云");
            Assert.True(game.WaitFor("想入我青云门？", 10), game.Screen);
            // As a player reads the line, the trial's answer (the ticket) comes back before the
            // next tap: the talk's own check of the hero's attributes is only its first guess.
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.SectTestTickets.Contains("SectConfig.QingYun"), 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("从今日起你便是青云门外门弟子", 10), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.MainRole.CurSect == "SectConfig.QingYun"; }, 10), game.Screen);
            game.TalkThrough();

            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("退出师门");
            Assert.True(game.WaitFor("既然去意已决", 10), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.MainRole.CurSect == null; }, 10), game.Screen);
        }
    }
}
