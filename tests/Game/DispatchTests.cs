using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Idle dispatch orders, from the smith's talk (DialogOnHookDispatch). The
    /// office is open at level 1 (the server opens it with the role records after login); its
    /// three orders on offer are set on the server before login, so that the test knows them.
    /// </summary>
    [Collection("PlayerLoop")]
    public class DispatchTests
    {
        static ZalreRen.Models.CoreModels.PlayerOnHookDispatch Office() => new()
        {
            Lv = 1,
            OrderList = new List<string> { "OnHookOrderConfig.Herb", "OnHookOrderConfig.Wood", "OnHookOrderConfig.Errand" },
            OrderRefreshTiem = long.MaxValue / 2,
        };

        static OnHookItem Order(string title) => Object.FindObjectsOfType<OnHookItem>().First(o => o.isActiveAndEnabled && o.desc.text == title);

        [Fact]
        public void AnOrderTakenTheUnhurriedWayRunsForItsStaminaAndASecondIsRefused()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("boss", p => p.Data.OnHookDispatch = Office());
            game.ClickOption("帮工派遣");
            Assert.True(game.WaitFor("采药", 10), game.Screen);
            // Only the orders show, not the order template.
            Assert.False(GameSession.IsVisible("Panel_OnHookDispatch/OnHookItem"), game.Screen);
            // No order is worked yet: none shows a time left, until one is taken.
            Assert.DoesNotContain("剩余时长", game.Screen);
            // The explanation's close button shows with the explanation (it showed without).
            Assert.False(GameSession.IsVisible("closeExplainBtn"), game.Screen);
            game.Click("Panel_OnHookDispatch/explainBtn");
            game.Click("Panel_OnHookDispatch/descModel/closeExplainBtn");
            int stamina;
            lock (game.Host.World.Lock) stamina = p.Data.Stamina.Value;

            // The herb order's accept button opens its tips; the unhurried way starts it.
            game.Click(ConsoleScreen.PathOf(Order("采药").accBtn.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_OnHookTips"), 10), game.Screen);
            game.Click("Panel_OnHookTips/defaultBtn");
            Assert.True(game.WaitFor("接受订单", 10), game.Screen);
            Assert.True(game.RunUntil(() => ConsoleScreen.IsVisible(Order("采药").time.gameObject), 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(1, p.Data.OnHookDispatch.CellIndex);
                Assert.Equal(stamina - 5, p.Data.Stamina.Value);
            }
            // The stock-full slot shows no order's time (it kept a previous order's).
            var full = Object.FindObjectsOfType<OnHookItem>().First(o => ConsoleScreen.IsVisible(o.iconTxt.gameObject) && o.iconTxt.text == "订单库存已达上限");
            Assert.False(ConsoleScreen.IsVisible(full.time1.gameObject), game.Screen);

            // A second order while the first runs is refused on the client.
            game.Click(ConsoleScreen.PathOf(Order("砍柴").accBtn.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_OnHookTips"), 10), game.Screen);
            game.Click("Panel_OnHookTips/defaultBtn");
            Assert.True(game.WaitFor("已有订单进行中", 10), game.Screen);
        }

        [Fact]
        public void AnOrderBeyondTheStaminaIsRefused()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("idler", p =>
            {
                p.Data.OnHookDispatch = Office();
                p.Data.Stamina.Value = 3;
            });
            game.ClickOption("帮工派遣");
            Assert.True(game.WaitFor("采药", 10), game.Screen);

            game.Click(ConsoleScreen.PathOf(Order("采药").accBtn.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_OnHookTips"), 10), game.Screen);
            game.Click("Panel_OnHookTips/defaultBtn");
            Assert.True(game.WaitFor("体力不足无法开始订单", 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, p.Data.OnHookDispatch.CellIndex);
        }
    }
}
