using Xunit;

namespace Tests.Game
{
    /// <summary>Refining with a known recipe in the calabash's furnace.</summary>
    [Collection("PlayerLoop")]
    public class RefineTests
    {
        /// <summary>
        /// The forge opens on getting 灵草 (a 紫心草 from the GM panel, in play) and teaches its first recipe, 回春丹
        /// (a new role had none, and the forge threw on its empty list). Calabash, forge, the product's tip (no buttons), the recipe marked a favourite, its refine button; herbs put in the main
        /// loop from the furnace's bag, one at a time (the stack shows what is left: a second herb goes in; with the last
        /// one in, the bag shows no details of it) and two taken back out of the loop; refining uses the one herb put in (once) and gives the pill and recipe
        /// experience; the closed furnace shows no refine button. The hero's sword art then loads the pill in
        /// its item slot from the slot's own bag (its cells pooled apart from the furnace's).
        /// </summary>
        [Fact]
        public void RefiningAPillUsesTheHerbsAndGivesThePill()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("refiner");
            GameSession.Give(p, ("cao_01", 3));
            p.MainRole.UseSkills.Add(new ZalreRen.Models.CoreModels.SkillItem { Pos = 1, EquipItem = GameSession.Learned(p, "gongfa_jian_01") });
            game.EnterMap("refiner");
            game.TalkThrough();
            DebugTests.OpenGm(game);
            game.Type("Panel_GM/input", "cao_02:1");
            game.Click("Panel_GM/send");
            Assert.True(game.RunUntil(() => GameSession.Data.functionOpenMgr.GetOpenPointState(ZalreRen.Models.CoreModels.FunctionOpenType.ForgeFunc)), game.Screen);
            game.Click("Panel_GM/closeBtn");

