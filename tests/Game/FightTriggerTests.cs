using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The dialog fight triggers: the post officer's hunt (DialogFight1: the map monster's
    /// zone for the hero's level) and the sect senior's rank trial (DialogSectStatusUpFight: the
    /// next rank's fight, once the rank-up's check passes; won, its WinDialog asks for the rank);
    /// and the ambush button (AssBtn) behind a map wolf with the dagger in the assassination slot.
    /// </summary>
    [Collection("PlayerLoop")]
    public class FightTriggerTests
    {
        [Fact]
        public void ThePostOfficersHuntFightsTheWolvesOfTheHerosLevel()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("hunter");

            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("追猎狼群");
            Assert.True(game.WaitFor("你循着狼嚎追进了松林。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.Wolf_01", player.Fight.FbId);
        }

        [Fact]
        public void TheSectSeniorsTrialFightsTheNextRanksOpponent()
        {
            using var game = new GameSession();
            // The senior stands on the map once the first main quest is done; the hero is strong
            // enough for the next rank (Atk 30), which the client reads from the attributes the
            // login brings.
            var player = game.EnterPastThePrologue("disciple", p =>
            {
                p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_01", IsGet = true, IsGetReward = true });
                GameSession.Strengthen(p);
            });
            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("拜入青云");
            Assert.True(game.WaitFor("想入我青云门？先让我看看你的本事。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("从今日起你便是青云门外门弟子"), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.CurSect == "SectConfig.QingYun"), game.Screen);

            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("请求晋升");
            Assert.True(game.WaitFor("想晋升？让我看看你的修为。"), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            // The line (in the talk records) starts the trial as it types.
            Assert.True(game.RunUntil(() => GameSession.Data.talkRecordDataList.Exists(i => i.Text == "修为够了。过了青云试炼这一关，便可晋升。")), game.Screen);

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.QingYun_Trial", player.Fight.FbId);

            // The trial won, its WinDialog shows and asks the server for the rank.
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
            Assert.True(game.WaitFor("你已有资格晋升。"), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.MainRole.CurSectStatus == "SectStatusConfig.QingYun_2"; }), game.Screen);
            // The risen hero's record comes with its attributes.
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.CurSectStatus == "SectStatusConfig.QingYun_2"), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.AllAttr.Atk >= 30), game.Screen);
        }

        [Fact]
        public void TheLettersDaggerAmbushesAWolfFromBehind()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("assassin");
            // The first main quest's reward (the letter taken to the smith and answered) is the dagger.
            game.TalkTo("李掌柜", "少侠面生得很。");
            game.TalkThrough();
            game.TalkTo("张铁匠", "要打兵器？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("老李的信？"), game.Screen);
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.ClickOption("初到青石");
            Assert.True(game.WaitFor("信送到了？"), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.CountItem("ItemConfig.bishou_01") == 1; }), game.Screen);

            // The dagger goes into the assassination slot, which shows the ambush switch.
            game.OpenBag();
            game.TapItem("bishou_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("bishou_01") == null), game.Screen);
            game.Click("Panel_Bag/closeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/AssSwitch")), game.Screen);
            game.Click("Panel_MainUI/AssSwitch");

            // Next to a wolf (which stands and looks nowhere) its back trigger shows the ambush button,
            // whose fight starts at the dagger's tactics level (1: the second tier).
            var wolf = MapManager.Instance.monsterPosManager.MapBlocks.First();
            game.TapCell(wolf.mapPos + UnityEngine.Vector3Int.up);
            Assert.True(game.RunUntil(() => wolf.AssBtn.gameObject.activeInHierarchy), game.Screen);
            game.Click(UnityEngine.ConsoleScreen.PathOf(wolf.AssBtn.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal("ZoneConfig.Wolf_01", player.Fight.FbId);
            Assert.Equal(2, GameSession.Data.Fight.TacticsLv);
        }
    }
}
