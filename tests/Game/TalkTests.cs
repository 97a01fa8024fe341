using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The story and NPC talks in Panel_Talk.
    /// </summary>
    [Collection("PlayerLoop")]
    public class TalkTests
    {
        /// <summary>
        /// The prologue's talk opens on map entry and its end moves the story on (DialogMainNext);
        /// walking up to the grocer opens his talk, which gives the first main quest and the letter
        /// (DialogGetQuest, DialogAddItem).
        /// </summary>
        [Fact]
        public void ThePrologueMovesTheStoryOnAndTheGrocerGivesTheQuestAndTheLetter()
        {
            using var game = new GameSession();
            var p = game.EnterMap("talker");
            Assert.True(game.WaitFor("你背着行囊来到了青石镇外。"), game.Screen);
            var node = p.Data.CurrMainNode;
            game.TalkThrough();
            lock (game.Host.World.Lock)
                Assert.NotEqual(node, p.Data.CurrMainNode);

            var grocer = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == "李掌柜");
            game.TapCell(grocer.mapPos);
            Assert.True(game.WaitFor("少侠面生得很。能帮我把这封信带给铁匠老张吗？", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("这是书信，有劳了。"), game.Screen);
            game.TalkThrough();
            lock (game.Host.World.Lock)
            {
                Assert.Contains(p.Data.Quests, q => q.Quest == "QuestConfig.Main_01");
                Assert.Equal(1, p.CountItem("ItemConfig.xinfeng_01"));
            }
        }

        /// <summary>
        /// Logged in again where the last walk ended, on the grocer (who gave the first main quest): the map's first
        /// screen shows the characters' names, and a tap on the grocer opens his talk at once (the story node that waits
        /// for the quest takes no tap).
        /// </summary>
        [Fact]
        public void AfterLoggingInAgainTheNamesShowAndTheGrocerTalksAtOnce()
        {
            using var game = new GameSession();
            game.EnterMap("returner");
            game.TalkThrough();
            game.TalkTo("李掌柜", "少侠面生得很。能帮我把这封信带给铁匠老张吗？");
            game.TalkThrough();

            game.LogInAgain("returner");
            game.TalkThrough();
            Assert.Contains(game.Screen.Split('\n'), l => l.Contains("\"李掌柜\"") && l.Contains("NameTxt"));
            var grocer = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == "李掌柜");
            Assert.Equal(grocer.mapPos, MapManager.Instance.Player.GetComponent<PlayerContrl>().mapPos);
            game.TapCell(grocer.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 10), game.Screen);
        }

        /// <summary>
        /// A line types out; the settings' second talk speed holds in the next talk
        /// (the talk panel has the two speeds the settings pick from) and types twice as fast.
        /// </summary>
        [Fact]
        public void TheSecondTalkSpeedOfTheSettingsHoldsInTheNextTalk()
        {
            using var game = new GameSession();
            game.EnterMap("hastener");
            game.TalkThrough();
            // The game time a character of the line takes, from its first two shown to the whole line.
            double TimeACharacter(string npc, string line)
            {
                game.TalkTo(npc, line.Substring(0, 2));
                var start = UnityEngine.Time.timeAsDouble;
                Assert.True(game.WaitFor(line, 10), game.Screen);
                return (UnityEngine.Time.timeAsDouble - start) / (line.Length - 2);
            }
            var once = TimeACharacter("李掌柜", "少侠面生得很。能帮我把这封信带给铁匠老张吗？");
            Assert.True(once > 0.02, once.ToString());
            game.TalkThrough();
            game.Click("SetitngBnt");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Setting/settingObj/SpeedBtn2")), game.Screen);
            game.Click("Panel_Setting/settingObj/SpeedBtn2");
            game.Click("Panel_Setting/closeBtn");

            var twice = TimeACharacter("张铁匠", "叮叮当当……要打兵器？");
            Assert.Contains("2倍速", game.Screen);
            Assert.True(twice < once * 0.75, once + " " + twice);
        }

        /// <summary>
        /// An adventure event the server triggers in play sets its marker at the well; logged in again, the map opens
        /// with its main panel, and a tap on the marker plays the event's talk, which ends the event and gives its coins.
        /// </summary>
        [Fact]
        public void AnAdventureEventsMarkerPlaysItsTalkAfterLoggingInAgain()
        {
            using var game = new GameSession();
            var p = game.EnterMap("adventurer");
            game.TalkThrough();
            lock (game.Host.World.Lock)
                GameServer.Features.Story.Trigger(p, "AdventureEventConfig.LostChild");
            var well = MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Well").mapPos;
            Assert.True(game.RunUntil(() => MapManager.Instance.adventureEventPointManager.GetAdventureEventByPos(well) != null, 10), game.Screen);

            game.LogInAgain("adventurer");
            game.TapCell(well);
            Assert.True(game.WaitFor("呜呜……我找不到娘了。", 20), game.Screen);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.CurrAdventureEvent.Count == 0 && p.CountItem("ItemConfig.moneny") == 30; }, 10), game.Screen);
        }
    }
}
