using Xunit;

namespace Tests.Game
{
    /// <summary>The battle party, level up and breakthrough, a breakthrough destiny skill.</summary>
    [Collection("PlayerLoop")]
    public class GrowthTests
    {
        const string ALan = "PartnerConfig.ALan";
        const string FightToggle = "Panel_RoleInfo/PageGp/InfoPage/IsOnFightToggle";

        static void OpenRole(GameSession game)
        {
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
        }

        [Fact]
        public void ACompanionIsSentIntoTheBattleParty()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => p.JoinParty(ALan));
            OpenRole(game);

            // The second portrait of the list is the companion; its fight toggle sends it.
            game.Click("Panel_RoleInfo/MyCharacterListToggle/Content/CharacterToggle(Clone)[1]");
            Assert.True(game.RunUntil(() => ShownName() == "阿澜"), game.Screen);
            game.Click(FightToggle);

            Assert.True(game.RunUntil(() => player.Data.OnBattleRoles.Contains(ALan)), game.Screen);
            Assert.True(game.RunUntil(() => ConsoleScreenToggleText() == "休息"), game.Screen);
            Assert.Contains(ALan, GameSession.Data.dataCache.Data.OnBattleRoles);
        }

        [Fact]
        public void TheLastFighterCannotRest()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { });
            OpenRole(game);

            // The hero is the only one in the party's fight.
            game.Click(FightToggle);

            Assert.True(game.WaitFor("至少出战1人"), game.Screen);
            Assert.Single(player.Data.OnBattleRoles);
            Assert.True(ConsoleScreenToggleText() == "休息");
        }

        /// <summary>A login with the hero resting and the companion fighting (as the fight toggles leave them) opens the map
        /// with the hero's look: the resting hero's record was not sent with the party's, and the map's player had none.</summary>
        [Fact]
        public void ALoginWithTheHeroRestingOpensTheMap()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            game.EnterMap("bob", p => { p.JoinParty(ALan); p.Data.OnBattleRoles = new System.Collections.Generic.List<string> { ALan }; });

            Assert.True(game.RunUntil(() => MapManager.Instance.Player.GetComponent<PlayerContrl>().playerCharacterSpine.DisplayedData?.RoleShapeAvatar != null, 10), string.Join("\n", game.Exceptions));
            Assert.Empty(game.Exceptions);
        }

        /// <summary>The companion's level page, from the role button.</summary>
        static void OpenLevelPage(GameSession game)
        {
            OpenRole(game);
            game.Click("Panel_RoleInfo/MyCharacterListToggle/Content/CharacterToggle(Clone)[1]");
            Assert.True(game.RunUntil(() => ShownName() == "阿澜"), game.Screen);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn")), game.Screen);
            Assert.Contains("[button] RightBtn ", game.Screen);
            // The attribute tips' close button hides with the tips (it showed beside them).
            Assert.False(Shown(LvPage().attributebtn), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleLvUp/SureBtn")), game.Screen);
        }

        [Fact]
        public void ABreakthroughLevelsTheCompanionUpAndItsDestinySkillIsChosen()
        {
            using var game = new GameSession();
            // The companion has its level's experience and the wolf fang its break costs (the hero
            // with the look chosen in role creation).
            game.CreatedPlayer("bob");
            var player = game.EnterMap("bob", p => { p.JoinParty(ALan).LvExp = 100; GameSession.Give(p, ("langya_01", 1)); });
            OpenLevelPage(game);

            // The material slot opens the bag of fitting materials; the fang is chosen.
            game.Click("Panel_RoleLvUp/CostItemGp/LvUpItemBtnPref(Clone)");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)")), game.Screen);
            game.Click("Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleLvUp/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.Data.GetPlayerCharacter(ALan)?.Lv == 2), game.Screen);
            Assert.Equal(2, player.GetCharacter(ALan).Lv);
            Assert.Equal(0, player.CountItem("ItemConfig.langya_01"));

            // The break's dialog, then its destiny skills; the second (not the preselected) is chosen.
            Assert.True(game.WaitFor("突破之际，你心有所感。"), game.Screen);
            game.Click("Panel_BreakLvEvent/Btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_BreakSkillSelect/SkillGp/skill_1")), game.Screen);
            game.Click("Panel_BreakSkillSelect/SkillGp/skill_1");
            var preselected = GameSession.Data.GetPlayerCharacter(ALan).AllAttr.Def;
            game.Click("Panel_BreakSkillSelect/sureBtn");
            Assert.True(game.RunUntil(() => player.GetCharacter(ALan).CurBreakEvent == null), game.Screen);
            Assert.Contains(player.GetCharacter(ALan).LvSpecBreakItem, o => o.Lv == 1 && o.BreakSkill == "SkillConfig.Destiny_Break_02");
            // The companion's attributes follow the pick: 金身's 防御+10 in place of the preselected 百炼's 攻击+12.
            Assert.True(game.RunUntil(() => GameSession.Data.GetPlayerCharacter(ALan).AllAttr.Def > preselected
                && GameSession.Data.GetPlayerCharacter(ALan).AllAttr.Atk == player.GetCharacter(ALan).AllAttr.Atk, 10), game.Screen);
            // The level page's attribute tips show the new level's four attributes (a row each), closed by their button.
            game.RunUntil(() => false, 2.5);
            Assert.True(Shown(LvPage().attributeTips), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/attributeTips/attributebtn");
            Assert.False(Shown(LvPage().attributeTips), game.Screen);
            // The level page has its tier's button (炼气); short of the tier's last level it keeps the current level shown.
            Assert.Contains("[button] \"炼气\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_0", game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_0");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn") && game.Screen.Contains("\"0/250\"")), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void ABreakthroughWithoutItsMaterialShowsWhatIsNeeded()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => p.JoinParty(ALan).LvExp = 100);
            OpenLevelPage(game);
            // The companion's first break is not special: neither the level page's destiny skill and attribute material
            // nor the rare material's slot show (they lie in the special break's parts).
            Assert.DoesNotMatch("BreakSkillBtn|AttrMaterial|SpecCostItem", game.Screen);

            game.Click("Panel_RoleLvUp/SureBtn");

            Assert.True(game.WaitFor("需要:"), game.Screen);
            Assert.Equal(1, player.GetCharacter(ALan).Lv);
        }

        /// <summary>At level 3 without its experience the level button opens the tip of the next break's materials
        /// (a 五行丹 among the rare ones, 2 wolf fangs).</summary>
        [Fact]
        public void TheLevelTipListsTheNextBreaksMaterials()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            game.EnterMap("bob", p => p.MainRole.Lv = 3);
            OpenRole(game);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn")), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn");

            Assert.True(game.WaitFor("突破炼气后期需要以下1个材料", 10), game.Screen);
            Assert.Contains("[button] \"1\"  GameMapSceneCanvas/PopUI/Panel_RoleLvUpTip/SpecModel/SpecCostItemGp/LvUpItemBtnPref(Clone)", game.Screen);
            Assert.Contains("[button] \"2\"  GameMapSceneCanvas/PopUI/Panel_RoleLvUpTip/CostItemGp/LvUpItemBtnPref(Clone)", game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>The hero's special break (炼气后期 to 筑基初期, 2 wolf fangs and a 五行丹) is read again
        /// from its tier: the 炼气 button bears the special-break mark, picking it shows the break's destiny skill (百炼),
        /// and its skill button opens the skill's tip.</summary>
        [Fact]
        public void APassedSpecialBreakIsReadAgainFromItsTier()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            var player = game.EnterMap("bob", p => { p.MainRole.Lv = 3; p.MainRole.LvExp = 500; GameSession.Give(p, ("langya_01", 2), ("dan_wuxing_01", 1)); });
            OpenRole(game);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn")), game.Screen);
            // The hero's page has no companion's exp bag button.
            Assert.DoesNotContain("[button] RightBtn ", game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleLvUp/SureBtn")), game.Screen);
            // The two fangs, then the 五行丹 in the rare material's slot.
            game.Click("Panel_RoleLvUp/CostItemGp/LvUpItemBtnPref(Clone)");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)[1]")), game.Screen);
            game.Click("GameMapSceneCanvas/PopUI/Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)[1]");
            game.Click("Panel_RoleLvUp/SpecModel/SpecCostItem");
            Assert.True(game.WaitFor("天材地宝"), game.Screen);
            game.Click("Panel_RoleLvUp/Bag/itemLayer/bagItemPrefab(Clone)");
            game.Click("Panel_RoleLvUp/SureBtn");
            Assert.True(game.RunUntil(() => player.MainRole.Lv == 4 && GameSession.Data.dataCache.Data.Charater.Lv == 4), game.Screen);
            Assert.Equal(0, player.CountItem("ItemConfig.dan_wuxing_01"));

            // The level page, refreshed after the break's effect: the 炼气 tier bears its special-break mark.
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"筑基初期\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/LvPageView/LvNameTxt"), 5), game.Screen);
            Assert.Contains("[button] \"炼气\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_1", game.Screen);
            Assert.True(GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_1/SpecMark"), game.Screen);
            // Picking it shows the passed break: its destiny skill, whose button opens the skill's tip.
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_1");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"百炼\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/LvPageView/BreakInfo/DestinyTxt")), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/BreakInfo/BreakSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip")), game.Screen);
            // 百炼 has no action points: their count hides with them (its "0" showed).
            Assert.False(Shown(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.SkillTip>().skillView.ActPointTx), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>The destiny skill's tip after the heart method's page shows its own attribute cell (it was
        /// handed the page's recycled level cell, of the same template name, and threw).</summary>
        [Fact]
        public void TheDestinySkillsTipShowsAfterTheHeartMethodsPage()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            game.EnterMap("bob", p =>
            {
                p.MainRole.Lv = 4;
                p.MainRole.LvSpecBreakItem.Add(new ZalreRen.Models.CoreModels.PlayerCharacterLvItem { Lv = 3, BreakSkill = "SkillConfig.Destiny_Break_01", AttrMaterial = "ItemConfig.dan_wuxing_01" });
                GameSession.Learned(p, "xinfa_01");
            });
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            game.Click("Panel_RoleInfo/PageGp/SkillUpLvInfoPage/ScrollView/toggleList_2");
            Assert.True(game.WaitFor("修为:初窥"), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/SkillUpLvInfoPage/ScrollView/toggleList_0");
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_1")), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvBtnGp/LvBtn_1");
            game.Click("Panel_RoleInfo/PageGp/LvPageView/BreakInfo/BreakSkillBtn");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip")), game.Screen);
            Assert.Contains("+0.12", game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>The break to 筑基 takes two wolf fangs, and from 炼气后期 the map's wolves are the den's
        /// (Wolf_02): its win drops a fang or a hide beside the pass's hide, as the first wolves' does.</summary>
        [Fact]
        public void TheWolfDenAtTheBreaksLevelDropsItsFang()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { p.MainRole.Lv = 3; GameSession.Strengthen(p); });
            Assert.Equal("ZoneConfig.Wolf_02", player.ZoneForLv("MapMonsterConfig.Wolf_01"));
            GameSession.Data.Fight.OnChallengeFb("ZoneConfig.Wolf_02");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntilTheFightEnds(120), game.Screen);
            Assert.True(game.RunUntil(() => player.Fight == null), game.Screen);
            Assert.Equal(2, player.CountItem("ItemConfig.langya_01") + player.CountItem("ItemConfig.langpi_01"));
        }

        /// <summary>The companion's exp bag (its level page's RightBtn) puts the picked pill into it; with the last
        /// one used the bag shows no details of it (they lie in its details pane).</summary>
        [Fact]
        public void TheExpBagShowsNoDetailsOfItsLastPillUsed()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { p.JoinParty(ALan); GameSession.Give(p, ("yao_exp_01", 1)); });
            OpenRole(game);
            game.Click("Panel_RoleInfo/MyCharacterListToggle/Content/CharacterToggle(Clone)[1]");
            Assert.True(game.RunUntil(() => ShownName() == "阿澜"), game.Screen);
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView/RightBtnPar/RightBtn")), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/RightBtnPar/RightBtn");
            Assert.True(game.RunUntil(() => LvPage().Bag.itemLayer.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.ItemSelectView>().DisplayedData != null), game.Screen);
            game.Click("GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/LvPageView/Bag/itemLayer/bagItemPrefab(Clone)");
            Assert.True(Shown(LvPage().Bag.title), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/LvPageView/Bag/PutBtn");
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.yao_exp_01") == 0), game.Screen);
            Assert.True(game.RunUntil(() => !Shown(LvPage().Bag.title)), game.Screen);
        }

        [Fact]
        public void TheLevelPageClosedOnItsTabShowsTheExpGainedMeanwhile()
        {
            using var game = new GameSession();
            // The hero at 炼气中期's full experience; its level up has no break event.
            var player = game.EnterMap("exp", p => { p.MainRole.Lv = 2; p.MainRole.LvExp = 200; GameSession.Give(p, ("yao_exp_01", 1)); });
            game.TalkThrough();
            // Closed on the first tab, the panel opens with that page shown again, its tab still on.
            OpenRole(game);
            game.Click("Panel_RoleInfo/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_RoleInfo")), game.Screen);
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_1", "LvPageView");
            Assert.True(game.RunUntil(() => ExpTexts() == "200/200"), game.Screen);

            // A level up, the panel closed at once: the page's refresh 2 s later waits for its next Show.
            game.Click("Panel_RoleInfo/PageGp/LvPageView/LvUpBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleLvUp/SureBtn")), game.Screen);
            game.Click("Panel_RoleLvUp/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater.Lv == 3), game.Screen);
            game.Click("Panel_RoleInfo/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_RoleInfo")), game.Screen);
            game.RunUntil(() => false, 2.5);

            // A pill taken while the panel is closed: the level page is hidden with it, so its
            // experience listener writes into no slider that is off.
            game.OpenBag();
            game.UseOnTheHero("yao_exp_01");
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.yao_exp_01") == 0), game.Screen);
            game.Click("Panel_Bag/closeBtn");
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_1", "LvPageView");
            Assert.True(game.RunUntil(() => ExpTexts() == "50/500"), game.Screen);
        }

        static string ExpTexts() => string.Join(" ", System.Linq.Enumerable.Select(
            LvPage().ExpSlider.GetComponentsInChildren<UnityEngine.UI.Text>(true), t => t.text));

        static ZalreRenPanel.RoleInfoPage.LvPageView LvPage() => UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.LvPageView>();
        static bool Shown(UnityEngine.Component c) => UnityEngine.ConsoleScreen.IsVisible(c.gameObject);

        static string ShownName() =>
            UnityEngine.ConsoleScreen.Find("Panel_RoleInfo/PageGp/InfoPage/NameTxt")?.GetComponent<UnityEngine.UI.Text>().text;

        static string ConsoleScreenToggleText() =>
            UnityEngine.ConsoleScreen.Find(FightToggle).GetComponentInChildren<UnityEngine.UI.Text>().text;
    }
}
