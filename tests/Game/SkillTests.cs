using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Jobs 36-40: martial skills (功法) and heart methods (心法) from the role panel's skill pages
    /// (the settings toggle opens the skills page, tab 4 the skill slots).
    /// </summary>
    [Collection("PlayerLoop")]
    public class SkillTests
    {
        const string Study = "Panel_NewStudySkill";
        const string Slots = "Panel_RoleInfo/PageGp/SkillSettingPage";

        /// <summary>Job 36: a heart method learned from its book, then put into the heart slot.</summary>
        [Fact]
        public void AHeartMethodIsLearnedFromItsBookAndEquipped()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => GameSession.Give(p, ("xinfa_01", 1), ("moneny", 100)));
            var hero = player.MainRole;
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Study + "/StudyBtn")), game.Screen);
            Assert.Contains("《吐纳心法》", game.Screen);

            game.Click(Study + "/StudyBtn");

            // The book is read (its price paid) and the list has nothing left to learn.
            Assert.True(game.WaitFor("没有可学习的招式与心法"), game.Screen);
            Assert.Contains(hero.Skills, s => s.Item == "ItemConfig.xinfa_01");
            Assert.Equal(50, player.CountItem("ItemConfig.moneny"));
            Assert.Equal(0, player.CountItem("ItemConfig.xinfa_01"));

            game.Click(Study + "/closeBtn");
            game.Click("Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/tab_4");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots)), game.Screen);
            // The empty heart slot offers the learned heart methods.
            game.Click(Slots + "/RoleSkills_4");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots + "/changePage/Scroller/Container/Cell/ChangeBtn")), game.Screen);
            game.Click(Slots + "/changePage/Scroller/Container/Cell/ChangeBtn");

            Assert.True(game.RunUntil(() => hero.XinFaSkills.Any(s => s.Pos == 4 && s.EquipItem.Item == "ItemConfig.xinfa_01")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Slots + "/SkillIcons_4")), game.Screen);
        }

        /// <summary>Job 36: a sword art whose study fee the player cannot pay: the code's tip, nothing sent.</summary>
        [Fact]
        public void AStudyBeyondThePurseIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => GameSession.Give(p, ("gongfa_jian_01", 1), ("moneny", 10)));
            game.OpenRolePage("SettingBtn", "SkillInfoPage");
            game.Click("Panel_RoleInfo/PageGp/SkillInfoPage/NewSkillBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Study + "/StudyBtn")), game.Screen);
            Assert.Contains("《青云剑诀》", game.Screen);

            game.Click(Study + "/StudyBtn");

            Assert.True(game.WaitFor("铜钱不足"), game.Screen);
            Assert.Empty(player.MainRole.Skills);
            Assert.Equal(1, player.CountItem("ItemConfig.gongfa_jian_01"));
        }

        const string LvUp = "Panel_RoleInfo/PageGp/SkillUpLvInfoPage";

        /// <summary>Opens the level-up page's heart method tab (tab 2 of its list).</summary>
        static void OpenHeartMethods(GameSession game)
        {
            game.OpenRolePage("MyInfoBar/MyInfoBtnsGp/tab_3", "SkillUpLvInfoPage");
            game.Click(LvUp + "/ScrollView/toggleList_2");
            Assert.True(game.WaitFor("修为:初窥"), game.Screen);
        }

        /// <summary>Job 37: a heart method's next level for its herbs.</summary>
        [Fact]
        public void AHeartMethodRisesALevelForItsHerbs()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => { GameSession.Learned(p, "xinfa_01"); GameSession.Give(p, ("cao_02", 3)); });
            OpenHeartMethods(game);

            game.Click(LvUp + "/XinfaLvUpBtn");

            Assert.True(game.WaitFor("修为:小成"), game.Screen);
            Assert.Equal(2, player.CountItem("ItemConfig.cao_02"));
        }

        /// <summary>Job 37: without the herbs the code's tip shows and nothing rises.</summary>
        [Fact]
        public void AHeartMethodWithoutItsHerbsIsRefused()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => GameSession.Learned(p, "xinfa_01"));
            OpenHeartMethods(game);

            game.Click(LvUp + "/XinfaLvUpBtn");

            Assert.True(game.WaitFor("道具不足"), game.Screen);
            Assert.Contains("修为:初窥", game.Screen);
        }
    }
}
