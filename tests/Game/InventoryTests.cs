using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Inventory and economy features, from the start of the game. The role is set up on
    /// the server before login (GameSession.PrepareRole) so that login goes straight to the map;
    /// the main panel is shown once the map scene is up (GameSession.EnterMap).
    /// </summary>
    [Collection("PlayerLoop")]
    public class InventoryTests
    {
        [Fact]
        public void TheBagOpensFromTheMainPanelWithTheMoneyAndItems()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Give(p, ("moneny", 500), ("cao_01", 5), ("yao_hp_01", 3)));

            game.Click("BagBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag")), game.Screen);
            // The bag fetches all items on first open and lays them out: the money and both stacks.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag/ItemLayer/itemGrid[1]/txNum")), game.Screen);
            Assert.Contains("\"500\"  GameMapSceneCanvas/PopUI/Panel_Bag/DiamondTx", game.Screen);
            Assert.Equal("5", GameSession.BagCount("cao_01"));
            Assert.Equal("3", GameSession.BagCount("yao_hp_01"));

            // The quest items' tab, then the first tab again: the main page is back (the tabs are one group).
            game.Click("Panel_Bag/toggleList_1");
            Assert.False(GameSession.IsVisible("Panel_Bag/ItemLayer"), game.Screen);
            game.Click("Panel_Bag/toggleList_0");
            Assert.True(GameSession.IsVisible("Panel_Bag/ItemLayer/itemGrid[1]/txNum"), game.Screen);
            Assert.Contains("[ ] toggleList_1", game.Screen);
        }

        [Fact]
        public void AnItemDraggedToAFreeCellMovesAndOneDroppedOnAnotherGoesBack()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("cao_01", 5), ("yao_hp_01", 3)));
            game.OpenBag();
            var herbs = p.FindBagItem(GameSession.BagView("cao_01").getItemVO().NumRid);
            var pills = p.FindBagItem(GameSession.BagView("yao_hp_01").getItemVO().NumRid);
            int u = herbs.U, v = herbs.V;

            // The herbs dragged three cells to the right land there (SendMoveInventoryItem).
            DragBy(GameSession.BagView("cao_01"), 3);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return herbs.U == u + 3; }), game.Screen);
            Assert.Equal(v, herbs.V);
            Assert.True(game.RunUntil(() => GameSession.BagView("cao_01").getItemVO().U == u + 3), game.Screen);

            // The pills dropped on the herbs cannot go there: they go back to their cell, nothing is sent.
            var pillsAt = (pills.U, pills.V);
            var view = GameSession.BagView("yao_hp_01");
            var home = view.transform.localPosition;
            DragBy(view, herbs.U - pills.U);
            Assert.Equal(home, view.transform.localPosition);
            game.RunUntil(() => false, 0.5);
            lock (game.Host.World.Lock)
                Assert.Equal(pillsAt, (pills.U, pills.V));
        }

        /// <summary>
        /// Presses the bag item, drags it by whole cells to the right (75 bag units each, scaled
        /// as BagItenView.OnTouchDrag scales the pointer) and lets go.
        /// </summary>
        static void DragBy(BagItenView view, int cells)
        {
            var data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            var start = new UnityEngine.Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f);
            UnityEngine.Input.MovePointer(start);
            UnityEngine.EventSystems.ExecuteEvents.Execute(view.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
            var dx = cells * 75f * GlobalData.Inst.BagSizeScale * UnityEngine.Screen.width / 1280f;
            UnityEngine.Input.MovePointer(start + new UnityEngine.Vector3(dx, 0f, 0f));
            UnityEngine.EventSystems.ExecuteEvents.Execute(view.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.dragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(view.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
        }

        [Fact]
        public void UsingAGiftBoxOpensItIntoTheBag()
        {
            using var game = new GameSession();
            // The herb quest under way counts the box's herbs.
            var p = game.EnterMap("bob", q =>
            {
                GameSession.Give(q, ("moneny", 500), ("lihe_01", 2));
                q.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_02", IsGet = true });
            });
            game.OpenBag();

            // Tap the gift box, its tip offers "use"; the box opens into its rewards.
            game.TapItem("lihe_01");
            Assert.Contains("\"江湖礼包\"", game.Screen);
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.BagCount("cao_01") == "5" && GameSession.BagCount("lihe_01") == ""
                && game.Screen.Contains("\"600\"  GameMapSceneCanvas/PopUI/Panel_Bag/DiamondTx")), game.Screen);
            Assert.Equal("2", GameSession.BagCount("yao_hp_01"));
            lock (game.Host.World.Lock)
                Assert.True(p.Data.Quests.Single(q => q.Quest == "QuestConfig.Main_02").GetIsCompleted());
        }

        [Fact]
        public void AnItemsTipShowsItsTypesAndNoEffectOfTheItemBefore()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Give(p, ("bag_01", 1), ("cao_01", 5), ("yu_01", 1), ("gongfa_jian_01", 1)));
            game.OpenBag();

            // The pouch's tip shows its effect; the herb's tip next has none. The effect's description
            // shows while it is pressed, not after the release.
            game.TapItem("bag_01");
            Assert.Contains("\"扩容\"", game.Screen);
            game.Click("Panel_ItemTip/view/Gp_Effect/Gp_AttrObjs_0/EffectBtns_0");
            Assert.DoesNotContain("背包扩容8格", game.Screen);
            game.Click("Panel_ItemTip/closeBtn");
            game.TapItem("cao_01");
            Assert.Contains("\"青灵草\"", game.Screen);
            Assert.DoesNotContain("扩容", game.Screen);

            // The tip names each of the item's types: the fish is 食材 (not 木头), the
            // sword manual both 武技 and 功法.
            const string type = "GameMapSceneCanvas/PopUI/Panel_ItemTip/view/Pos_TypeImgs1/type_";
            game.Click("Panel_ItemTip/closeBtn");
            game.TapItem("yu_01");
            Assert.Contains($"\"食材\"  {type}0/Text", game.Screen);
            game.Click("Panel_ItemTip/closeBtn");
            game.TapItem("gongfa_jian_01");
            Assert.Contains($"\"武技\"  {type}0/Text", game.Screen);
            Assert.Contains($"\"功法\"  {type}1/Text", game.Screen);
        }

        [Fact]
        public void AGiftBoxInAFullBagStaysWithTheServersTip()
        {
            using var game = new GameSession();
            // 40 cells (5x8): the box, eight 2x2 pouches and seven full stacks of herbs leave no room.
            game.EnterMap("bob", p =>
            {
                for (int i = 0; i < 8; i++)
                    GameSession.Give(p, ("bag_01", 1));
                GameSession.Give(p, ("lihe_01", 2), ("cao_02", 693));
            });
            game.OpenBag();
            game.TapItem("lihe_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.WaitFor("背包空间不足"), game.Screen);
            Assert.Equal("2", GameSession.BagCount("lihe_01"));
            Assert.Null(GameSession.BagView("cao_01"));
        }

        [Fact]
        public void DiscardingAnItemTakesTheWholeStackOutOfTheBag()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Give(p, ("cao_01", 5), ("yao_hp_01", 3), ("xin_01", 1), ("xinfeng_01", 1)));
            game.OpenBag();

            // The tip's discard button throws the whole stack away; the tip closes.
            game.TapItem("cao_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/disBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("cao_01") == null && !GameSession.IsVisible("Panel_ItemTip")), game.Screen);
            game.TapItem("yao_hp_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/disBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("yao_hp_01") == null), game.Screen);

            // The master's letter (the quest items' tab) may not be thrown away (Nothorw): its tip
            // offers no discard.
            game.RunUntil(() => !GameSession.IsVisible("Panel_ItemTip"), 3);
            game.Click("Panel_Bag/toggleList_1");
            Assert.True(game.RunUntil(() => GameSession.BagView("xin_01") != null), game.Screen);
            game.TapItem("xin_01");
            Assert.False(GameSession.IsVisible("Panel_ItemTip/view/Gp_Btns/disBtn"), game.Screen);
            // Nor the grocer's letter for the smith (the first main quest's task item).
            game.Click("Panel_ItemTip/closeBtn");
            game.TapItem("xinfeng_01");
            Assert.Contains("掌柜的书信", game.Screen);
            Assert.False(GameSession.IsVisible("Panel_ItemTip/view/Gp_Btns/disBtn"), game.Screen);
        }

        [Fact]
        public void ASecondQuestItemFitsTheQuestItemsRowAlreadyShown()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("cao_01", 5), ("xin_01", 1)));
            game.OpenBag();
            var bag = UnityEngine.Object.FindObjectOfType<BagPanel>();
            int cells = bag.TaskItemGriddLayer.childCount;

            // A second quest item arriving with the bag open takes a free cell of the quest
            // items' row, which grows by no row.
            lock (game.Host.World.Lock)
                p.ChangeBag(c => p.AddItem("ItemConfig.xinfeng_01", 1, c));
            Assert.True(game.RunUntil(() => bag.TaskItemLayer.childCount == 2), game.Screen);
            Assert.Equal(cells, bag.TaskItemGriddLayer.childCount);
        }

        [Fact]
        public void APouchBesideOtherItemsOpensItsTipAndIsDiscarded()
        {
            using var game = new GameSession();
            // The pouch (two cells square) in the first cells, four items beside it, the last below its right.
            game.EnterMap("bob", p => GameSession.Give(p, ("bag_01", 1), ("yao_hp_01", 1), ("cao_01", 1), ("lingjiu_cao_01", 1), ("tuduowan_01", 1)));
            game.OpenBag();

            // A tap on the pouch opens its tip, whose discard throws it away.
            game.TapItem("bag_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/disBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("bag_01") == null), game.Screen);
        }

        [Fact]
        public void AMailIsReadItsRewardsTakenAndItIsDeleted()
        {
            using var game = new GameSession();
            // A new player's mailbox holds the server's two welcome mails, the first with gifts.
            var p = game.EnterMap("bob");
            game.Click("MailBtn");
            Assert.True(game.WaitFor("少侠初入江湖，略备薄礼，望笑纳。"), game.Screen);
            Assert.True(game.WaitFor("江湖告示"), game.Screen);
            // Only the mails and their rewards show, not the row templates.
            Assert.False(GameSession.IsVisible("Panel_Mail/mailItem") || GameSession.IsVisible("Panel_Mail/infoPanel/mailRewardList/RewardObj"), game.Screen);
            var first = p.Mailbox[0];

            // All mails cannot go while gifts wait; the tip says so and nothing is sent.
            game.Click("Panel_Mail/oneKeyDel");
            Assert.True(game.WaitFor("你有附件未收取，无法一键删除"), game.Screen);
            // It offers no cancel: its label is hidden with its cancel button.
            Assert.DoesNotContain("\"取消\"", game.Screen);
            Assert.Equal(2, p.Mailbox.Count);

            game.Click("Panel_Mail/infoPanel/btnReceive");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Mail/infoPanel/btnDel")), game.Screen);
            Assert.Equal(GameServer.PlayerState.RewardTaken, first.mailRewardState);
            game.Click("Panel_Mail/infoPanel/btnDel");
            Assert.True(game.RunUntil(() => !game.Screen.Contains("\"初入江湖\"  GameMapSceneCanvas/PopUI/Panel_Mail/itemGrid")), game.Screen);
            Assert.DoesNotContain(first, p.Mailbox);

            // The deleted mail's row waits in the pool; once UIManager has disposed the idle panel, the
            // next mailbox still lists the notice, with no exception.
            CloseAndDispose(game, "Panel_Mail");
            game.Click("MailBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"江湖告示\"  GameMapSceneCanvas/PopUI/Panel_Mail/itemGrid")), game.Screen);
            Assert.Empty(game.Exceptions);

            // The notice, shown next, is deleted too: with no mail left the detail pane shows none.
            Assert.True(game.WaitFor("各城商铺每日进货有限"), game.Screen);
            game.Click("Panel_Mail/infoPanel/btnDel");
            Assert.True(game.RunUntil(() => p.Mailbox.Count == 0 && GameSession.IsVisible("Panel_Mail/nonePanel")), game.Screen);
            Assert.DoesNotContain("各城商铺每日进货有限", game.Screen);
            Assert.DoesNotContain("江湖告示", game.Screen);
        }

        /// <summary>
        /// A 回春丹 given to a hero at full HP asks for one pill (the single target's count
        /// is at least one, as the whole team's); the server refuses it with its tip.
        /// </summary>
        [Fact]
        public void APotionForAHeroAtFullHpAsksForOnePillAndIsRefusedWithTheTip()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("yao_hp_01", 3)));
            game.TalkThrough();
            game.OpenBag();
            game.UseOnTheHero("yao_hp_01");
            // The server takes no pill from a hero at full HP, and the player reads why (its code's text).
            Assert.True(game.WaitFor("该角色不能服用此药"), game.Screen);
            Assert.Equal(3, p.CountItem("ItemConfig.yao_hp_01"));
        }

        [Fact]
        public void BuyingFromAShopPaysAndTooLittleMoneyShowsTheTip()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("bob", q => GameSession.Give(q, ("moneny", 300)));
            // The smith's talk opens his shop: a robe for 100, a sword for 5000.
            game.OpenShop("铁匠铺");
            game.Click(GameSession.ShopItem("yi_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.yi_01") == 1), game.Screen);
            Assert.Equal(200, p.CountItem("ItemConfig.moneny"));

            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            game.Click(GameSession.ShopItem("jian_02"));
            Assert.True(game.WaitFor("货币不足"), game.Screen);
            // Once for the tap: the tips queued show half a second apart, each for three seconds.
            int most = 0;
            var end = UnityEngine.Time.time + 2;
            game.RunUntil(() => { most = System.Math.Max(most, System.Text.RegularExpressions.Regex.Matches(game.Screen, "货币不足").Count); return UnityEngine.Time.time > end; }, 20);
            Assert.Equal(1, most);
        }

        [Fact]
        public void TheGrocerSellsOneHerbForOneAndShowsNoCountForUnlimitedGoods()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("bob");
            lock (game.Host.World.Lock)
            {
                p.Data.CurrMainNode = "MainNodeConfig.3";
                GameSession.Give(p, ("moneny", 300));
            }
            var log = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback record = (text, _, _) => { lock (log) log.Add(text); };
            UnityEngine.Application.logMessageReceived += record;
            try
            {
                game.EnterMap("bob");
                game.TalkThrough();
                game.TalkTo("李掌柜", "客官，要点什么？");
                game.OpenShop("杂货铺");

                // One wine herb bought is one in the bag (its function opens, no herb more).
                game.Click(ShopItem("lingjiu_cao_01"));
                Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
                game.Click("Panel_SelectBuyCount/SureBtn");
                Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.lingjiu_cao_01") > 0), game.Screen);
                game.RunUntil(() => false, 1);
                Assert.Equal(1, p.CountItem("ItemConfig.lingjiu_cao_01"));

                // The pills have no limit: bought, they show no count (not x-1).
                game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
                game.Click(ShopItem("yao_hp_01"));
                Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
                game.Click("Panel_SelectBuyCount/SureBtn");
                Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.yao_hp_01") == 1), game.Screen);
                game.RunUntil(() => false, 1);
                Assert.DoesNotContain("x-1", game.Screen);
                Assert.Contains("x9", game.Screen);
                // The sold button shows the city shops' info, a row for the grocer's city.
                game.Click("Panel_Shop/SoldBtn");
                Assert.True(game.WaitFor("每日增长"), game.Screen);
                // Each good has its place on the shop's grid.
                lock (log) Assert.DoesNotContain(log, l => l.Contains("商店空间不足"));
            }
            finally { UnityEngine.Application.logMessageReceived -= record; }
        }

        /// <summary>
        /// The grocer's 五行丹 (Limit 2, restocked each game day) bought out is for sale
        /// again a game day later.
        /// </summary>
        [Fact]
        public void GoodsBoughtOutAreRestockedTheNextGameDay()
        {
            using var game = new GameSession();
            var p = game.AtTheGrocer("bob", q => GameSession.Give(q, ("moneny", 600)));
            game.Buy(p, "杂货铺", "dan_wuxing_01", "dan_wuxing_01");
            lock (game.Host.World.Lock)
                p.AdvanceTime(ZalreRen.Helpers.ActionPointHelper.Day);
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.Buy(p, "杂货铺", "dan_wuxing_01");
            Assert.Equal(3, p.CountItem("ItemConfig.dan_wuxing_01"));
        }

        /// <summary>Closes the panel and disposes it, as UIManager's clean-up does a panel idle for over 60 s.</summary>
        static void CloseAndDispose(GameSession game, string panel)
        {
            game.Click(panel + "/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible(panel)), game.Screen);
            typeof(UIManager).GetMethod("Dispose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(UIManager.Instance, new object[] { panel });
        }

        static string ShopItem(string item) => UnityEngine.ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<ShopItemView>()
            .First(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == "ItemConfig." + item).gameObject);

        /// <summary>
        /// The shop's goods entry is pooled by its template's name: once UIManager has disposed
        /// the idle shop panel (its clean-up keeps the last ten), the next shop lays out all its
        /// goods from the new panel's template.
        /// </summary>
        [Fact]
        public void AShopLaysOutItsGoodsAfterTheEarlierShopPanelWasDisposed()
        {
            using var game = new GameSession();
            game.AtTheSmith("bob");
            game.OpenShop("铁匠铺");
            CloseAndDispose(game, "Panel_Shop");
            game.RunUntil(() => false, 0.3);

            game.TalkTo("李掌柜", "客官，要点什么？");
            game.OpenShop("杂货铺");
            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ShopItemView>().Count(v => v.isActiveAndEnabled && v.transform.parent.name == "ItemGrids") == 11), game.Screen);
        }
    }
}
