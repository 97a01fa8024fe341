using System.Linq;
using UnityEngine;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// The tutorial guide. The 土豆丸 guide (GuideConfig.Tuduowan_Guide, group 22) starts when the
    /// hero's HP changes to half or less while a 土豆丸 is in the bag (MainPanel → GuideData.CheckFristEatOnMap) and
    /// shows on the main panel.
    /// </summary>
    [Collection("PlayerLoop")]
    public class GuideTests
    {
        const string Guide = "Panel_Guide";

        static int ServerPoint(GameSession game, GameServer.PlayerState p, FunctionOpenType type)
        {
            lock (game.Host.World.Lock)
                return p.Data.m_functionOpenMgr?.m_openPointDatas.FirstOrDefault(o => o.U == (int)type)?.V ?? 0;
        }

        /// <summary>A badly hurt hero with a 土豆丸 in the bag eats a 回春丹 and is still under half HP: once the bag is closed the guide
        /// shows its tip over the bag button; tapping it opens the bag and shows the second tip; tapping that completes
        /// the group on the server; the guide does not come back, nor after logging in again.</summary>
        [Fact]
        public void TheFirstLowHpGuideIsTappedThroughAndStaysDone()
        {
            using var game = new GameSession();
            // The 回春丹 (40) and the 土豆丸 (20) from the grocer's store.
            var p = game.AtTheGrocer("gd1", q =>
            {
                GameSession.Give(q, ("moneny", 60));
                GameSession.Strengthen(q);
                foreach (var c in q.PartyCharacters()) c.CurHp = 1;
            });
            game.Buy(p, "杂货铺", "yao_hp_01", "tuduowan_01");
            game.OpenBag();
            game.UseOnTheHero("yao_hp_01");
            Assert.True(game.RunUntil(() => ServerPoint(game, p, FunctionOpenType.GuideGroupID_22) == 1), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_PlayerTeam")), game.Screen);
            if (GameSession.IsVisible("Panel_Bag"))
                game.Click("Panel_Bag/closeBtn");

            Assert.True(game.WaitFor("点开背包，服下土豆丸。", 10), game.Screen);
            game.Click(Guide + "/HoleMask");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag")), game.Screen);
            Assert.True(game.WaitFor("选中土豆丸，点“使用”即可恢复气血。", 10), game.Screen);
            // This step shows no finger, nor its bones (they showed beside it).
            Assert.False(ConsoleScreen.IsVisible(Object.FindObjectOfType<ZalreRenPanel.GuidePanel>().FingerBones.gameObject), game.Screen);
            game.Click(Guide + "/HoleMask");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible(Guide)), game.Screen);
            Assert.Equal(2, ServerPoint(game, p, FunctionOpenType.GuideGroupID_22));

            game.Click("Panel_Bag/closeBtn");
            game.RunUntil(() => false, 3);
            Assert.False(GameSession.IsVisible(Guide), game.Screen);

            Object.FindObjectOfType<GSdk>().SendMessage("OnLogoutSucess", "");
            Assert.True(game.WaitFor("游戏已登出"), game.Screen);
            game.Click("Panel_ConfirmTips2/okBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("loginBtn")), game.Screen);
            game.EnterMap("gd1");
            game.RunUntil(() => false, 3);
            Assert.False(GameSession.IsVisible(Guide), game.Screen);
            Assert.Equal(2, GameSession.Data.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_22));
        }

        /// <summary>The guide starts while a fight is open (as when the hero ends a fight at half HP or less with a 土豆丸 in the
        /// bag): the fight scene reads its guide record (GuideConfig.Battle_TacticsLvUp) for the notice without a throw.</summary>
        [Fact]
        public void TheGuideStartedInAFightThrowsNothing()
        {
            using var game = new GameSession();
            game.EnterPastThePrologue("gd2", q => GameSession.Give(q, ("tuduowan_01", 1)));
            GameSession.Data.Fight.OnChallengeFb("ZoneConfig.Wolf_01");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);

            // The notice's handler runs as a queued action, which logs a throw to the error stream.
            var errors = GameSession.ErrorStreamWhile(() =>
            {
                GameSession.Data.Guide.CheckFristEatOnMap();
                Assert.True(game.RunUntil(() => GameSession.Data.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_22) == 1), game.Screen);
            });
            Assert.DoesNotContain("Exception", errors);
        }
    }
}
