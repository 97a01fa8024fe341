using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Expanding the bag, tools, the warehouse, giving, selling and buying back, from the
    /// start of the game (the role is prepared on the server before login: GameSession.EnterMap).
    /// </summary>
    [Collection("PlayerLoop")]
    public class BagTradeTests
    {
        [Fact]
        public void APocketIsBoughtWithMoneyAndTooLittleMoneyShowsTheTip()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("moneny", 600), ("cao_01", 2)));
            game.OpenBag();
            // Only the items show, not the item templates.
            foreach (var template in new[] { "itemGridEmpty", "itemGrid", "itemGridR2", "itemGridR3", "itemGridC2", "itemGridC3", "itemGrid4", "itemGrid6" })
                Assert.False(GameSession.IsVisible("Panel_Bag/" + template), game.Screen);

            // The second pocket's button asks to pay 500 and buys it.
            game.Click("Panel_Bag/bagBtn2");
            Assert.True(game.WaitFor("是否花费500银子开启扩展背包格子"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.WaitFor("解锁背包成功"), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(2, p.Data.InventoryExtensionMax);
                Assert.Equal(100, p.CountItem("ItemConfig.moneny"));
            }
            Assert.False(GameSession.IsVisible("Panel_Bag/bagBtn2"));

            // The third costs 1000, more than is left: the tip, and nothing is sent.
            game.RunUntil(() => !GameSession.IsVisible("Panel_ConfirmTips"), 3);
            game.Click("Panel_Bag/bagBtn3");
            Assert.True(game.WaitFor("是否花费1000银子开启扩展背包格子"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.WaitFor("钱不足"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(2, p.Data.InventoryExtensionMax);
        }
            [Fact]
        public void PouchesDroppedOnAnOpenPocketEnlargeTheBag()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("bag_01", 1), ("bag_02", 1)));
            game.OpenBag();

            // The cloth pouch dragged onto the first pocket (open from the start) adds its 8 slots.
            DropOnPocket(game, "bag_01");
            Assert.True(game.WaitFor("可使背包扩容8格"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("bag_01") == null), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(48, p.Data.MaxInventorySlot);

            // The leather pouch replaces it there: the warning says the cloth one goes.
            game.RunUntil(() => !GameSession.IsVisible("Panel_ConfirmTips"), 3);
            DropOnPocket(game, "bag_02");
            Assert.True(game.WaitFor("被替换的背包将消失"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("bag_02") == null), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(56, p.Data.MaxInventorySlot);
                Assert.Equal("ItemConfig.bag_02", p.Data.InventoryExtensionItemIds[0]);
            }
        }

        static void DropOnPocket(GameSession game, string item)
        {
            var view = GameSession.BagView(item) ?? throw new System.InvalidOperationException("no " + item + "\n" + game.Screen);
            Assert.True(UnityEngine.ConsoleScreen.Drag(UnityEngine.ConsoleScreen.PathOf(view.gameObject), "Panel_Bag/exBagBtns_0", out var error), error);
        }

        [Fact]
        public void ToolsFromTheBagGoIntoTheirSlotsOnTheMainPanel()
        {
            using var game = new GameSession();
            // The axe comes from the grocer's store (the rod's way in play is the fishing job's).
            var p = game.AtTheGrocer("bob", q => GameSession.Give(q, ("moneny", 120), ("yugan_01", 1)));
            game.Buy(p, "杂货铺", "futou_01");

            // The tool slots lie in the tool bar, shown by the tool button; an empty slot says so and opens the bag.
            Assert.False(GameSession.IsVisible("toolBtns_0"), game.Screen);
            game.Click("Panel_MainUI/toolBtn");
            game.Click("Panel_MainUI/toolbg/toolBtns_0");
            Assert.True(game.WaitFor("未装备工具"), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Bag") && GameSession.BagView("futou_01") != null), game.Screen);
            game.RunUntil(() => false, 0.3);

            // The axe's and the rod's tips put them into their tool slots (the second and the
            // fourth collecting tool); they leave the bag.
            game.TapItem("futou_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("futou_01") == null), game.Screen);
            game.TapItem("yugan_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("yugan_01") == null), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal("ItemConfig.futou_01", p.Data.ToolItems.ToolItem1?.Item);
                Assert.Equal("ItemConfig.yugan_01", p.Data.ToolItems.ToolItem3?.Item);
            }

            // The second slot's button now shows the axe's tip, the fourth's the rod's.
            game.Click("Panel_Bag/closeBtn");
            game.RunUntil(() => !GameSession.IsVisible("Panel_ItemTip") && !GameSession.IsVisible("Panel_Bag"), 3);
            // Each slot shows its tool's icon, which hides with the tool bar.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/toolbg/toolBtns_1/toolImg1") && GameSession.IsVisible("Panel_MainUI/toolbg/toolBtns_3/toolImg3")), game.Screen);
            game.Click("Panel_MainUI/toolBtn");
            Assert.False(GameSession.IsVisible("toolImg1") || GameSession.IsVisible("toolImg3"), game.Screen);
            game.Click("Panel_MainUI/toolBtn");
            game.Click("Panel_MainUI/toolbg/toolBtns_1");
            Assert.True(game.WaitFor("樵夫斧"), game.Screen);
            game.Click("Panel_ItemTip/closeBtn");
            game.Click("Panel_MainUI/toolbg/toolBtns_3");
            Assert.True(game.WaitFor("青竹鱼竿"), game.Screen);
        }

        [Fact]
        public void AWarehousePackIsBoughtAndItemsAndMoneyGoInAndOut()
        {
            using var game = new GameSession();
            var p = game.EnterMap("bob", q => GameSession.Give(q, ("moneny", 300), ("cao_01", 5), ("yao_hp_01", 3)));

            // The warehouse, opened by the GM panel's 仓库 button (its only opener); the bag beside it.
            DebugTests.OpenGm(game);
            game.Click(DebugTests.ButtonPath(game, "仓库"));
            game.Click("Panel_GM/closeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Warehouse") && GameSession.BagView("cao_01") != null), game.Screen);
            game.RunUntil(() => false, 0.3);
            // Its page tabs are one group, the first page on.
            Assert.Contains("[x] oneBtn", game.Screen);

            // A new player's slots are all locked: a locked slot offers the first pack, 20 for 200.
            game.Click(LockedWarehouseSlot());
            Assert.True(game.WaitFor("是否花费200"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.WarehouseGrid == 20; }), game.Screen);
            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<WarehouseItem>().Count(w => w.isActiveAndEnabled && w.GridBg[0].gameObject.activeSelf) == 20), game.Screen);

            // A bag tap stores the chosen count (all five herbs).
            game.TapItem("cao_01", "Panel_SelectCount");
            game.Click("Panel_SelectCount/MaxBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("cao_01") == null), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(5, p.Data.WarehouseItems.Single(i => i.Item == "ItemConfig.cao_01").Count);

            // The stored herbs come back: tap their slot, take two (the count starts at one).
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectCount"), 3);
            game.Click(WarehouseSlot("cao_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            game.Click("Panel_SelectCount/AddBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.BagCount("cao_01") == "2"), game.Screen);

            // Money in: all the 100 left.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectCount"), 3);
            game.Click("Panel_Warehouse/putBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            game.Click("Panel_SelectCount/MaxBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"100\"  GameMapSceneCanvas/PopUI/Panel_Warehouse/MoneyTx")), game.Screen);

            // Money out: forty of it.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectCount"), 3);
            game.Click("Panel_Warehouse/popBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            Assert.True(UnityEngine.ConsoleScreen.Set("Panel_SelectCount/CountSlider", "40", out var error), error);
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"60\"  GameMapSceneCanvas/PopUI/Panel_Warehouse/MoneyTx")), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(40, p.CountItem("ItemConfig.moneny"));

            // Herbs stored after it leave the money shown as it is.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectCount"), 3);
            game.TapItem("cao_01", "Panel_SelectCount");
            game.Click("Panel_SelectCount/MaxBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.BagView("cao_01") == null), game.Screen);
            game.RunUntil(() => false, 0.3);
            Assert.Contains("\"60\"  GameMapSceneCanvas/PopUI/Panel_Warehouse/MoneyTx", game.Screen);

            // The next pack costs 500: the bag cannot pay, the server's tip says so.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectCount"), 3);
            game.Click("Panel_Warehouse/toggleGroup/twoBtn");
            Assert.Contains("[ ] oneBtn", game.Screen);
            // The second page's empty slots show no count of the first's.
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<WarehouseItem>(), w => w.isActiveAndEnabled && w.numTx.gameObject.activeInHierarchy);
            game.Click(LockedWarehouseSlot());
            Assert.True(game.WaitFor("是否花费500"), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.WaitFor("金币不足"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(20, p.Data.WarehouseGrid);

            // Another account signed in finds its own warehouse: no pack bought, nothing stored, no money.
            game.Click("Panel_Warehouse/closeBtn");
            game.LogInAgain("bob2");
            DebugTests.OpenGm(game);
            game.Click(DebugTests.ButtonPath(game, "仓库"));
            game.Click("Panel_GM/closeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Warehouse/MoneyTx")), game.Screen);
            game.RunUntil(() => false, 0.5);
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<WarehouseItem>(), w => w.isActiveAndEnabled && (w.DisplayedData != null || w.GridBg[0].gameObject.activeSelf));
            Assert.Contains("\"0\"  GameMapSceneCanvas/PopUI/Panel_Warehouse/MoneyTx", game.Screen);
        }

        static string LockedWarehouseSlot() => UnityEngine.ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<WarehouseItem>()
            .First(w => w.isActiveAndEnabled && w.GridBg[1].gameObject.activeSelf).btn.gameObject);

        static string WarehouseSlot(string item) => UnityEngine.ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<WarehouseItem>()
            .First(w => w.isActiveAndEnabled && w.DisplayedData?.Item == "ItemConfig." + item).btn.gameObject);

        [Fact]
        public void SellingToTheGrocerAndBuyingBack()
        {
            using var game = new GameSession();
            // A player past the story's first talks: the grocer's talk opens his shop.
            var p = game.CreatedPlayer("bob");
            lock (game.Host.World.Lock)
            {
                p.Data.CurrMainNode = "MainNodeConfig.3";
                GameSession.Give(p, ("cao_01", 5), ("yao_hp_01", 20), ("yugan_01", 1));
            }
            game.EnterMap("bob");
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.OpenShop("杂货铺");
            // Only the goods and the bag's items show, not their templates.
            Assert.False(GameSession.IsVisible("Panel_Shop/ShopItem") || GameSession.IsVisible("Panel_Shop/SoldItem") || GameSession.IsVisible("Panel_ShopBag/itemGrid"), game.Screen);

            // The bag's tabs are one group: tab 1 turns tab 0 off, and one press on tab 0 shows the items to sell again.
            game.Click("Panel_ShopBag/toggleList_1");
            Assert.Contains("[ ] toggleList_0", game.Screen);
            game.Click("Panel_ShopBag/toggleList_0");
            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ShopBagItem>().Any(v => v.isActiveAndEnabled && v.getItemVO()?.Item == "ItemConfig.yugan_01")), game.Screen);

            // The rod, bought here for 30, sells for half of it as the store's other goods do.
            game.Click(ShopBagItem("yugan_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.yugan_01") == 0; }), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(15, p.CountItem("ItemConfig.moneny"));

            // Tapping a bag item in the shop sells the chosen count: five herbs at 5 each.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            game.Click(ShopBagItem("cao_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/MaxBtn");
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SoldItemView>().Any(v => v.isActiveAndEnabled && v.DisplayedData?.Item == "ItemConfig.cao_01")), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, p.CountItem("ItemConfig.cao_01"));
                Assert.Equal(40, p.CountItem("ItemConfig.moneny"));
            }

            // The sold herbs are bought back at twice the price: four for 40.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            game.Click(SoldItem("cao_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/MaxBtn");
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.cao_01") == 4; }), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(0, p.CountItem("ItemConfig.moneny"));

            // The last one costs more than the nothing left: the dialog offers none and refuses to buy nothing.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            game.Click(SoldItem("cao_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.WaitFor("当前选择数量为0"), game.Screen);
            game.Click("Panel_SelectBuyCount/CancelBtn");

            // The city's shops take 300 a day, 40 of it spent: of twenty pills at 20 only thirteen sell, with the tip.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            game.Click(ShopBagItem("yao_hp_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/MaxBtn");
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.WaitFor("商店库存不足"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(7, p.CountItem("ItemConfig.yao_hp_01"));

            // The smith's shop buys nothing: the city's sell-back limit (300) read at the grocer's hides with its part.
            if (GameSession.IsVisible("Panel_SelectBuyCount")) game.Click("Panel_SelectBuyCount/CancelBtn");
            game.Click("Panel_Shop/closeBtn");
            game.TalkTo("张铁匠", "要打兵器？");
            game.OpenShop("铁匠铺");
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.ShopPanel>().SoldRewardLimitTxt.gameObject), game.Screen);
        }

        /// <summary>
        /// The city's sell limit, spent at the grocer's, grows back the next game day
        /// by its level's ShopDaySoldGoldUp (300), up to its ShopSoldMax (300).
        /// </summary>
        [Fact]
        public void TheSellLimitSpentGrowsBackTheNextGameDay()
        {
            using var game = new GameSession();
            var p = game.AtTheGrocer("bob", q => GameSession.Give(q, ("yao_hp_01", 20)));
            game.OpenShop("杂货铺");
            game.Click(ShopBagItem("yao_hp_01"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/MaxBtn");
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.WaitFor("商店库存不足"), game.Screen);
            var limit = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.ShopPanel>().SoldRewardLimitTxt;
            Assert.True(game.RunUntil(() => limit.text == "0"), game.Screen);

            if (GameSession.IsVisible("Panel_SelectBuyCount")) game.Click("Panel_SelectBuyCount/CancelBtn");
            game.Click("Panel_Shop/closeBtn");
            lock (game.Host.World.Lock)
                p.AdvanceTime(ZalreRen.Helpers.ActionPointHelper.Day);
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.OpenShop("杂货铺");
            Assert.True(game.RunUntil(() => limit.text == "300"), game.Screen);
        }

        static string ShopBagItem(string item) => UnityEngine.ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<ShopBagItem>()
            .First(v => v.isActiveAndEnabled && v.getItemVO()?.Item == "ItemConfig." + item).gameObject);

        static string SoldItem(string item) => UnityEngine.ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<SoldItemView>()
            .First(v => v.isActiveAndEnabled && v.DisplayedData?.Item == "ItemConfig." + item).gameObject);
            /// <summary>
        /// Giving an item, as far as its code goes: the bag in give mode (OpenBagType 1; nothing in the
        /// first commit opens it so, the test opens it as that caller would) hands a tapped item to
        /// the give dialog, which asks for a count and hands item and count on as a GiveRequest.
        /// Nothing in the first commit receives that request: the test stands in for the receiver.
        /// </summary>
        [Fact]
        public void TheGiveDialogHandsOnTheItemAndTheTypedCount()
        {
            using var game = new GameSession();
            game.EnterMap("bob", q => GameSession.Give(q, ("cao_01", 5), ("yao_hp_01", 3)));
            GiveRequest asked = null;
            using var receiver = Melvitor.Rex.Mapping.RexMapper.Global.ProvideHandler<GiveRequest>(r => asked = r);
            UIManager.Instance.Show("Panel_Bag", new OpenParam { OpenBagType = 1 });
            Assert.True(game.RunUntil(() => GameSession.BagView("cao_01") != null), game.Screen);
            game.RunUntil(() => false, 0.3);

            game.TapItem("cao_01", "Panel_Give");
            Assert.True(game.WaitFor("放入"), game.Screen);
            // No count: nothing is handed on.
            game.Click("Panel_Give/btn");
            Assert.Null(asked);
            game.Type("Panel_Give/inputField", "3");
            game.Click("Panel_Give/btn");
            Assert.Equal("ItemConfig.cao_01", asked?.item.Item);
            Assert.Equal(3, asked.num);
        }
    }
}
