using Xunit;

namespace Tests.Game
{
    /// <summary>View a role from the main panel.</summary>
    [Collection("PlayerLoop")]
    public class RoleTests
    {
        [Fact]
        public void TheRoleButtonShowsTheHerosInfo()
        {
            using var game = new GameSession();
            game.EnterMap("bob");

            game.Click("RoleBtn");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            // The info page shows the hero's name and base attributes.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage/AttrInfo/attrTitleTxt_3")), game.Screen);
            // Only the heroes show in the character lists, not their entry template, whose tap turned the hero's off.
            Assert.False(GameSession.IsVisible("MyCharacterListToggle/CharacterToggle") || GameSession.IsVisible("ApcCharacterListToggle/CharacterToggle"), game.Screen);
            var screen = game.Screen;
            Assert.Contains("\"Hero\"  GameMapSceneCanvas/PopUI/Panel_RoleInfo/PageGp/InfoPage/NameTxt", screen);
            foreach (var attr in new[] { "生命", "攻击", "防御", "速度" })
                Assert.Contains($"\"{attr}\"", screen);
            // Its skill and equipment tabs are one group: the skill tab is on with the skills shown, the equipment tab hides them.
            Assert.Contains("[x] SkillToggle", screen);
            game.Click("Panel_RoleInfo/PageGp/InfoPage/EquipToggle");
            Assert.Contains("[ ] SkillToggle", game.Screen);
            Assert.False(GameSession.IsVisible("InfoPage/SkillModel/infoSkillItems_0"), game.Screen);

            // The detail button, whose role details are hidden till then, lists the other attributes in their order.
            Assert.False(GameSession.IsVisible(Details));
            game.Click("Panel_RoleInfo/PageGp/InfoPage/infoBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"命中\"  GameMapSceneCanvas/PopUI/" + Details + "attriPage/AttrView/")), game.Screen);
            Assert.False(GameSession.IsVisible("infoPageTips/AttrPrefs") || GameSession.IsVisible("infoPageTips/infoToolObj"), game.Screen);
            // Their details tab shows the traits in place of the attributes, and the attributes tab the attributes again.
            game.Click(Details + "BtnsGp/tab_1");
            Assert.True(game.WaitFor("体质", 5), game.Screen);
            Assert.DoesNotContain("\"命中\"", game.Screen);
            game.Click(Details + "BtnsGp/tab_0");
            Assert.True(game.WaitFor("命中", 5), game.Screen);
            Assert.DoesNotContain("\"体质\"", game.Screen);
        }

        const string Details = "Panel_RoleInfo/PageGp/InfoPage/infoPageTips/";

        static string Text(string path) => UnityEngine.ConsoleScreen.Find(path, out _)?.GetComponent<UnityEngine.UI.Text>()?.text;

        /// <summary>The hero's realm reads its kind and stage once on the main panel and the role page; the level page
        /// shows the experience towards what the level needs.</summary>
        [Fact]
        public void TheRealmAndTheLevelsExperienceReadFromTheData()
        {
            using var game = new GameSession();
            game.EnterMap("rl1", p => p.MainRole.LvExp = 30);
            Assert.True(game.RunUntil(() => Text("Panel_MainUI/RealmTx") == "炼气初期"), game.Screen);

            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => Text("Panel_RoleInfo/PageGp/InfoPage/LvNameTxt") == "炼气初期"), game.Screen);
            game.Click(Tabs + "tab_1");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"30/100\"")), game.Screen);
        }

        /// <summary>The role page's tabs are one group: the level tab turns the info tab off and shows its page alone, and
        /// one tap on the info tab brings the info page back, its tips working.</summary>
        [Fact]
        public void TheRoleTabsShowOnePageAtATime()
        {
            using var game = new GameSession();
            game.EnterMap("tabs", p => p.MainRole.DestinySkill.Add("SkillConfig.Destiny_05"));
            game.Click("RoleBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);

            game.Click(Tabs + "tab_1");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/LvPageView")), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage"));
            Assert.Contains("[ ] tab_0", game.Screen);
            game.Click(Tabs + "tab_0");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_RoleInfo/PageGp/InfoPage")), game.Screen);
            Assert.Contains("[ ] tab_1", game.Screen);

            // At this second showing the destiny tip opens with its text, its line breaks real, and closes by its own button;
            // so does the description.
            game.Click("InfoPage/DeBtn");
            Assert.True(GameSession.IsVisible("InfoPage/LeftTip"), game.Screen);
            Assert.Equal("体魄强健。\n气血+60", Text("InfoPage/LeftTip"));
            game.Click("InfoPage/LeftTip");
            Assert.False(GameSession.IsVisible("InfoPage/LeftTip"), game.Screen);
            game.Click("InfoPage/DesBtn");
            Assert.True(GameSession.IsVisible("InfoPage/DescModel"), game.Screen);
            game.Click("InfoPage/DescModel");
            Assert.False(GameSession.IsVisible("InfoPage/DescModel"), game.Screen);
        }

        const string Tabs = "Panel_RoleInfo/MyInfoBar/MyInfoBtnsGp/";
    }
}
