using System.Linq;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// Help manual and story recap. The player enters the map through EnterMap (role prepared on the server).
    /// </summary>
    [Collection("PlayerLoop")]
    public class HelpTests
    {
        const string Help = "Panel_HelpManual";

        static int ServerPoint(GameSession game, GameServer.PlayerState p, FunctionOpenType type)
        {
            lock (game.Host.World.Lock)
                return p.Data.m_functionOpenMgr?.m_openPointDatas.FirstOrDefault(o => o.U == (int)type)?.V ?? 0;
        }

        /// <summary>A help group switched on in the data is unlocked on the server at sign-in; the role panel's help
        /// button shows its first page, the next button its second; reading the entry marks it seen on the server.</summary>
        [Fact]
        public void HelpManualPagesThroughAnUnlockedGroupAndMarksItSeen()
        {
            using var game = new GameSession();
            var player = game.EnterMap("hm1");
            Assert.True(game.RunUntil(() => ServerPoint(game, player, FunctionOpenType.HelpManualGroupID_1) == 1), game.Screen);

            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/Btn")), game.Screen);
            game.Click("Panel_RoleInfo/Btn");
            Assert.True(game.WaitFor("点击地图上的格子，角色会走到那里。"), game.Screen);
            Assert.True(game.WaitFor("1/2"), game.Screen);
            // Only the group and its entry show, not their templates.
            Assert.False(GameSession.IsVisible(Help + "/HelpTypeItem") || GameSession.IsVisible("HelpTypeItem(Clone)/HelpSubList/HelpSubItem"), game.Screen);

            game.Click(Help + "/downBtn");
            Assert.True(game.WaitFor("每走一步消耗体力，体力不足时无法行走，可在客栈休息恢复。"), game.Screen);
            Assert.True(game.WaitFor("2/2"), game.Screen);

            // The first category's entry (the axe's category, locked, follows it).
            game.Click("GameMapSceneCanvas/PopUI/" + Help + "/ItemTypeGrids/HelpTypeItem(Clone)/HelpSubList/ButtonList/HelpSubItem(Clone)");
            Assert.True(game.WaitFor("1/2"), game.Screen);
            Assert.True(game.RunUntil(() => ServerPoint(game, player, FunctionOpenType.HelpManualGroupID_1) == 2), game.Screen);

            // A group's pop-up (the GM's, of the axe's one page) shows its texts once its picture has grown (they showed
            // at once), and offers no page button at its ends (both showed at "1/1", and a tap threw).
            ZalreRen.ClientHelper.GmHelper.OnGmCode("帮助");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainHelp")), game.Screen);
            Assert.DoesNotContain("1/1", game.Screen);
            Assert.True(game.WaitFor("1/1"), game.Screen);
            var pop = UnityEngine.Object.FindObjectOfType<MainHelpPanel>();
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(pop.downBtn.gameObject) || UnityEngine.ConsoleScreen.IsVisible(pop.upBtn.gameObject), game.Screen);
        }

        /// <summary>The story recap (opened by its only opener, the debugger's 史记测试 option) lists a story once one of
        /// its quests is handed in, and its page shows that quest; before, it lists nothing.</summary>
        [Fact]
        public void StoryRecapShowsTheStoriesOfHandedInQuests()
        {
            const string Recap = "GameMapSceneCanvas/PopUI/Panel_Retrospect";
            using var game = new GameSession();
            var p = game.EnterMap("rc1");
            game.TalkThrough();
            var options = Enumerable.Single(SRDebug.Containers.OfType<SROptions>());
            options.ShowTestRetrospect();
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Recap)), game.Screen);
            Assert.DoesNotContain("青石镇往事", game.Screen);
            game.Click(Recap + "/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible(Recap)), game.Screen);

            // The first main quest, handed in at the grocer (as in the quest test).
            game.TalkTo("李掌柜", "少侠面生得很。");
            game.TalkThrough();
            Assert.True(game.WaitFor("把书信交给张铁匠", 10), game.Screen);
            game.TalkTo("张铁匠", "要打兵器？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("老李的信？", 10), game.Screen);
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("信送到了？", 10), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Quests.Exists(q => q.Quest == "QuestConfig.Main_01" && q.IsGetReward); }), game.Screen);

            options.ShowTestRetrospect();
            Assert.True(game.WaitFor("青石镇往事"), game.Screen);
            // Only the story's tag shows, not the tag template.
            Assert.DoesNotContain(Recap + "/RetrospectTagItem\n", game.Screen);
            Assert.Contains("\"初到青石\"  " + Recap + "/InfoPageGrid/RetrospectInfoItem(Clone)/describe", game.Screen);
        }
    }
}
