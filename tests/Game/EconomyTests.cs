using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The city shop, prosperity and courier station, equipment, elixirs, anima wine and
    /// handbook features, from the start of the game (roles set up on the server before login, see
    /// GameSession.EnterMap).
    /// </summary>
    [Collection("PlayerLoop")]
    public class EconomyTests
    {
        const string City = "CityConfig.Citry_01", BlackMarket = "CityShopConfig.BlackMarket_01";

        /// <summary>
        /// A player (set up on the server before login) enters the map, goes through the
        /// prologue's talk and walks up to the station master, whose talk lists the black market
        /// (his CityShop), the city's prosperity and the courier station.
        /// </summary>
        static GameServer.PlayerState AtTheStationMaster(GameSession game, string user, System.Action<GameServer.PlayerState> setUp = null)
        {
            var p = game.CreatedPlayer(user);
            lock (game.Host.World.Lock)
                setUp?.Invoke(p);
            game.EnterMap(user);
            game.TalkThrough();
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            return p;
        }

        /// <summary>Once the last tip has gone, talks to the station master again and takes the upgrade (扩建驿站) until its tip shows.</summary>
        static void UpgradeTheStationAgain(GameSession game, string lastTip, string tip)
        {
            game.RunUntil(() => !GameSession.IsVisible("Panel_Talk") && !game.Screen.Contains(lastTip), 5);
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("扩建驿站");
            Assert.True(game.WaitFor(tip), game.Screen);
        }

        static void Tap<T>(GameSession game, System.Func<T, bool> which) where T : Component
        {
            var view = Object.FindObjectsOfType<T>().First(v => v.gameObject.activeInHierarchy && which(v));
            game.Click(ConsoleScreen.PathOf(view.gameObject));
        }

        [Fact]
        public void TheBlackMarketSellsForMoneyBuysHerbsAndRefusesAnEmptyPurse()
        {
            using var game = new GameSession();
            var p = AtTheStationMaster(game, "buyer", q => GameSession.Give(q, ("moneny", 400), ("cao_01", 4)));
            // The station master's city-shop option opens the black market.
            game.ClickOption("黑市");
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CityShopItemView>().Any(v => v.isActiveAndEnabled && v.DisplayedData != null)), game.Screen);
            game.RunUntil(() => false, 0.3);
            // Only the goods show, not the goods and buy-out templates.
            Assert.False(GameSession.IsVisible("Panel_CityShop/CityShopItem") || GameSession.IsVisible("Panel_CityShop/BuyOutItem"), game.Screen);
            var shop = p.Data.Citys.First(c => c.Info == City).CityMarket.ShopList.First(s => s.Info == BlackMarket);

            // The first goods (an elixir of 270 to 330) for one.
            var entry = shop.ShopItemList[0];
            Tap<CityShopItemView>(game, v => v.DisplayedData?.Info.Item.Item == entry.Info.Item.Item);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => p.CountItem(entry.Info.Item.Item) == 1), game.Screen);
            Assert.Equal(400 - entry.Cost[0].Count, p.Money);
            Assert.True(game.WaitFor("x" + (entry.Count - 1)), game.Screen);
            // The main panel's money follows the bag's (Rexes.ItemCountUpdate).
            Assert.True(game.RunUntil(() => ConsoleScreen.Find("Panel_MainUI/DiamondTx", out _).GetComponent<UnityEngine.UI.Text>().text == p.Money.ToString(), 5), game.Screen);

            // The herbs the shop wants: one goes for its price (the count chosen from none).
            var wanted = shop.BuyoutShopItemList.First(o => o.Info.Item.Item == "ItemConfig.cao_01");
            var money = p.Money;
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyCount"), 3);
            Tap<CityShopBuyOutView>(game, v => v.DisplayedData?.Info.Item.Item == wanted.Info.Item.Item);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyOutCount")), game.Screen);
            // The count starts at none: confirming it shows the tip; one more is one herb.
            game.Click("Panel_SelectBuyOutCount/SureBtn");
            Assert.True(game.WaitFor("当前选择数量为0"), game.Screen);
            game.Click("Panel_SelectBuyOutCount/AddBtn");
            game.Click("Panel_SelectBuyOutCount/SureBtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.cao_01") == 3), game.Screen);
            Assert.Equal(money + wanted.Cost[0].Count, p.Money);

            // The wood the shop wants is held in no number: 道具不足 once, though the slider, left at 1, falls to 0.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyOutCount"), 3);
            Tap<CityShopBuyOutView>(game, v => v.DisplayedData?.Info.Item.Item == "ItemConfig.mu_01");
            Assert.True(game.WaitFor("道具不足"), game.Screen);
            int most = 0;
            var end = Time.time + 2;
            game.RunUntil(() => { most = System.Math.Max(most, System.Text.RegularExpressions.Regex.Matches(game.Screen, "道具不足").Count); return Time.time > end; }, 20);
            Assert.Equal(1, most);
            game.Click("Panel_SelectBuyOutCount/CancelBtn");

            // What is left (under 270) buys none of the goods.
            game.RunUntil(() => !GameSession.IsVisible("Panel_SelectBuyOutCount"), 3);
            Tap<CityShopItemView>(game, v => v.DisplayedData?.Info.Item.Item == entry.Info.Item.Item);
            Assert.True(game.WaitFor("货币不足"), game.Screen);
        }

        /// <summary>
        /// The black market's goods (ShopItem rows restocked each game day) bought
        /// show their full stock again a game day later.
        /// </summary>
        [Fact]
        public void TheBlackMarketsGoodsAreRestockedTheNextGameDay()
        {
            using var game = new GameSession();
            var p = AtTheStationMaster(game, "restock", q => GameSession.Give(q, ("moneny", 400)));
            game.ClickOption("黑市");
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CityShopItemView>().Any(v => v.isActiveAndEnabled && v.DisplayedData != null)), game.Screen);
            var entry = p.Data.Citys.First(c => c.Info == City).CityMarket.ShopList.First(s => s.Info == BlackMarket).ShopItemList[0];
            var item = entry.Info.Item.Item;
            string Shown() => Object.FindObjectsOfType<CityShopItemView>().FirstOrDefault(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == item)?.CountTxt.text;
            Tap<CityShopItemView>(game, v => v.DisplayedData?.Info.Item.Item == item);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => Shown() == "x" + (entry.Count - 1)), game.Screen);
            game.Click("Panel_CityShop/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_CityShop")), game.Screen);

            lock (game.Host.World.Lock)
                p.AdvanceTime(ZalreRen.Helpers.ActionPointHelper.Day);
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("黑市");
            Assert.True(game.RunUntil(() => Shown() == "x" + entry.Count, 10), Shown() + "\n" + game.Screen);
        }

        /// <summary>
        /// The general store's goods entry and the black market's are pooled templates named
        /// apart: the black market opened after the closed general store shows its own goods.
        /// </summary>
        [Fact]
        public void TheBlackMarketShowsItsGoodsAfterTheGeneralStoreWasClosed()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("shopper");
            lock (game.Host.World.Lock)
                p.Data.CurrMainNode = "MainNodeConfig.3";
            game.EnterMap("shopper");
            game.TalkThrough();
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.OpenShop("杂货铺");
            game.Click("Panel_Shop/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Shop")), game.Screen);
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("黑市");
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CityShopItemView>().Any(v => v.isActiveAndEnabled && v.DisplayedData != null)), game.Screen);
        }

        [Fact]
        public void TheCitysProsperityShowsItsBuildingsAndTheWayToTheNextLevel()
        {
            using var game = new GameSession();
            AtTheStationMaster(game, "citizen", q => GameServer.Features.Cities.City(q, City).Exp = 120);
            // The station master's prosperity option (DialogProsperous) shows the city's
            // panel: its building with its next level's effect, and the prosperity toward level 2
            // (level 1's Exp, 500).
            game.ClickOption("城中繁荣");
            Assert.True(game.WaitFor("青石城"), game.Screen);
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<ArchitectureItem>().Any(a => a.isActiveAndEnabled && a.DisplayedData?.ArchitectureName == "驿站")), game.Screen);
            Assert.True(game.WaitFor("下级:驿站可扩建至2级，车马费九折"), game.Screen);
            Assert.True(game.WaitFor("120/500"), game.Screen);
            // The building's tip opens on a tap and closes with its text; no tip's close button shows
            // before (they showed from the start, and the text stayed).
            Assert.False(GameSession.IsVisible("ArchitectureTipsCloseBtn") || GameSession.IsVisible("EmergencyTipsCloseBtn") || GameSession.IsVisible("particularsCloseBtn"), game.Screen);
            Tap<ArchitectureItem>(game, a => a.DisplayedData?.ArchitectureName == "驿站");
            Assert.True(GameSession.IsVisible("ArchitectureTipsDesc"), game.Screen);
            game.Click("Panel_Prosperous/ArchitectureTips/ArchitectureTipsCloseBtn");
            Assert.False(GameSession.IsVisible("ArchitectureTipsDesc"), game.Screen);
        }

        [Fact]
        public void ItemsDonatedFromTheProsperityPanelRaiseTheCitysProsperity()
        {
            using var game = new GameSession();
            var p = AtTheStationMaster(game, "patron", q =>
            {
                GameSession.Give(q, ("cao_01", 5), ("yao_hp_01", 1));
                GameServer.Features.Cities.City(q, City).Exp = 450;
            });
            game.ClickOption("城中繁荣");
            Assert.True(game.WaitFor("450/500"), game.Screen);

            // The panel's donate button opens the donation bag; five herbs (each worth 10 in
            // the data) are picked and donated. The pill (no DonateCardinalNum) only shows its tip.
            game.Click("Panel_Prosperous/donateBtn");
            PickBagItem herbs = null;
            Assert.True(game.RunUntil(() => (herbs = Object.FindObjectsOfType<PickBagItem>().FirstOrDefault(v => v.isActiveAndEnabled && v.getItemVO()?.Item == "ItemConfig.cao_01")) != null), game.Screen);
            game.RunUntil(() => false, 0.3);
            Tap<PickBagItem>(game, v => v.getItemVO()?.Item == "ItemConfig.yao_hp_01");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_ItemTip"), 5) && !GameSession.IsVisible("Panel_SelectCount"), game.Screen);
            UIManager.Instance.Hide("Panel_ItemTip");
            game.Click(ConsoleScreen.PathOf(herbs.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectCount")), game.Screen);
            game.Click("Panel_SelectCount/MaxBtn");
            game.Click("Panel_SelectCount/SureBtn");
            Assert.True(game.WaitFor("+50"), game.Screen);
            game.Click("Panel_ProsperousBag/sureBtn");

            // The 50 reach level 2 (toward its Exp, 1000); the panel lists the station's row of
            // level 2 with level 3's as its next.
            Assert.True(game.WaitFor("0/1000"), game.Screen);
            Assert.True(game.WaitFor("当前:驿站可扩建至2级，车马费九折") && game.WaitFor("下级:驿站可扩建至3级，车马费八折"), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, p.CountItem("ItemConfig.cao_01"));
                Assert.Equal(1, p.CountItem("ItemConfig.yao_hp_01"));
                Assert.Equal(2, p.Data.Citys.First(c => c.Info == City).Lv);
                Assert.Equal(0, p.Data.Citys.First(c => c.Info == City).Exp);
            }
        }

        [Fact]
        public void TheCourierStationIsUpgradedForItsFeeAndRefusedWithoutIt()
        {
            using var game = new GameSession();
            var p = AtTheStationMaster(game, "donor", q =>
            {
                GameSession.Give(q, ("moneny", 150));
                q.EnsureCity(City).Lv = 2;
            });
            // The station master's upgrade option (UpgradYiZhan) pays the station's fee (100).
            game.ClickOption("扩建驿站");
            Assert.True(game.WaitFor("升级成功"), game.Screen);
            Assert.Equal(50, p.Money);
            Assert.Equal(50, p.Data.Citys.First(c => c.Info == City).CourierStationExp);
            TravelFromTheStation(game);

            UpgradeTheStationAgain(game, "升级成功", "金币不足");
            Assert.Equal(50, p.Money);

            // The station's row is read at its own level (CourierStationLv):
            // a level needs the city at its LimitLevel, so the station of a level-2 city stops at 2.
            GiveMoneyByGm(game, 50, 100);
            UpgradeTheStationAgain(game, "金币不足", "升级成功");
            Assert.Equal(2, p.Data.Citys.First(c => c.Info == City).CourierStationLv);
            TravelFromTheStation(game);
            GiveMoneyByGm(game, 300, 300);
            UpgradeTheStationAgain(game, "升级成功", "已满级");
            Assert.Equal(300, p.Money);
            Assert.Equal(2, p.Data.Citys.First(c => c.Info == City).CourierStationLv);
        }

        /// <summary>The station's travel option (OpenYiZhan) opens the city map, which is closed again.</summary>
        static void TravelFromTheStation(GameSession game)
        {
            game.RunUntil(() => !GameSession.IsVisible("Panel_Talk"), 5);
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("驿站往来");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_CityMap")), game.Screen);
            game.Click("Panel_CityMap/closeBtn");
        }

        static void GiveMoneyByGm(GameSession game, int count, int total)
        {
            DebugTests.OpenGm(game);
            game.Type("Panel_GM/input", "moneny:" + count);
            game.Click("Panel_GM/send");
            game.Click("Panel_GM/closeBtn");
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.moneny") == total), game.Screen);
        }

        [Fact]
        public void TheCourierStationOfACityAtItsTopLevelIsUpgradedToItsLast()
        {
            using var game = new GameSession();
            var p = AtTheStationMaster(game, "patron", q =>
            {
                GameSession.Give(q, ("moneny", 300));
                var city = q.EnsureCity(City);
                city.Lv = 3;
                city.CourierStationLv = 2;
                city.CourierStationExp = 200;
            });
            game.ClickOption("扩建驿站");
            Assert.True(game.WaitFor("升级成功"), game.Screen);
            Assert.Equal(3, p.Data.Citys.First(c => c.Info == City).CourierStationLv);
            TravelFromTheStation(game);
            UpgradeTheStationAgain(game, "升级成功", "等级已满");
            game.RunUntil(() => false, 1);
            Assert.Equal(3, p.Data.Citys.First(c => c.Info == City).CourierStationLv);
        }

        const string Settings = "Panel_RoleInfo/PageGp/SkillSettingPage/", EquipPage = Settings + "EquipPage/";

        /// <summary>
        /// Taps the role's equipment slot on the skill settings page, then the list entry of the
        /// item; waits for the entry's tip.
        /// </summary>
        static void PickEquip(GameSession game, int slot, string name)
        {
            game.Click(Settings + "EquipModel/infoEquipItems_" + slot);
            Assert.True(game.WaitFor(name), game.Screen);
            Tap<ZalreRenPanel.RoleInfoPage.EquipBagItemView>(game, v => v.NameTxt.text == name);
            Assert.True(game.RunUntil(() => GameSession.IsVisible(EquipPage + "selectTip/Gp_Btns")), game.Screen);
        }

        [Fact]
        public void EquipmentIsWornFromTheRolePanelAndTakenOff()
        {
            using var game = new GameSession();
            // The sword (150) and the robe (100) come from the smith's shop.
            var p = game.AtTheSmith("knight", q => GameSession.Give(q, ("moneny", 250)));
            game.Buy(p, "铁匠铺", "jian_01", "yi_01");
            // The sword's tip in the bag lists its attributes; the role page's tip shown after it wears the sword below.
            game.OpenBag();
            game.TapItem("jian_01", "Panel_EquipItemTip");
            Assert.True(game.WaitFor("攻击: 0.1", 5), game.Screen);
            Assert.Empty(game.Exceptions);
            // Its attribute rows are clones; their template shows no empty row beside them, nor in the role page's tip.
            Assert.False(GameSession.IsVisible("Panel_EquipItemTip/view/EquipAttrObj"), game.Screen);
            AssertEffectNamesInTheirRowsAndNoSkillTipClose(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.EquipItemTipPanel>().view);
            game.Click("Panel_EquipItemTip/closeBtn");
            game.Click("Panel_Bag/closeBtn");
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_4");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Settings + "EquipModel/infoEquipItems_0")), game.Screen);
            // The equipment list and its tip wait for a slot to be tapped.
            Assert.False(GameSession.IsVisible(EquipPage + "selectTip/Gp_Btns/useBtn"), game.Screen);

            // The sword into the weapon slot, the robe into the clothes slot.
            PickEquip(game, 0, "铁剑");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(EquipPage + "selectTip/AttrGp/EquipAttrObj(Clone)")), game.Screen);
            // The tip names the sword's type, as the bag's tip does.
            Assert.Contains($"\"武器\"  GameMapSceneCanvas/PopUI/{EquipPage}selectTip/Pos_TypeImgs1/type_0/Text", game.Screen);
            Assert.False(GameSession.IsVisible(EquipPage + "selectTip/EquipAttrObj"), game.Screen);
            AssertEffectNamesInTheirRowsAndNoSkillTipClose(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.EquipPage>().selectTip);
            game.Click(EquipPage + "selectTip/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => p.MainRole.Equips.Any(e => e.Item == "ItemConfig.jian_01") && p.CountItem("ItemConfig.jian_01") == 0), game.Screen);
            game.Click(EquipPage + "Mask");
            PickEquip(game, 1, "布衣");
            game.Click(EquipPage + "selectTip/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => p.MainRole.Equips.Any(e => e.Item == "ItemConfig.yi_01")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.Equips.Count == 2), game.Screen);

            // The worn sword's tip offers to take it off: it goes back to the bag.
            game.Click(EquipPage + "Mask");
            PickEquip(game, 0, "铁剑");
            game.Click(EquipPage + "selectTip/Gp_Btns/disBtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.jian_01") == 1 && !p.MainRole.Equips.Any(e => e.Item == "ItemConfig.jian_01")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.Equips.Count == 1), game.Screen);
        }

        /// <summary>An equipment tip's effect names show with their rows only (the sword's one), and its skill tip's close button
        /// only with its skill tip.</summary>
        static void AssertEffectNamesInTheirRowsAndNoSkillTipClose(ZalreRenPanel.Tips.EquipItemTipView tip)
        {
            for (int i = 0; i < tip.itemEffectObjs.Count; i++)
                Assert.Equal(i == 0, UnityEngine.ConsoleScreen.IsVisible(tip.itemEffectObjs[i].gameObject));
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(tip.skillTipClose.gameObject));
        }

        [Fact]
        public void AnElixirIsTakenThroughItsGameAndTooFastATapShowsTheTip()
        {
            using var game = new GameSession();
            // Two elixirs from the grocer's store: the first opens the element page.
            var p = game.AtTheGrocer("pill", q => GameSession.Give(q, ("moneny", 400)));
            game.Buy(p, "杂货铺", "dan_wuxing_01", "dan_wuxing_01");
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            // The role's element page opens its elixir bag; the elixir put in starts its game.
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_2");
            // The bag shows only through its button.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn")), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag"), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/itemLayer/bagItemPrefab(Clone)/NumTxt")), game.Screen);
            // Only the elixirs show, not the cell template.
            Assert.False(GameSession.IsVisible("EleAttrInfoPage/Bag/bagItemPrefab"), game.Screen);
            // The bag slides in and the role's pages refresh (a choice made before is cleared).
            game.RunUntil(() => false, 1);
            game.Click("GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/PutBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TakingDrugs")), game.Screen);

            // After the count-down (its figure goes as the wheel starts), each tap on the turning wheel is one of its ten rounds; a tap
            // within the cool-down is refused.
            Assert.True(game.RunUntil(() => game.Screen.Contains("Panel_TakingDrugs/cdTimeTx")), game.Screen);
            // The result tip's OK (which takes the elixir and closes) and the skill tip's mask show only with their tips.
            Assert.DoesNotMatch("Panel_TakingDrugs/(.*/)?(attributebtn|ElesSkillTipsMaskBtn)", game.Screen);
            Assert.True(game.RunUntil(() => !game.Screen.Contains("Panel_TakingDrugs/cdTimeTx")), game.Screen);
            game.Click("Panel_TakingDrugs/btns_0");
            game.Click("Panel_TakingDrugs/btns_0");
            Assert.True(game.WaitFor("操作过快"), game.Screen);
            for (int round = 1; round < 10; round++)
            {
                ConsoleScreen.Frames(12);
                game.Click("Panel_TakingDrugs/btns_0");
            }
            Assert.True(game.WaitFor("游戏结束"), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TakingDrugs/eleAttributeTips")), game.Screen);
            var tips = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.EleAttributeTips>();
            var shown = Enumerable.Range(0, 5).ToDictionary(i => tips.AttrNameTxts[i].text, i => tips.AttrAddTxts[i].text);
            game.Click("Panel_TakingDrugs/eleAttributeTips/attributebtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.dan_wuxing_01") == 1), game.Screen);
            Assert.NotNull(p.MainRole.DrugAddAttr);
            // The result showed each root's gain as the role takes it (in hundredths, as the roots show), and the
            // element page shows the risen roots.
            for (var type = ZalreRen.Models.AttributeModel.AttrTypes.EleGold; type <= ZalreRen.Models.AttributeModel.AttrTypes.EleSoil; type++)
            {
                int gain;
                lock (game.Host.World.Lock) gain = p.MainRole.DrugAddAttr.GetValue(type);
                Assert.Equal("+" + gain / 100f, shown[ZalreRen.Helpers.CharacterAttrHelper.GetAttrInfo(type).Name]);
            }
            int soil;
            lock (game.Host.World.Lock) soil = p.MainRole.AllAttr.EleSoil;
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"" + soil / 100f + "/")), game.Screen);

            // The last elixir taken, the bag shows no details of it again (they lie in its details pane).
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn");
            game.RunUntil(() => false, 1);
            game.Click("GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/PutBtn");
            game.PlayTheElixirGame();
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.dan_wuxing_01") == 0), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn");
            game.RunUntil(() => false, 1);
            Assert.False(ConsoleScreen.IsVisible(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.EleAttrSelectBag>().title.gameObject), game.Screen);
        }

        [Fact]
        public void AnElixirWithoutAGameIsTakenFromTheElixirBagAtOnce()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("wood");
            lock (game.Host.World.Lock)
            {
                p.Data.CurrMainNode = "MainNodeConfig.3";
                GameSession.Give(p, ("dan_mu_01", 1), ("dan_wuxing_01", 1));
                // The element page opens once a 五行丹 was got (a 五行丹 taken before).
                (p.Data.m_functionOpenMgr ??= new ZalreRen.Models.CoreModels.FunctionOpenManager()).checkItemGet(p.Cache, "dan_wuxing_01");
            }
            game.EnterMap("wood");
            game.TalkThrough();
            game.RunUntil(() => false, 1);
            // 乙木丹 (not Usable from the bag) put in on the element page raises the role's 木灵根 by its effect.
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_2");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn")), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Btn");
            game.RunUntil(() => false, 1);
            game.Click(ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<ZalreRenPanel.RoleInfoPage.ItemSelectView>()
                .First(v => v.isActiveAndEnabled && v.DisplayedData?.Item == "ItemConfig.dan_mu_01").gameObject));
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/PutBtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.dan_mu_01") == 0), game.Screen);
            int wood;
            lock (game.Host.World.Lock)
            {
                Assert.Equal(100, p.MainRole.DrugAddAttr.EleWood);
                wood = p.MainRole.AllAttr.EleWood;
            }
            // The element page shows the risen root (in hundredths).
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"" + wood / 100f + "/")), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_TakingDrugs"), game.Screen);
            Assert.DoesNotContain("道具错误", game.Screen);

            // Then, in the same opening of the bag, 五行丹's game: its result tip shows the role's current 木灵根, now
            // above a quality-1 elixir's cap (MaxLimit 30), and no gain for it, as the server adds none.
            game.Click("GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleInfo/PageGp/EleAttrInfoPage/Bag/PutBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("Panel_TakingDrugs/cdTimeTx")) && game.RunUntil(() => !game.Screen.Contains("Panel_TakingDrugs/cdTimeTx")), game.Screen);
            for (int round = 0; round < 10; round++)
            {
                ConsoleScreen.Frames(12);
                game.Click("Panel_TakingDrugs/btns_0");
            }
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TakingDrugs/eleAttributeTips")), game.Screen);
            var tips = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.EleAttributeTips>();
            var row = System.Array.FindIndex(tips.AttrNameTxts, t => t.text == ZalreRen.Helpers.CharacterAttrHelper.GetAttrInfo(ZalreRen.Models.AttributeModel.AttrTypes.EleWood).Name);
            Assert.Equal((wood / 100f).ToString(), tips.AttrValueTxts[row].text);
            Assert.Equal("+0", tips.AttrAddTxts[row].text);
        }

        [Fact]
        public void AHerbBrewsInTheGourdAndItsWineIsDrunk()
        {
            using var game = new GameSession();
            // Two herbs from the grocer's store: the first opens the gourd's wine (no herb more
            // comes with it). The gourd holds 5 points of wine and has brewed for a minute since
            // (0.6 a minute: under a point more, which it does not show yet).
            var p = game.AtTheGrocer("wine", q =>
            {
                GameSession.Give(q, ("moneny", 60));
                _ = q.AnimaWineSlots;
                q.Data.AnimaWine.Value = 5;
                q.Data.LastFetchTime = q.World.Now.AddMinutes(-1);
            });
            game.Buy(p, "杂货铺", "lingjiu_cao_01", "lingjiu_cao_01");
            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/animaWineBtn")), game.Screen);
            game.Click("Panel_Calabash/animaWineBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_AnimaWine/SlotBtn01")), game.Screen);

            // The second slot is locked; the first takes a herb from the wine bag.
            game.Click("Panel_AnimaWine/SlotBtn02");
            Assert.True(game.WaitFor("灵酒格子未解锁"), game.Screen);
            game.Click("Panel_AnimaWine/SlotBtn01");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_AnimaWineBag/itemLayer/slot_0/txNum")), game.Screen);
            game.Click("Panel_AnimaWineBag/itemLayer/slot_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_AnimaWineItemTips/view/Gp_Btns/useBtn")), game.Screen);
            // The herb's tip shows its one effect row; the effect's description goes with the release.
            game.Click("Panel_AnimaWineItemTips/view/Gp_Effect/Gp_AttrObjs_0/EffectBtns_0");
            Assert.DoesNotContain("\"加快灵酒酿造\"", game.Screen);
            Assert.DoesNotContain("EffectBtns_1", game.Screen);
            // The tip shows its use button alone, its discard hidden.
            Assert.False(GameSession.IsVisible("Panel_AnimaWineItemTips/view/Gp_Btns/disBtn"), game.Screen);
            game.Click("Panel_AnimaWineItemTips/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_AnimaWineBag") && GameSession.IsVisible("Panel_AnimaWine/SlotChangeBtn01")), game.Screen);
            Assert.Equal(1, p.CountItem("ItemConfig.lingjiu_cao_01"));
            Assert.Equal("ItemConfig.lingjiu_cao_01", p.AnimaWineSlots[0].Item?.Item);
            // The herb adds 3 a minute to the gourd's 0.6: the panel shows 216 an hour, and the
            // gourd's whole points.
            Assert.True(game.WaitFor("216.00", 10), game.Screen);
            Assert.True(game.WaitFor("存储上限:5/1000", 10), game.Screen);

            // Drinking: the hero takes the wine as experience, the log says so.
            game.Click("Panel_AnimaWine/getBtn");
            Assert.True(game.WaitFor("饮用灵酒增加"), game.Screen);
            Assert.True(p.Data.AnimaWine.Value < 1);

            // The gourd's boost countdown shows with its mark, and goes with it once the herb has run out.
            lock (game.Host.World.Lock) p.AnimaWineSlots[0].EndTime = p.World.Now.AddSeconds(3);
            game.Click("Panel_AnimaWine/closeBtn");
            game.Click("Panel_Calabash/closeBtn");
            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/effect") && game.Screen.Contains("灵气加速:0:")), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Calabash/effect"), 10), game.Screen);
            Assert.DoesNotContain("灵气加速", game.Screen);
        }

        [Fact]
        public void TheGourdShowsTheWineBrewedSinceItWasLastOpened()
        {
            using var game = new GameSession();
            // The herb opens the gourd's wine; the gourd has brewed for ten minutes (0.6 a minute).
            game.EnterMap("brewed", q =>
            {
                var got = new GameServer.BagChanges();
                q.AddItem("ItemConfig.lingjiu_cao_01", 1, got);
                q.Flush(got);
                _ = q.AnimaWineSlots;
                q.Data.LastFetchTime = q.World.Now.AddMinutes(-10);
            });
            // Opening the gourd asks for its wine, which the gourd's page shows.
            game.Click("CalabashBtn");
            Assert.True(game.WaitFor("存储上限:6/1000", 10), game.Screen);
        }

        [Fact]
        public void AFoundHandbookEntryGivesItsRewardOnce()
        {
            using var game = new GameSession();
            // The herbs come as a bag change brings them: the first finds the herb's entry (the
            // hero with the look chosen in role creation).
            game.CreatedPlayer("book");
            var p = game.EnterMap("book", q => q.ChangeBag(c => q.AddItem("ItemConfig.cao_01", 2, c)));
            game.TalkThrough();
            game.Click("HandBookBtn");
            Assert.True(game.WaitFor("采集图鉴"), game.Screen);
            Assert.Contains("\"采集数50 %\"", game.Screen);

            // The gathering book opens on the herb, whose reward waits.
            game.Click("GameMapSceneCanvas/PopUI/Panel_HandBook/HandBookParentList/content/Preb(Clone)/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_ParticularHandBook/GetReward")), game.Screen);
            Assert.Contains("采集图鉴/青灵草", game.Screen);
            // Only the kinds and entries show, not their templates.
            Assert.False(GameSession.IsVisible("HandBookParentList/Preb") || GameSession.IsVisible("Panel_ParticularHandBook/HandBookItem"), game.Screen);
            game.Click("Panel_ParticularHandBook/GetReward");
            Assert.True(game.RunUntil(() => p.Money == 50), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_ParticularHandBook/GetReward")), game.Screen);
            // The found herb's detail pane draws it (the host lists a found entry in
            // Temporary), and its relevance tip shows the herb's kind, not its cover.
            Assert.Contains("山野间常见的草药，可入药。", game.Screen);
            game.Click("Panel_ParticularHandBook/relevanceBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("relevanceTipPanel/toggleLists_0") && !GameSession.IsVisible("relevanceTipPanel/UnLock")), game.Screen);
            // The tip has its title, and each tab names its item type: the herb's kind, then its
            // recipe's two materials (given by item, so of no kind: ItemType.None).
            const string tip = "GameMapSceneCanvas/PopUI/Panel_ParticularHandBook/relevanceTipPanel/";
            Assert.Contains($"\"关联\"  {tip}Title", game.Screen);
            foreach (var (tab, name) in new[] { (0, "草"), (1, "材料"), (2, "材料") })
                Assert.Contains($"\"{name}\"  {tip}toggleLists_{tab}", game.Screen);
            // The monster and pill panes lie in their groups, hidden on a herb's page.
            Assert.False(GameSession.IsVisible("particularGPTwoPanel/switchBtn") || GameSession.IsVisible("particularGPThreePanel"), game.Screen);

            // The wood is not found yet: its page stays covered and offers nothing.
            game.Click("GameMapSceneCanvas/PopUI/Panel_ParticularHandBook/ItemGrids/HandBookItem(Clone)[1]");
            Assert.True(game.RunUntil(() => game.Screen.Contains("采集图鉴/松木") && GameSession.IsVisible("Panel_ParticularHandBook/unLock")), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_ParticularHandBook/GetReward"));
            // GM 图鉴测试 opens every entry: the wood's pane lists its recipe's items.
            ZalreRen.ClientHelper.GmHelper.OnGmCode("图鉴测试");
            game.Click("GameMapSceneCanvas/PopUI/Panel_ParticularHandBook/ItemGrids/HandBookItem(Clone)[1]");
            Assert.True(game.RunUntil(() => game.Screen.Contains("质地坚实的松木。") && game.Screen.Contains("InventoryItemGrids/HBInventoryItem(Clone)")), game.Screen);
            // Found, the wood's tip names its kind.
            lock (game.Host.World.Lock)
                p.ChangeBag(c => p.AddItem("ItemConfig.mu_01", 1, c));
            Assert.True(game.RunUntil(() => GameSession.Data.GetHandBookData().Gather.Contains("mu_01")), game.Screen);
            game.Click("Panel_ParticularHandBook/relevanceBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains($"\"木头\"  {tip}toggleLists_0")), game.Screen);
            // Its tab (the first tap after opening is let pass) lists a row naming the wood,
            // whose button shows the wood's page, the tip closed.
            for (int i = 0; i < 3; i++) game.Click($"{tip}toggleLists_0");
            Assert.True(game.RunUntil(() => game.Screen.Contains($"\"松木\"  {tip}RelevanceChildTipPanel/ItemGrids/RelevanceChildItem(Clone)/Title")), game.Screen);
            game.Click($"{tip}RelevanceChildTipPanel/ItemGrids/RelevanceChildItem(Clone)/btn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("relevanceTipPanel/toggleLists_0") && game.Screen.Contains("采集图鉴/松木")), game.Screen);
            // Each entry names its sub-type (TypeSmall, also its tab's icon): the book draws without a fault.
            Assert.Empty(game.Exceptions);
        }

        /// <summary>The handbook's help button opens the help at every opening, not only the first.</summary>
        [Fact]
        public void TheHandbookHelpButtonOpensTheHelpAtASecondOpening()
        {
            using var game = new GameSession();
            game.EnterMap("bookhelp");
            game.TalkThrough();
            for (int i = 0; i < 2; i++)
            {
                game.Click("HandBookBtn");
                Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_HandBook/Btn")), game.Screen);
                game.Click("Panel_HandBook/Btn");
                Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_HelpManual")), game.Screen);
                game.Click("Panel_HelpManual/closeBtn");
                game.Click("Panel_HandBook/closeBtn");
                Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_HelpManual") && !GameSession.IsVisible("Panel_HandBook")), game.Screen);
            }
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void APillForOnePersonAsksForItsTaker()
        {
            using var game = new GameSession();
            var p = game.EnterMap("pills", q => GameSession.Give(q, ("yao_exp_01", 3)));
            game.TalkThrough();
            game.OpenBag();

            // A pill for one person opens the team panel; sure without a chosen member is
            // refused, the hero chosen takes one.
            game.TapItem("yao_exp_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_PlayerTeam/SureBtn")), game.Screen);
            game.Click("Panel_PlayerTeam/SureBtn");
            Assert.True(game.WaitFor("请选择角色"), game.Screen);
            Assert.Equal(3, p.CountItem("ItemConfig.yao_exp_01"));
            game.Click("GameMapSceneCanvas/PopUI/Panel_PlayerTeam/ItemGrids/PlayerTeamCell(Clone)/selectBtn");
            game.Click("Panel_PlayerTeam/SureBtn");
            Assert.True(game.RunUntil(() => p.CountItem("ItemConfig.yao_exp_01") == 2 && !GameSession.IsVisible("Panel_PlayerTeam")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.BagCount("yao_exp_01") == "2"), game.Screen);

            // Its cancel closes it, nothing taken.
            game.TapItem("yao_exp_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_PlayerTeam/CancelBtn")), game.Screen);
            game.Click("Panel_PlayerTeam/CancelBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_PlayerTeam")), game.Screen);
            Assert.Equal(2, p.CountItem("ItemConfig.yao_exp_01"));
        }
    }
}