            OpenTheRecipes(game, "回春丹");
            // The product's tip (its item tapped) shows no buttons, as the other previews; its mask closes it.
            game.Click("Panel_Recipe/RecipeList/recipeScroll/Scroller/Container/Cell/cellView/clickItem");
            const string tip = "Panel_Recipe/RecipeList/recipeScroll/compoundPanel/tipView";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(tip + "/Txt_Title")), game.Screen);
            Assert.False(GameSession.IsVisible(tip + "/Gp_Btns/disBtn"), game.Screen);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/TipBtn");
            // The recipe marked a favourite (collectBtn).
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/infoOjb/collectBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.RecipesCollect.Contains("RecipeConfig.HuiChunDan"); }), game.Screen);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");

            const string loop = "Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.HuiChun_Main/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(loop)), game.Screen);
            // With the furnace open, the tabs and the compound view's parts are gone with the parts that slide out.
            game.RunUntil(() => false, 0.5);
            Assert.DoesNotMatch("Panel_Recipe/(BtnObj/)?btnList_|compoundPanel/", game.Screen);
            game.Click(loop);
            const string herbs = "Panel_Recipe/refineView/bagView/itemLayer/RefineItemCell/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(herbs)), game.Screen);
            // Only the loops and herbs show, not their templates.
            foreach (var template in new[] { "MainLoopPrefab", "StarLoopPrefab", "OtherLoopPrefab", "bagView/RefineItemCell" })
                Assert.False(GameSession.IsVisible("Panel_Recipe/refineView/" + template), game.Screen);
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"2\"  GameMapSceneCanvas/PopUI/Panel_Recipe/refineView/bagView/itemLayer/RefineItemCell/item/txNum")), game.Screen);
            // The put's effect plays a moment before the next tap.
            game.RunUntil(() => false, 1);
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:8\"")), game.Screen);
            // The pill's effect shows in the reward preview; its description only while the effect is held.
            Assert.Contains("\"回复气血\"", game.Screen);
            Assert.DoesNotContain("战斗中恢复200点气血", game.Screen);
            game.RunUntil(() => false, 1);
            var bag = UnityEngine.Object.FindObjectOfType<RefineBagView>();
            Assert.True(UnityEngine.ConsoleScreen.IsVisible(bag.title.gameObject), game.Screen);
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:7\"")), game.Screen);
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(bag.title.gameObject), game.Screen);
            game.RunUntil(() => false, 1);
            game.Click("Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.HuiChun_Main/removeBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:8\"")), game.Screen);
            game.RunUntil(() => false, 1);
            game.Click("Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.HuiChun_Main/removeBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:9\"")), game.Screen);
            const string refine = "Panel_Recipe/refineView/CompoundObj/CompoundBtn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(refine)), game.Screen);
            game.Click(refine);

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RefineResult")), game.Screen);
            Assert.True(game.WaitFor("【回春丹】获得经验+"), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(1, p.CountItem("ItemConfig.dan_hp_02"));
                Assert.Equal(2, p.CountItem("ItemConfig.cao_01"));
            }
            game.Click("Panel_RefineResult/CompoundBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_RefineResult")), game.Screen);
            Assert.True(game.RunUntil(() => !UnityEngine.Object.FindObjectOfType<RefineViewPanel>().CompoundBtn.gameObject.activeInHierarchy), game.Screen);

            game.Click("Panel_Recipe/closeBtn");
            game.Click("Panel_Calabash/closeBtn");
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_4", "SkillSettingPage");
            game.Click("Panel_RoleInfo/PageGp/SkillSettingPage/RoleSkills_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/skillGroup/skills_0/btn")), game.Screen);
            game.Click("Panel_SkillTip/skillGroup/skills_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/TipBag/itemLayer/bagItemPrefab/btn")), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// 清瘴丸's main loop takes as many 紫心草 as its cell shows (three; a fourth is
        /// refused with the loop's tip), and the second one reaches the top reward tier (two pills),
        /// whose quality slots fit the reward view: each put counts down and nothing is thrown. The furnace is
        /// opened by compoundLayerBtn (it threw at GuideData.CheckGuideIng).
        /// </summary>
        [Fact]
        public void ALoopTakesThreeHerbsAndItsTopTierShowsTwoPills()
        {
            using var game = new GameSession();
            OpenTheClearingPill(game, "refiner2", 4);
            // The compound view's second button opens the furnace as compoundBtn does, no guide running.
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundLayerBtn");
            const string loop = "Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.JieDu_Main/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(loop)), game.Screen);
            game.Click(loop);
            const string herbs = "Panel_Recipe/refineView/bagView/itemLayer/RefineItemCell/btn";
            for (int left = 9; left >= 7; left--)
            {
                Assert.True(game.RunUntil(() => GameSession.IsVisible(herbs)), game.Screen);
                game.Click(herbs);
                game.Click("Panel_Recipe/refineView/bagView/PutBtn");
                Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:" + left + "\"")), game.Screen);
                if (left == 8)
                    Assert.Contains("\"2\"  GameMapSceneCanvas/PopUI/Panel_Recipe/refineView/RewardPreviewObj/reward/NumTx", game.Screen);
                game.RunUntil(() => false, 1);
            }
            game.Click(herbs);
            game.Click("Panel_Recipe/refineView/bagView/PutBtn");
            Assert.True(game.WaitFor("该素材环放入次数已达上限"), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// A press on one of the panel's tabs selects that tab (its highlight on, the others' off): tab 1
        /// hides the recipe list (its recipes cleared) and tab 0 shows it again, its buttons working, and nothing is thrown
        /// (each press threw, the pressed tab not found by its button's payload; found, every tab's Index was 0).
        /// The list is off the screen after tab 1 (its cells and compoundBtn stayed shown, dead, a cell's
        /// button throwing) and back on it after tab 0.
        /// The same after the forge is closed and opened again (the list threw there and at tab 0, its
        /// toggles gathered while it was off); a cell's button shows its recipe.
        /// Its filter tabs are one group (the tab pressed turns the others off).
        /// </summary>
        [Fact]
        public void ATabPressSelectsTheTab()
        {
            using var game = new GameSession();
            OpenTheClearingPill(game, "tabs", 1);
            var panel = UnityEngine.Object.FindObjectOfType<ZalreRen.RecipePanel>();
            var tabs = panel.btnList;
            foreach (var reopen in new[] { false, true })
            {
                if (reopen)
                {
                    game.Click("Panel_Recipe/closeBtn");
                    game.Click("Panel_Calabash/forgeBtn");
                }
                foreach (var (tab, shown) in new[] { (1, false), (0, true) })
                {
                    game.Click($"Panel_Recipe/BtnObj/btnList_{tab}/{tabs[tab].btn.name}");
                    Assert.True(game.RunUntil(() => panel.RecipeList.recipeScroll.GetRecipeIndexByRecipeId("RecipeConfig.JieDuWan") >= 0 == shown, 5), game.Screen);
                    foreach (var part in new[] { "compoundPanel/compoundBtn", "Scroller/Container/Cell/cellView/btn" })
                        Assert.Equal(shown, GameSession.IsVisible("Panel_Recipe/RecipeList/recipeScroll/" + part));
                    for (int i = 0; i < tabs.Count; i++)
                        Assert.Equal(i == tab, tabs[i].BtnBg.gameObject.activeSelf);
                }
                game.Click("Panel_Recipe/RecipeList/recipeScroll/Scroller/Container/Cell/cellView/btn");
                Assert.True(game.RunUntil(() => game.Screen.Contains("\"清瘴丸\"  GameMapSceneCanvas/PopUI/Panel_Recipe/RecipeList/recipeScroll/compoundPanel/infoOjb/titleTx")), game.Screen);
                Assert.Empty(game.Exceptions);
            }
            // The list's filter tabs are one group: after tab_2, tab_0 is the only one on and lists 清瘴丸 again.
            const string filter = "Panel_Recipe/RecipeList/recipeScroll/ToggleRoot/tab_";
            game.Click(filter + "2");
            game.Click(filter + "0");
            var filters = panel.RecipeList.recipeScroll.ToggleRoot.GetComponentsInChildren<UnityEngine.UI.Toggle>();
            Assert.True(System.Array.FindAll(filters, f => f.isOn).Length == 1 && filters[0].isOn && panel.RecipeList.recipeScroll.GetRecipeIndexByRecipeId("RecipeConfig.JieDuWan") >= 0, game.Screen);
            // The list shown again works: compoundBtn opens the furnace (the compound view's parts slide out).
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn")), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// The furnace's bag, split one herb a cell, shows 16 a page: 20 紫心草 make two pages, the second with the
        /// last four (one page was counted, and a later page started at the wrong herb).
        /// </summary>
        [Fact]
        public void TheSplitBagPagesSixteenHerbsAPage()
        {
            using var game = new GameSession();
            OpenTheClearingPill(game, "pages", 20);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");
            const string loop = "Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.JieDu_Main/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(loop)), game.Screen);
            game.Click(loop);
            const string bag = "Panel_Recipe/refineView/bagView/";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(bag + "itemLayer/RefineItemCell/btn")), game.Screen);
            game.Click(bag + "DuidieBtn");
            game.Click(bag + "DownBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"2/2\"  GameMapSceneCanvas/PopUI/" + bag + "page"), 5), game.Screen);
            Assert.Equal(4, System.Array.FindAll(UnityEngine.Object.FindObjectsOfType<RefineItemCell>(), c => UnityEngine.ConsoleScreen.IsVisible(c.gameObject)).Length);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// The furnace closed at once after it opened (within its 0.25 s slide) leaves the recipe list, its tabs and
        /// the compound view shown: the slide-out's end, which hides them, does not come after the slide back.
        /// </summary>
        [Fact]
        public void TheFurnaceClosedAtOnceLeavesTheListShown()
        {
            using var game = new GameSession();
            OpenTheClearingPill(game, "quick", 1);
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");
            game.Click("Panel_Recipe/refineView/CloseBtn");
            game.RunUntil(() => false, 1);
            foreach (var part in new[] { "Scroller/Container/Cell/cellView/btn", "ToggleRoot/tab_0", "compoundPanel/compoundBtn", "compoundPanel/infoOjb/titleTx", "compoundPanel/NeedItemObj/itemTips" })
                Assert.True(GameSession.IsVisible("Panel_Recipe/RecipeList/recipeScroll/" + part), part + "\n" + game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// Two 紫心草 of one stack put in the main loop go to the server as that loop's two herbs, one each, and as
        /// one cost of two (the cost's entry was the loop's first herb itself, so the loop's data sent counted three).
        /// </summary>
        [Fact]
        public void TheRefineRequestCarriesEachLoopsHerbsAsPut()
        {
            using var game = new GameSession();
            OpenTheClearingPill(game, "perloop", 2);
            ZalreRen.Models.RecipeModel.GetRefineItem sent = null;
            // The request is kept and refused (the furnace shows its failure), as the stand-in takes no loop data.
            game.Host.GameServer.On<ZalreRen.Models.RecipeModel.GetRefineItem>((s, r) => { sent = r; throw new GameServer.GameError("RefineMaterialNotenough"); });
            game.Click("Panel_Recipe/RecipeList/recipeScroll/compoundPanel/compoundBtn");
            const string loop = "Panel_Recipe/refineView/cellLayer/MaterialLoopConfig.JieDu_Main/btn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(loop)), game.Screen);
            game.Click(loop);
            const string herbs = "Panel_Recipe/refineView/bagView/itemLayer/RefineItemCell/btn";
            for (int left = 9; left >= 8; left--)
            {
                Assert.True(game.RunUntil(() => GameSession.IsVisible(herbs)), game.Screen);
                game.Click(herbs);
                game.Click("Panel_Recipe/refineView/bagView/PutBtn");
                Assert.True(game.RunUntil(() => game.Screen.Contains("\"可放入次数:" + left + "\"")), game.Screen);
                game.RunUntil(() => false, 1);
            }
            const string refine = "Panel_Recipe/refineView/CompoundObj/CompoundBtn";
            Assert.True(game.RunUntil(() => GameSession.IsVisible(refine)), game.Screen);
            game.Click(refine);
            Assert.True(game.RunUntil(() => sent != null), game.Screen);
            var main = Assert.Single(sent.LoopDatas);
            Assert.Equal(new[] { 1, 1 }, main.ItemList.ConvertAll(i => i.Count));
            Assert.Equal(2, Assert.Single(sent.ItemList).Count);
        }

        /// <summary>A new role that knows 清瘴丸 and has that many 紫心草 (which open the forge), on the map with the recipe shown.</summary>
        static void OpenTheClearingPill(GameSession game, string name, int herbs)
        {
            var p = game.CreatedPlayer(name);
            GameSession.Give(p, ("cao_02", herbs));
            GameServer.Features.Refine.LearnRecipe(p, "RecipeConfig.JieDuWan");
            (p.Data.m_functionOpenMgr ??= new ZalreRen.Models.CoreModels.FunctionOpenManager()).checkItemGet(p.Cache, "cao_02");
            game.EnterMap(name);
            game.TalkThrough();
            OpenTheRecipes(game, "清瘴丸");
        }

        /// <summary>The calabash's furnace opened on its recipe list, the named recipe shown.</summary>
        static void OpenTheRecipes(GameSession game, string recipe)
        {
            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/forgeBtn")), game.Screen);
            game.Click("Panel_Calabash/forgeBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains($"\"{recipe}\"  GameMapSceneCanvas/PopUI/Panel_Recipe/RecipeList/recipeScroll/compoundPanel/infoOjb/titleTx")), game.Screen);
        }
    }
}
