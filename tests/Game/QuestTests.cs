using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// Quests taken and handed in at NPCs, and the quest log of the main panel
    /// (the next quest given when the talk asks for it; a quest not yet taken in the log).
    /// </summary>
    [Collection("PlayerLoop")]
    public class QuestTests
    {
        [Fact]
        public void TheLetterQuestIsTracedOnTheMainPanelAndHandedInAtTheGrocer()
        {
            using var game = new GameSession();
            var p = game.EnterMap("quester");
            game.TalkThrough();
            game.TalkTo("李掌柜", "少侠面生得很。");
            game.TalkThrough();

            Assert.True(game.WaitFor("把书信交给张铁匠", 10), game.Screen);

            // The smith's talk lists the quest's talk-to condition (DialogQuestTalkToNpc) and takes the letter.
            game.TalkTo("张铁匠", "要打兵器？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("老李的信？", 10), game.Screen);
            game.TalkThrough();

            // Back at the grocer the done quest is handed in (DialogSubmissionQuest -> SendGetQuestReward)
            // and the talk's last line gives the next one (DialogGetQuest -> GetQuest: the server
            // gives it when asked, not with the hand-in, so the talk goes on to that line).
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("信送到了？", 10), game.Screen);
            // As a player reads a line, the server's answer comes back before the next tap: the client
            // logs the quest passed (QuestPass) where the hand-in's answer sets the next line, and the
            // quest started (QuestStart) where the next quest's answer comes back.
            bool Logged(ServerStateLogType type, string quest)
            {
                lock (game.Host.World.Lock)
                    return game.Host.World.StateLogs.Any(l => l.Log.logType == (int)type && l.Log.appendStr == quest);
            }
            bool reward = false;
            Assert.True(game.RunUntil(() =>
            {
                reward |= ConsoleScreen.ScreenContains("铜钱x50");
                return Logged(ServerStateLogType.QuestPass, "QuestConfig.Main_01");
            }, 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("青灵草，三株便好。", 10), game.Screen);
            // The server gives Main_02 when asked: the talk stays on its line (a refusal closes it).
            Assert.True(game.RunUntil(() => Logged(ServerStateLogType.QuestStart, "QuestConfig.Main_02") || !GameSession.IsVisible("Panel_Talk"), 10), game.Screen);
            Assert.True(ConsoleScreen.ScreenContains("青灵草，三株便好。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Talk"), 10), game.Screen);
            Assert.True(reward || game.WaitFor("铜钱x50", 10), game.Screen);
            Assert.True(game.WaitFor("采集青灵草", 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(50, p.Money);
                Assert.Equal(0, p.CountItem("ItemConfig.xinfeng_01"));
                // The reward's 心得 (exp_zj) is the main role's experience, not a bag item.
                Assert.Equal(40, p.MainRole.LvExp);
                Assert.Equal(0, p.CountItem("ItemConfig.exp_zj"));
                Assert.Contains(p.Data.Quests, q => q.Quest == "QuestConfig.Main_01" && q.IsGetReward);
                Assert.Contains(p.Data.Quests, q => q.Quest == "QuestConfig.Main_02");
            }
        }

        [Fact]
        public void TheQuestLogListsTheTakenQuest()
        {
            using var game = new GameSession();
            game.EnterMap("questlog");
            game.TalkThrough();
            game.TalkTo("李掌柜", "少侠面生得很。");
            game.TalkThrough();
            Assert.True(game.WaitFor("把书信交给张铁匠", 10), game.Screen);

            // The log's main list shows the chapter with its quests, the taken one selected with its condition.
            game.Click("TaskBtn");
            Assert.True(game.WaitFor("青石风云", 10), game.Screen);
            Assert.Contains("[button] \"初到青石\"  GameMapSceneCanvas/PopUI/Panel_QuestII/MenuListViews_0/", game.Screen);
            Assert.Contains("\"初到青石\"  GameMapSceneCanvas/PopUI/Panel_QuestII/QuestInfoPanel/TitleTxt", game.Screen);
            Assert.Contains("把书信交给张铁匠</color>\"  GameMapSceneCanvas/PopUI/Panel_QuestII/QuestInfoPanel/", game.Screen);

            // The menu tabs are one group: the second turns the first off, the first tapped again is on.
            game.Click("Panel_QuestII/MenuToggles_1");
            Assert.Contains("[ ] MenuToggles_0", game.Screen);
            game.Click("Panel_QuestII/MenuToggles_0");
            Assert.Contains("[x] MenuToggles_0", game.Screen);
            Assert.Contains("[ ] MenuToggles_1", game.Screen);

            // The next quest, not yet taken, shows its own title and the hint of its quest menu
            // record (UnActiveDesc), none of the taken quest's conditions.
            var herb = Object.FindObjectsOfType<Button>().First(b => b.isActiveAndEnabled && ConsoleScreen.PathOf(b.gameObject).Contains("Panel_QuestII/MenuListViews")
                && b.GetComponentsInChildren<Text>().Any(t => t.text == "草药"));
            game.Click(ConsoleScreen.PathOf(herb.gameObject));
            Assert.True(game.WaitFor("李掌柜还有事相托。", 10), game.Screen);
            Assert.Contains("\"草药\"  GameMapSceneCanvas/PopUI/Panel_QuestII/QuestInfoPanel/TitleTxt", game.Screen);
            Assert.DoesNotContain("把书信交给张铁匠</color>\"  GameMapSceneCanvas/PopUI/Panel_QuestII/QuestInfoPanel/", game.Screen);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheHerbQuestIsTakenAtTheGrocerAndItsHerbsHandedInFromTheTaskBag()
        {
            using var game = new GameSession();
            // A player past the story's first talks who holds two 紫心草.
            var p = game.CreatedPlayer("herbalist");
            lock (game.Host.World.Lock)
            {
                p.Data.CurrMainNode = "MainNodeConfig.3";
                GameSession.Give(p, ("cao_02", 2));
                // Late on the first game day: a night at the inn brings the next.
                p.Data.CurrentAP = 22 * ZalreRen.Helpers.ActionPointHelper.Hour;
            }
            game.EnterMap("herbalist");
            game.TalkThrough();

            // The grocer offers the side quest (HasQuestsGet); the held herbs complete it.
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("紫心草");
            Assert.True(game.WaitFor("少见得很", 10), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => GameSession.Data.Task.GetQuestData("QuestConfig.Side_Herb")?.GetIsCompleted() == true, 10), game.Screen);
            // The quest taken in the talk is on the main panel's tracker, and in the quest log's second tab
            // under its chapter.
            Assert.Contains(GameSession.Data.GetQuestTraceList(), q => q.Quest == "QuestConfig.Side_Herb");
            game.Click("TaskBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_QuestII/MenuToggles_1")), game.Screen);
            game.Click("Panel_QuestII/MenuToggles_1");
            Assert.True(game.WaitFor("江湖琐事", 10), game.Screen);
            game.Click(ConsoleScreen.PathOf(Object.FindObjectsOfType<CellMainMenuItemView>().First(v => v.isActiveAndEnabled && v.TitleTxt.text == "江湖琐事").Btn.gameObject));
            // Its row, done, shows its title alone: the "? ? ? ?" of the normal state is hidden with that state's group.
            Assert.True(game.RunUntil(() => game.Screen.Contains("[button] \"紫心草\"  GameMapSceneCanvas/PopUI/Panel_QuestII/MenuListViews_1/"), 10), game.Screen);
            game.Click("Panel_QuestII/closeBtn");

            // Handing it in opens the task bag; one herb of the two picked is refused (the quest's UnFinish talk).
            HandInHerbs(game, fewer: true);
            Assert.True(game.WaitFor("紫心草还不够两株呢。", 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(2, p.CountItem("ItemConfig.cao_02"));
            game.TalkThrough();

            // Both herbs picked: they leave the bag, the reward (80 coins) arrives and the quest is done.
            HandInHerbs(game, fewer: false);
            Assert.True(game.WaitFor("正是紫心草", 10), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.BagCount("cao_02") == null, 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, p.CountItem("ItemConfig.cao_02"));
                Assert.Equal(80, p.Money);
                Assert.Contains(p.Data.Quests, q => q.Quest == "QuestConfig.Side_Herb" && q.IsGetReward);
            }
            // The rewarded quest leaves the tracker.
            Assert.True(game.RunUntil(() => !GameSession.Data.GetQuestTraceList().Any(q => q.Quest == "QuestConfig.Side_Herb"), 10), game.Screen);

            // A daily quest: the grocer does not offer it again on the game day of its reward.
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<Button>().Any(b => b.isActiveAndEnabled && b.name.StartsWith("OptionBtn")), 10), game.Screen);
            Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.isActiveAndEnabled && b.name.StartsWith("OptionBtn") && b.GetComponentsInChildren<Text>().Any(t => t.text.Contains("紫心草")));

            // On the next game day he offers it again, in the same session.
            game.TalkThrough();
            game.TalkTo("店小二", "客官住店还是打尖？");
            game.ClickOption("普通客房(20铜钱)");
            Assert.True(game.WaitFor("精神充沛", 10), game.Screen);
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("紫心草");
        }

        /// <summary>
        /// The wolf quest hands itself in once its wolves are beaten, and once only (its completion came as
        /// two notifies, and the client handed it in on each: the second was refused).
        /// </summary>
        [Fact]
        public void TheWolfQuestIsHandedInOnceWhenItsWolvesAreBeaten()
        {
            using var game = new GameSession();
            game.BeatTheWolfQuest("wolfhunter", q => q.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_03", IsGet = true }));
            lock (game.Host.World.Lock)
                Assert.Single(game.Host.World.StateLogs, l => l.Log.logType == (int)ServerStateLogType.QuestPass && l.Log.appendStr == "QuestConfig.Main_03");
        }

        /// <summary>
        /// At the grocer, the quest's hand-in option (its line read) opens the task bag; the herbs are tapped, their
        /// count chosen (one less when fewer) and handed in.
        /// </summary>
        static void HandInHerbs(GameSession game, bool fewer)
        {
            game.RunUntil(() => !GameSession.IsVisible("Panel_Talk"), 5);
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("紫心草");
            // The hand-in's own line shows before the bag opens.
            Assert.True(game.WaitFor("紫心草寻到了？给我看看。", 10), game.Screen);
            Assert.False(game.RunUntil(() => GameSession.IsVisible("Panel_TaskBag"), 1), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            PickBagItem herb = null;
            Assert.True(game.RunUntil(() => (herb = UnityEngine.Object.FindObjectsOfType<PickBagItem>().FirstOrDefault(v => v.isActiveAndEnabled && v.getItemVO()?.Item == "ItemConfig.cao_02")) != null, 10), game.Screen);
            game.RunUntil(() => false, 0.3);
            game.Click(UnityEngine.ConsoleScreen.PathOf(herb.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            if (fewer)
                game.Click("Panel_SelectCount/DownBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.WaitFor(fewer ? "1/2" : "2/2", 10), game.Screen);
            game.Click("Panel_TaskBag/sureBtn");
        }

        /// <summary>The grocer's walk-to quest (古井), taken and not finished, lets the player onto the map at the next login,
        /// and a walk to the well after it finishes the quest and gives its reward.</summary>
        [Fact]
        public void AWalkToQuestUnderWayAtLoginIsFinishedAtItsPlace()
        {
            using var game = new GameSession();
            var p = game.AtTheGrocer("walker");
            game.ClickOption("古井");
            Assert.True(game.WaitFor("镇边那口古井夜里总有响动", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Any(q => q.Quest == "QuestConfig.Side_Well"); }, 10), game.Screen);

            game.LogInAgain("walker");
            game.TalkThrough();
            game.TapCell(MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Well").mapPos);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Single(q => q.Quest == "QuestConfig.Side_Well").IsGetReward && p.CountItem("ItemConfig.moneny") == 20; }, 20), game.Screen);
        }
    }
}
