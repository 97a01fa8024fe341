using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Companions join and leave through talk nodes (DialogAddCharacter,
    /// DialogRemoveCharacter), offered in A-Lan's talk. A-Lan stands on the map from the third main
    /// quest on (the second handed in).
    /// </summary>
    [Collection("PlayerLoop")]
    public class CompanionTests
    {
        const string ALan = "PartnerConfig.ALan";

        static string[] TeamStrip() => UnityEngine.Object.FindObjectOfType<MainPanel>().PlayerTeambg
            .GetComponentsInChildren<MainPlayerTeamCell>(true).Select(c => c.DisplayedData?.Info).ToArray();

        /// <summary>The role as the grocer leaves it on the second main quest's hand-in: the wolf quest taken.</summary>
        static void OnTheWolfQuest(GameServer.PlayerState p)
        {
            p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_02", IsGet = true, IsGetReward = true });
            p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_03", IsGet = true });
        }

        static void JoinHer(GameSession game, UnityEngine.Vector3Int at)
        {
            game.TapCell(at);
            Assert.True(game.WaitFor("找我有事？", 10), game.Screen);
            game.ClickOption("结伴同行");
            Assert.True(game.WaitFor("你也是来除狼的？不如结伴而行。", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            Assert.True(game.WaitFor("阿澜加入了队伍。", 10), game.Screen);
        }

        /// <summary>
        /// Her record comes with its attributes (the main panel's HP and stamina cap
        /// count her as the server does), and one who left joins the party list again.
        /// </summary>
        [Fact]
        public void ALansTalkTakesHerIntoTheTeamAndHerFarewellLetsHerGo()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("leader");
            lock (game.Host.World.Lock)
                OnTheWolfQuest(p);
            game.EnterMap("leader");
            game.TalkThrough();
            // Only the party's cells show on the main panel, not the cell template.
            Assert.False(GameSession.IsVisible("Panel_MainUI/MainPlayerTeamCell"), game.Screen);

            var alan = MapManager.Instance.npcPosManager.MapBlocks.FirstOrDefault(b => b.NameTxt.text == "阿澜");
            Assert.True(alan != null, string.Join(";", MapManager.Instance.npcPosManager.MapBlocks.Select(b => b.NameTxt.text + "/" + b.gameObject.activeSelf + "/" + b.BlockInfo?.ExInfo?.Npc)));
            JoinHer(game, alan.mapPos);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.OnBattleRoles.Contains(ALan), 10), game.Screen);
            int maxStamina;
            lock (game.Host.World.Lock)
            {
                Assert.Contains(ALan, p.Data.PlayerCharacters);
                maxStamina = p.MaxStamina;
            }
            // The main panel's team strip is redrawn with her (the push follows the reply).
            Assert.True(game.RunUntil(() => TeamStrip().Contains(ALan), 10), string.Join(";", TeamStrip()));
            var main = UnityEngine.Object.FindObjectOfType<MainPanel>();
            Assert.True(game.RunUntil(() => main.hpTx.text.Split('/')[0] == main.hpTx.text.Split('/')[1]
                && main.strongTx.text.EndsWith("/" + maxStamina), 10), main.hpTx.text + " " + main.strongTx.text + " " + maxStamina);
            game.TalkThrough();

            // Her talk offers her farewell.
            game.TapCell(alan.mapPos);
            Assert.True(game.WaitFor("找我有事？", 10), game.Screen);
            game.ClickOption("就此别过");
            Assert.True(game.WaitFor("我还有事，就此别过。", 10), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.Data.dataCache.Data.OnBattleRoles.Contains(ALan), 10), game.Screen);
            Assert.True(game.RunUntil(() => !TeamStrip().Contains(ALan), 10), string.Join(";", TeamStrip()));
            lock (game.Host.World.Lock)
            {
                Assert.DoesNotContain(ALan, p.Data.PlayerCharacters);
                Assert.DoesNotContain(ALan, p.Data.OnBattleRoles);
            }
            game.TalkThrough();

            // She joins again, into the party the role page lists.
            JoinHer(game, alan.mapPos);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.PlayerCharacters.Contains(ALan), 10), game.Screen);
        }

        /// <summary>
        /// One who beats the wolves before meeting her still finds her and takes her along (she
        /// showed only while the wolf quest was open).
        /// </summary>
        [Fact]
        public void ALanStaysOnTheMapAfterTheWolfQuest()
        {
            using var game = new GameSession();
            game.BeatTheWolfQuest("latecomer", OnTheWolfQuest);
            game.TalkThrough();

            var alan = MapManager.Instance.npcPosManager.MapBlocks.FirstOrDefault(b => b.NameTxt.text == "阿澜" && b.gameObject.activeSelf);
            Assert.True(alan != null, game.Screen);
            JoinHer(game, alan.mapPos);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.PlayerCharacters.Contains(ALan), 10), game.Screen);
        }
    }
}
