using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Martial skills (功法) and heart methods (心法) from the role panel's skill pages
    /// (the settings toggle opens the skills page, tab 4 the skill slots).
    /// </summary>
    [Collection("PlayerLoop")]
    public class SkillTests
    {
        const string Study = "Panel_NewStudySkill";
        const string Slots = "Panel_RoleInfo/PageGp/SkillSettingPage";

        /// <summary>A heart method learned from its book, then put into the heart slot.</summary>
        [Fact]
        public void AHeartMethodIsLearnedFromItsBookAndEquipped()
        {
            using var game = new GameSession();
            // The book (200) from the grocer's store.
            var player = game.AtTheGrocer("bob", p => GameSession.Give(p, ("moneny", 300)));
            game.Buy(player, "杂货铺", "xinfa_01");
            var hero = player.MainRole;
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            // Only the learned skills show, not the skill entry template, shown alone before any is learned.
            Assert.False(GameSession.IsVisible("SkillInfoPage/SkillToggle"), game.Screen);
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Study + "/StudyBtn")), game.Screen);
            Assert.Contains("《吐纳心法》", game.Screen);
            // A heart method has no skill types: their tip button (which does nothing for it) hides with them.
            var study = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.StudySkillPanel>();
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(study.TpTipBtn.gameObject), game.Screen);

            game.Click(Study + "/StudyBtn");

            // The book is read (its price paid) and the list has nothing left to learn: none of the book's info or cost stays.
            Assert.True(game.WaitFor("没有可学习的招式与心法"), game.Screen);
            Assert.DoesNotMatch("Panel_NewStudySkill/.*(EqNameTxt|EqDescTxt|InfoTxt|costItems)", game.Screen);
            Assert.False(GameSession.IsVisible(Study + "/bagView/Cell"), game.Screen);
            Assert.Contains(hero.Skills, s => s.Item == "ItemConfig.xinfa_01");
            Assert.Equal(50, player.CountItem("ItemConfig.moneny"));
            Assert.Equal(0, player.CountItem("ItemConfig.xinfa_01"));

            game.Click(Study + "/closeBtn");
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_4");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots)), game.Screen);
            // The tips' close buttons hide with their hidden tips (they showed beside them).
            Assert.DoesNotContain(UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.SkillSettingPage>().TipBtns, Shown);
            // The empty heart slot offers the learned heart methods.
            game.Click(Slots + "/RoleSkills_4");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots + "/changePage/Scroller/Container/Cell/ChangeBtn")), game.Screen);
            // Only the learned methods' cells show, not the cell template.
            Assert.False(GameSession.IsVisible(Slots + "/changePage/Cell"), game.Screen);
            game.Click(Slots + "/changePage/Scroller/Container/Cell/ChangeBtn");

            Assert.True(game.RunUntil(() => hero.XinFaSkills.Any(s => s.Pos == 4 && s.EquipItem.Item == "ItemConfig.xinfa_01")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots + "/SkillIcons_4")), game.Screen);
        }

        /// <summary>A sword art whose study fee the player cannot pay: the code's tip, nothing sent.</summary>
        [Fact]
        public void AStudyBeyondThePurseIsRefused()
        {
            using var game = new GameSession();
            // The book (200) from the grocer's store leaves 10 of the study's 50.
            var player = game.AtTheGrocer("bob", p => GameSession.Give(p, ("moneny", 210)));
            game.Buy(player, "杂货铺", "gongfa_jian_01");
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Study + "/StudyBtn")), game.Screen);
            Assert.Contains("《青云剑诀》", game.Screen);

            game.Click(Study + "/StudyBtn");

            Assert.True(game.WaitFor("铜钱不足"), game.Screen);
            Assert.Empty(player.MainRole.Skills);
            Assert.Equal(1, player.CountItem("ItemConfig.gongfa_jian_01"));
        }

        /// <summary>A sword art learned while the empty skill page shows its second type tab: the page
        /// lists it as the first skill, under the first tab, and marks that tab as the chosen one.</summary>
        [Fact]
        public void ASwordArtLearnedFromTheSecondTabMarksTheFirstTab()
        {
            using var game = new GameSession();
            var player = game.AtTheGrocer("bob", p => GameSession.Give(p, ("moneny", 250)));
            game.Buy(player, "杂货铺", "gongfa_jian_01");
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/TypeToggles_1");
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Study + "/StudyBtn")), game.Screen);
            game.Click(Study + "/StudyBtn");
            Assert.True(game.RunUntil(() => player.MainRole.Skills.Count == 1), game.Screen);
            game.Click(Study + "/closeBtn");

            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ZalreRenPanel.RoleInfoPage.SkillToggle>().Any(t => t.DisplayedData != null)), game.Screen);
            var tabs = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.SkillInfoPage>().TypeToggles;
            Assert.True(tabs[0].transform.GetChild(2).gameObject.activeSelf, game.Screen);
            Assert.False(tabs[1].transform.GetChild(2).gameObject.activeSelf, game.Screen);
        }

        /// <summary>The learned sword art, in no slot, shows without the activated mark; a second book of it
        /// is not offered: the study list has nothing to learn.</summary>
        [Fact]
        public void ALearnedArtShowsNotActivatedAndItsBookIsNotOffered()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => { GameSession.Learned(p, "gongfa_jian_01"); GameSession.Give(p, ("gongfa_jian_01", 1)); });
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            ZalreRenPanel.RoleInfoPage.SkillToggle toggle = null;
            Assert.True(game.RunUntil(() => (toggle = UnityEngine.Object.FindObjectsOfType<ZalreRenPanel.RoleInfoPage.SkillToggle>().FirstOrDefault(t => t.DisplayedData != null)) != null), game.Screen);
            Assert.Equal("未激活", toggle.ActiveTxt.text);
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(toggle.ActiveTxt1), game.Screen);

            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.WaitFor("没有可学习的招式与心法"), game.Screen);
            Assert.DoesNotContain("《青云剑诀》", game.Screen);
        }

        /// <summary>The learned sword art's skill icon on the skill page opens its tip to look at: no item
        /// slot shows there (one shown beside its hidden group threw when tapped), nor in its skill view, nor that view's
        /// page toggles beside their hidden group.</summary>
        [Fact]
        public void ASkillIconsTipShowsNoItemSlots()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Learned(p, "gongfa_jian_01"));
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("SkillInfoPage/SkillInfo/SkillInfoGp/skillItemList/skillItems_0");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip")), game.Screen);

            var tip = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.SkillTip>();
            Assert.DoesNotContain(tip.skills, s => UnityEngine.ConsoleScreen.IsVisible(s.gameObject));
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(tip.okBtn.gameObject) || UnityEngine.ConsoleScreen.IsVisible(tip.cancelBtn.gameObject), game.Screen);
            Assert.DoesNotContain(tip.skillView.ItemLoads, s => UnityEngine.ConsoleScreen.IsVisible(s.gameObject));
            Assert.DoesNotContain(tip.skillView.EffectToggles, t => UnityEngine.ConsoleScreen.IsVisible(t.gameObject));
            Assert.DoesNotContain("详⏎情", game.Screen);
        }

        /// <summary>The skill page's icon of a learned sword art is drawn gray until the art is activated.</summary>
        [Fact]
        public void ASkillShowsGrayUntilItsArtIsActivated()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => GameSession.Learned(p, "gongfa_jian_01"));
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            var list = UnityEngine.Object.FindObjectOfType<SkillItemList>();
            Assert.True(game.RunUntil(() => list.DisplayedData != null && Shown(list.skillItems[0])), game.Screen);
            Assert.NotNull(list.GrayMaterial);
            Assert.Same(list.GrayMaterial, list.skillItems[0].Icon.material);
            game.Click("SkillInfoPage/SkillInfo/ActBtn");
            Assert.True(game.RunUntil(() => list.skillItems[0].Icon.material != list.GrayMaterial), game.Screen);
        }

        const string LvUp = "Panel_RoleInfo/PageGp/SkillUpLvInfoPage";
        static ZalreRenPanel.RoleInfoPage.SkillUpLvInfoPage LvUpPage() => UnityEngine.Object.FindObjectOfType<ZalreRenPanel.RoleInfoPage.SkillUpLvInfoPage>();
        static bool Shown(UnityEngine.Component c) => UnityEngine.ConsoleScreen.IsVisible(c.gameObject);

        /// <summary>Opens the level-up page's heart method tab (tab 2 of its list).</summary>
        static void OpenHeartMethods(GameSession game)
        {
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            game.Click(LvUp + "/ScrollView/toggleList_2");
            Assert.True(game.WaitFor("修为:初窥"), game.Screen);
        }

        /// <summary>With no skill to level up, the level-up page shows none of a skill's details (they lie in its skill view).</summary>
        [Fact]
        public void TheLevelUpPageWithoutSkillsShowsNoSkillDetails()
        {
            using var game = new GameSession();
            game.EnterMap("bob");
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            Assert.True(game.WaitFor("您暂时没有招式秘籍可以学习"), game.Screen);
            Assert.DoesNotMatch("SkillUpLvInfoPage/(SkillView/.*)?(LvUpBtn|XinfaLvUpBtn|AddPerSlider|MaxTipBtn)", game.Screen);
        }

        /// <summary>The companion, second in the list, has a skill to study (its red dot, 100 + 15) and the hero none:
        /// the level-up page's study button, on the heart methods' tab (empty for both), shows the dot once the
        /// companion is picked there.</summary>
        [Fact]
        public void TheLevelUpPagesStudyDotIsThePickedRoles()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p =>
            {
                p.JoinParty("PartnerConfig.ALan");
                p.Data.m_redPointMgr = new ZalreRen.Models.CoreModels.RedPointManager();
                p.Data.m_redPointMgr.m_redPointDatas.Add(new ZalreRen.Models.CoreModels.Int2 { U = 115, V = 1 });
            });
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            game.Click(LvUp + "/ScrollView/toggleList_2");
            Assert.True(game.WaitFor("您暂时没有心法可以学习"), game.Screen);
            var study = LvUpPage().ScrollView.NewSkillBtn.transform;
            Assert.Null(study.Find("RedPoint(Clone)"));

            game.Click("Panel_RoleInfo/MyCharacterListToggle/Content/CharacterToggle(Clone)[1]");

            Assert.True(game.RunUntil(() => study.Find("RedPoint(Clone)") != null, 10), game.Screen);
        }

        /// <summary>
        /// The level-up list's type tabs are one group: back on the sword arts from
        /// the heart methods, the reroll is the sword art's. The skill slots' change page's tabs too,
        /// and the skill slots. A listed skill hides the empty-list text.
        /// </summary>
        [Fact]
        public void TheSkillTypeTabsAreOneGroup()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p => { SwordArtEquipped(p); GameSession.Learned(p, "xinfa_01"); });
            OpenHeartMethods(game);
            // Only the skills show, not the level-up list's cell template.
            Assert.False(GameSession.IsVisible(LvUp + "/ScrollView/Cell"), game.Screen);
            // The reroll, a sword art's (its panel reads the sword art's levels), lies in the sword art's part.
            Assert.False(Shown(LvUpPage().WordSkillRemakeBtn), game.Screen);
            game.Click(LvUp + "/ScrollView/toggleList_0");
            Assert.Contains("[ ] toggleList_2", game.Screen);
            Assert.DoesNotContain("也许在什么什么地方", game.Screen);
            game.Click(LvUp + "/SkillView/SkillObj/WordSkillRemakeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Remake + "/RemakeBtn")), game.Screen);
            Assert.Contains("《青云剑诀》", game.Screen);
            Assert.False(GameSession.IsVisible(Remake + "/RemakeWordSkillViewObj"), game.Screen);

            game.Click(Remake + "/closeBtn");
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_4");
            game.Click(Slots + "/RoleSkills_2");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots + "/changePage/toggleList_0")), game.Screen);
            Assert.Contains("[ ] RoleSkills_0", game.Screen);
            game.Click(Slots + "/changePage/toggleList_0");
            Assert.Contains("[ ] toggleList_1  GameMapSceneCanvas/PopUI/" + Slots + "/changePage/toggleList_1", game.Screen);
            Assert.DoesNotContain("也许在什么什么地方", game.Screen);
            // Slot 3's page is the change page's fourth tab (with three tabs its tap threw).
            game.Click(Slots + "/RoleSkills_3");
            Assert.Contains("[x] toggleList_3  GameMapSceneCanvas/PopUI/" + Slots + "/changePage/toggleList_3", game.Screen);
            Assert.DoesNotContain(game.Exceptions, e => e.Contains("SkillInfoChangePage"));
        }

        /// <summary>A heart method's next level for its herbs.</summary>
        [Fact]
        public void AHeartMethodRisesALevelForItsHerbs()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { GameSession.Learned(p, "xinfa_01"); GameSession.Give(p, ("cao_02", 3)); });
            OpenHeartMethods(game);
            // None of a sword art's level-up states shows beside the heart method's button.
            var page = LvUpPage();
            Assert.False(Shown(page.LvUpBtn) || Shown(page.AddPerSlider) || Shown(page.MaxTipBtn) || Shown(page.WaitBtn), game.Screen);

            game.Click(LvUp + "/SkillView/XinfaObj/XinFaUpObj/XinfaLvUpBtn");

            Assert.True(game.WaitFor("修为:小成"), game.Screen);
            Assert.Equal(2, player.CountItem("ItemConfig.cao_02"));
        }

        /// <summary>Without the herbs the code's tip shows and nothing rises.</summary>
        [Fact]
        public void AHeartMethodWithoutItsHerbsIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => GameSession.Learned(p, "xinfa_01"));
            OpenHeartMethods(game);

            game.Click(LvUp + "/SkillView/XinfaObj/XinFaUpObj/XinfaLvUpBtn");

            Assert.True(game.WaitFor("道具不足"), game.Screen);
            Assert.Contains("修为:初窥", game.Screen);
        }

        /// <summary>The sword art learned and in the hero's first skill slot (as learning and equipping it leaves it).</summary>
        static void SwordArtEquipped(GameServer.PlayerState p)
        {
            var sword = GameSession.Learned(p, "gongfa_jian_01");
            p.MainRole.UseSkills.Add(new ZalreRen.Models.CoreModels.SkillItem { Pos = 1, EquipItem = sword });
            p.MainRole.SkillActive.Add(sword.Item);
        }

        /// <summary>Opens the level-up page on the sword art, chooses the points to train and taps the button.</summary>
        static void Train(GameSession game, int points)
        {
            if (!GameSession.IsVisible("Panel_RoleInfo"))
                game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(LvUp + "/SkillView/SkillObj/UpLvObj/LvUpBtn")), game.Screen);
            Assert.True(UnityEngine.ConsoleScreen.Set(LvUp + "/SkillView/SkillObj/UpLvObj/AddPerSlider", points.ToString(), out var error), error);
            game.Click(LvUp + "/SkillView/SkillObj/UpLvObj/LvUpBtn");
        }

        /// <summary>The equipped sword art trained for its herbs: a level at once, the next after its training time.</summary>
        [Fact]
        public void AnEquippedSwordArtIsTrainedUpTwoLevels()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { SwordArtEquipped(p); GameSession.Give(p, ("cao_01", 30)); });
            var sword = player.MainRole.Skills[0];

            Train(game, 10);
            Assert.True(game.WaitFor("领悟：《青云剑诀》 二重"), game.Screen);
            Assert.True(game.WaitFor("修为:二重"), game.Screen);
            Assert.Equal(10, player.CountItem("ItemConfig.cao_01"));
            // Each level-up state's parts show alone, and not the heart method's button (all showed at once):
            // ready to level up,
            var page = LvUpPage();
            Assert.True(game.RunUntil(() => Shown(page.LvUpBtn)), game.Screen);
            Assert.False(Shown(page.MaxTipBtn) || Shown(page.WaitBtn) || Shown(page.WaitSlider) || Shown(page.XinfaLvUpBtn), game.Screen);
            // The list holds the sword art, so its empty-list text does not show.
            Assert.DoesNotContain("您暂时没有招式秘籍可以学习", game.Screen);

            // The second level trains 3 points for 3 seconds: waiting,
            Train(game, 3);
            Assert.True(game.RunUntil(() => Shown(page.WaitBtn) && Shown(page.WaitSlider) && !Shown(page.LvUpBtn) && !Shown(page.MaxTipBtn)), game.Screen);
            Assert.True(game.WaitFor("修为:三重"), game.Screen);
            // and at the top level.
            Assert.True(game.RunUntil(() => Shown(page.MaxTipBtn) && !Shown(page.LvUpBtn) && !Shown(page.WaitBtn)), game.Screen);
            Assert.Equal(1, player.CountItem("ItemConfig.cao_01"));
            Assert.Equal(3, sword.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().WordSkills.Count);
            // The skill page's view at the top level shows its max mark, none of the level-up bars, texts and costs.
            game.Click("Panel_RoleInfo/SettingBtn");
            var view = UnityEngine.Object.FindObjectOfType<SkillInfoView>();
            Assert.True(game.RunUntil(() => Shown(view.LvUpMax)), game.Screen);
            Assert.False(Shown(view.TotalPerSlider) || Shown(view.AddPerSlider) || Shown(view.CurrPerTxt) || Shown(view.TotalPerTxt) || view.costItems.Any(Shown), game.Screen);
        }

        /// <summary>The equipped sword art one point short of its second level, raised by a won wolf fight:
        /// the level's notice and its word skill slot at once, as training gives (only the next reroll brought them).</summary>
        [Fact]
        public void ASwordArtRaisedByAFightGetsItsWordSkillSlot()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p =>
            {
                GameSession.Strengthen(p);
                SwordArtEquipped(p);
                p.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().CurrExp = 9;
            });
            WinAWolfFightWithTheSwordArt(game);

            // The client's sword art, which the reroll panel shows, has both slots, and the client has shown the
            // level-up (its notice acknowledged).
            Assert.True(game.RunUntil(() => GameSession.Data.GetRoleById(player.MainRole.Info).Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().WordSkills.Count == 2, 10), game.Screen);
            Assert.True(game.RunUntil(() => player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().IsShowed, 10), game.Screen);
        }

        /// <summary>A wolf fight won by the sword art's strike at the first wolf, then attacks.</summary>
        static void WinAWolfFightWithTheSwordArt(GameSession game)
        {
            GameSession.Data.Fight.OnChallengeFb("ZoneConfig.Wolf_01");
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);
            game.Click("Panel_Fight/SkillGroup/SkillBtns_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/EnemyAims_1/btn")), game.Screen);
            game.Click("Panel_Fight/EnemyAims_1/btn");
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
        }

        /// <summary>The same level reached by a fight after a finished timed training is recorded and
        /// its word skills refreshed once (the level-up's showing refreshed them again for the old training's end,
        /// a free roll).</summary>
        [Fact]
        public void AFightsLevelAfterATimedTrainingRefreshesTheWordSkillsOnce()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p =>
            {
                GameSession.Strengthen(p);
                SwordArtEquipped(p);
                var state = p.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();
                state.CurrExp = 9;
                // A timed training ended long ago, short of the level.
                (state.LastStartTime, state.LastEndTime, state.IsShowed) = (1, 2, true);
            });
            var state = player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();
            WinAWolfFightWithTheSwordArt(game);

            // The level reached and shown.
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return state.LvUpTimes.Count > 0 && state.IsShowed; }, 10), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Single(state.LvUpTimes);
        }

        /// <summary>Training beyond the herbs in the bag: the code's tip, nothing trained.</summary>
        [Fact]
        public void TrainingBeyondTheHerbsIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { SwordArtEquipped(p); GameSession.Give(p, ("cao_01", 5)); });

            Train(game, 10);

            Assert.True(game.WaitFor("道具不足"), game.Screen);
            Assert.Equal(5, player.CountItem("ItemConfig.cao_01"));
            Assert.Equal(0, player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().Exp);
        }

        const string Remake = "Panel_WordSkillRemake";

        /// <summary>Opens the sword art's word skill reroll from the level-up page.</summary>
        static void OpenReroll(GameSession game)
        {
            if (!GameSession.IsVisible("Panel_RoleInfo"))
                game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"青云剑\"  GameMapSceneCanvas/PopUI/" + LvUp + "/SkillView/NameTxt")), game.Screen);
            game.Click(LvUp + "/SkillView/SkillObj/WordSkillRemakeBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Remake + "/RemakeBtn")), game.Screen);
        }

        /// <summary>
        /// A sword art's word skill rerolled with one of the day's free rerolls; those used up
        /// yesterday are free again today.
        /// </summary>
        [Fact]
        public void ASkillsWordSkillIsRerolledForFree()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { GameSession.Learned(p, "gongfa_jian_01"); p.Data.TodayFreeRemakeWordSkill = 3; p.Cache.SetKeyData("WordSkillDay", Today - 1); });
            // The empty heart method list tapped and left first: the reroll button shows again with the sword art (it
            // stayed hidden).
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            game.Click(LvUp + "/ScrollView/toggleList_2");
            Assert.True(game.WaitFor("您暂时没有心法可以学习"), game.Screen);
            game.Click(LvUp + "/ScrollView/toggleList_0");
            OpenReroll(game);
            Assert.Contains("今日免费:3/3", game.Screen);
            // The lock's explanation shows through its tip button alone (its text and close button showed
            // from the start).
            Assert.DoesNotContain("时可锁定词条", game.Screen);
            game.Click(Remake + "/TipBtn");
            Assert.True(game.WaitFor("时可锁定词条"), game.Screen);
            game.Click(Remake + "/DescTipObj/TipCloseBtn");
            Assert.DoesNotContain("时可锁定词条", game.Screen);

            game.Click(Remake + "/RemakeBtn");

            Assert.True(game.WaitFor("今日免费:2/3"), game.Screen);
            Assert.Equal(1, player.Data.TodayFreeRemakeWordSkill);
        }

        /// <summary>With the day's free rerolls used up before the login and no money the server refuses.</summary>
        [Fact]
        public void ARerollBeyondTheFreeOnesNeedsItsPrice()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { GameSession.Learned(p, "gongfa_jian_01"); p.Data.TodayFreeRemakeWordSkill = 3; p.Cache.SetKeyData("WordSkillDay", Today); });
            OpenReroll(game);
            // The login is told the day's count the server keeps (the panel read 3/3).
            Assert.True(game.WaitFor("今日免费:0/3"), game.Screen);
            var words = player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().WordSkills.ToList();

            game.Click(Remake + "/RemakeBtn");

            Assert.True(game.WaitFor("道具不足"), game.Screen);
            Assert.Equal(words, player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().WordSkills);
        }

        static int Today => (int)(System.DateTime.UtcNow - System.DateTime.UnixEpoch).TotalDays;

        /// <summary>
        /// The sword art at its second level with two word skills neither slot's pool rolls (the
        /// first slot rolls attack words, the second defence or none), so a reroll changes each.
        /// </summary>
        static void TwoWordSkills(GameServer.PlayerState p)
        {
            var sword = GameSession.Learned(p, "gongfa_jian_01");
            var state = sword.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();
            state.CurrExp = 10;
            sword.RefreshWordSkill(new System.Collections.Generic.List<int> { 0 });
            state.WordSkills[0] = "SkillConfig.Word_Def_01";
            state.WordSkills[1] = "SkillConfig.Word_Atk_02";
        }

        static System.Collections.Generic.List<string> Words(GameServer.PlayerState p)
            => p.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>().WordSkills;

        const string FirstLock = "GameMapSceneCanvas/PopUI/" + Remake + "/RemakeWordSkillViewParent/RemakeWordSkillViewObj(Clone)/LockToggle";

        /// <summary>The first word skill locked, the reroll paid for the lock: only the second changes.</summary>
        [Fact]
        public void ALockedWordSkillStaysThroughTheReroll()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { TwoWordSkills(p); GameSession.Give(p, ("moneny", 200)); });
            OpenReroll(game);

            game.Click(FirstLock);
            Assert.True(game.WaitFor(" X200"), game.Screen);
            game.Click(Remake + "/RemakeBtn");

            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.moneny") == 0), game.Screen);
            Assert.Equal("SkillConfig.Word_Def_01", Words(player)[0]);
            Assert.NotEqual("SkillConfig.Word_Atk_02", Words(player)[1]);
            // A locked reroll is never one of the free ones.
            Assert.True(game.WaitFor("今日免费:3/3"), game.Screen);
        }

        /// <summary>A locked reroll without the lock's price: the tip, the words unchanged.</summary>
        [Fact]
        public void ALockedRerollWithoutItsPriceIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { TwoWordSkills(p); GameSession.Give(p, ("moneny", 150)); });
            OpenReroll(game);

            game.Click(FirstLock);
            game.Click(Remake + "/RemakeBtn");

            Assert.True(game.WaitFor("道具不足"), game.Screen);
            Assert.Equal(new[] { "SkillConfig.Word_Def_01", "SkillConfig.Word_Atk_02" }, Words(player));
            Assert.Equal(150, player.CountItem("ItemConfig.moneny"));
        }

        /// <summary>A pill loaded into the sword art's item slot from its tip, the loadout confirmed.</summary>
        [Fact]
        public void APillIsLoadedIntoTheSkillsSlot()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p =>
            {
                var sword = GameSession.Learned(p, "gongfa_jian_01");
                p.MainRole.UseSkills.Add(new ZalreRen.Models.CoreModels.SkillItem { Pos = 1, EquipItem = sword });
                GameSession.Give(p, ("dan_hp_02", 3));
            });
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_4", "SkillSettingPage");
            // The equipped sword art's tip shows its two item slots.
            game.Click(Slots + "/RoleSkills_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/skillGroup/skills_1/btn")), game.Screen);
            game.Click("Panel_SkillTip/skillGroup/skills_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/TipBag/itemLayer/bagItemPrefab/btn")), game.Screen);
            // Only the pills show, not the cell template.
            Assert.False(GameSession.IsVisible("Panel_SkillTip/TipBag/bagItemPrefab"), game.Screen);
            game.Click("Panel_SkillTip/TipBag/itemLayer/bagItemPrefab/btn");
            game.Click("Panel_SkillTip/TipBag/PutBtn");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/skillGroup/skills_0/num")), game.Screen);
            Assert.Contains("\"3\"  GameMapSceneCanvas/PopUI/Panel_SkillTip/skillGroup/skills_0/num", game.Screen);
            Assert.Equal(0, player.CountItem("ItemConfig.dan_hp_02"));
            var slot = player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillSlotProperties>().Items.Single();
            Assert.Equal("ItemConfig.dan_hp_02", slot.Items[0].Item);
            // The next slot's bag lists no stack already put (the put one stayed listed and picked).
            game.Click("Panel_SkillTip/skillGroup/skills_1/btn");
            Assert.DoesNotContain("Panel_SkillTip/TipBag/itemLayer/", game.Screen);

            game.Click("Panel_SkillTip/btnGroup/okBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_SkillTip")), game.Screen);
        }

        /// <summary>A slot's item bag of 17 pill stacks has two pages; the second shows the 17th stack
        /// alone (it counted one page and showed the first page's items only).</summary>
        [Fact]
        public void TheSlotsItemBagPagesToItsLastStack()
        {
            using var game = new GameSession();
            game.EnterMap("bob", p =>
            {
                var sword = GameSession.Learned(p, "gongfa_jian_01");
                p.MainRole.UseSkills.Add(new ZalreRen.Models.CoreModels.SkillItem { Pos = 1, EquipItem = sword });
                GameSession.Give(p, ("yao_hp_01", 16 * 20 + 7));
            });
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_4", "SkillSettingPage");
            game.Click(Slots + "/RoleSkills_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SkillTip/skillGroup/skills_0/btn")), game.Screen);
            game.Click("Panel_SkillTip/skillGroup/skills_0/btn");
            Assert.True(game.WaitFor("1/2"), game.Screen);
            game.Click("Panel_SkillTip/TipBag/DownBtn");
            Assert.True(game.WaitFor("2/2"), game.Screen);
            Assert.Contains("\"7\"  GameMapSceneCanvas/PopUI/Panel_SkillTip/TipBag/itemLayer/bagItemPrefab/", game.Screen);
            Assert.DoesNotContain("\"20\"", game.Screen);
        }

        const string SkillInfo = "Panel_RoleInfo/PageGp/SkillInfoPage/SkillInfo";
        static string RoutineView() => UnityEngine.ConsoleScreen.Find(SkillInfo + "/RoutineInfoGp/RoutineInfoV/DescTxt", out _).GetComponent<UnityEngine.UI.Text>().text;

        /// <summary>The routine book from the grocer's store, used from the bag, puts the routine into the
        /// routine bag; the routine is fitted to the sword art from the skill page's routine list, then taken off.</summary>
        [Fact]
        public void ARoutineIsFittedToTheSwordArtAndTakenOff()
        {
            using var game = new GameSession();
            var player = game.AtTheGrocer("bob", p =>
            {
                GameSession.Learned(p, "gongfa_jian_01");
                GameSession.Give(p, ("moneny", 160));
            });
            game.Buy(player, "杂货铺", "taolu_01");
            // The skill page opened before any routine is got: its routine tab button shows later all the same (it stayed hidden).
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("Panel_RoleInfo/closeBtn");
            game.OpenBag();
            game.TapItem("taolu_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Data.RoutineBag.Count == 1; }), game.Screen);
            Assert.Equal(0, player.CountItem("ItemConfig.taolu_01"));
            var routine = player.Data.RoutineBag[0];
            Assert.Equal("SkillConfig.Routine_01", routine.Skilld);
            game.Click("Panel_Bag/closeBtn");
            game.RunUntil(() => !GameSession.IsVisible("Panel_Bag"), 3);
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            // The sword art's routine tab lists the routines; its button opens the routine list. One tab's
            // parts show at a time (both showed at once).
            var view = UnityEngine.Object.FindObjectOfType<SkillInfoView>();
            Assert.True(game.RunUntil(() => UnityEngine.ConsoleScreen.IsVisible(view.LvUpBtn.gameObject)), game.Screen);
            // Ready to level up: the wait group's speed-up button and bar hide with it; the view has its two tabs only.
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(view.SpeedUpBtn.gameObject) || UnityEngine.ConsoleScreen.IsVisible(view.WaitSlider.gameObject), game.Screen);
            Assert.DoesNotContain(SkillInfo + "/ViewBtns_2", game.Screen);
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(view.RoutineInfoV.ViewBtn.gameObject), game.Screen);
            game.Click(SkillInfo + "/ViewBtns_1");
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(view.LvUpBtn.gameObject), game.Screen);
            game.Click(SkillInfo + "/RoutineInfoGp/RoutineInfoV/ViewBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoutineList/ActiveGp/RoutineBagItem(Clone)")), game.Screen);
            // Only the routines show, not the entry template, which threw when tapped.
            Assert.False(GameSession.IsVisible("Panel_RoutineList/RoutineBagItem"), game.Screen);
            game.Click("Panel_RoutineList/ActiveGp/RoutineBagItem(Clone)");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoutineBagSkillTip/okBtn")), game.Screen);
            Assert.Contains("连环三式", game.Screen);

            game.Click("Panel_RoutineBagSkillTip/okBtn");
            Assert.True(game.RunUntil(() => routine.UseSkillEqItem == "ItemConfig.gongfa_jian_01"), game.Screen);
            Assert.True(game.WaitFor("卸下"), game.Screen);
            // The sword art's routine view shows it at once, and drops it once taken off.
            Assert.True(game.RunUntil(() => RoutineView().Contains("连环三式")), game.Screen);

            game.Click("Panel_RoutineBagSkillTip/okBtn");
            Assert.True(game.RunUntil(() => routine.UseSkillEqItem == ""), game.Screen);
            Assert.True(game.RunUntil(() => RoutineView() == ""), game.Screen);

            // Taken off, it can be fitted again (the button kept 卸下).
            Assert.True(game.RunUntil(() => UnityEngine.ConsoleScreen.Find("Panel_RoutineBagSkillTip/okBtn", out _).GetComponentInChildren<UnityEngine.UI.Text>().text == "装备"), game.Screen);
            game.Click("Panel_RoutineBagSkillTip/okBtn");
            Assert.True(game.RunUntil(() => routine.UseSkillEqItem == "ItemConfig.gongfa_jian_01"), game.Screen);
        }
    }
}
