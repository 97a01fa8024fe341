using System.Linq;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// Job 58 (issue 6): help manual. The player enters the map through EnterMap (role prepared on the server).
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

            game.Click(Help + "/downBtn");
            Assert.True(game.WaitFor("每走一步消耗体力，体力不足时无法行走，可在客栈休息恢复。"), game.Screen);
            Assert.True(game.WaitFor("2/2"), game.Screen);

            game.Click(Help + "/ItemTypeGrids/HelpTypeItem(Clone)/HelpSubList/ButtonList/HelpSubItem(Clone)");
            Assert.True(game.WaitFor("1/2"), game.Screen);
            Assert.True(game.RunUntil(() => ServerPoint(game, player, FunctionOpenType.HelpManualGroupID_1) == 2), game.Screen);
        }
    }
}
