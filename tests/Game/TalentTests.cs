using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>Unlock talents from the main panel's talent tree.</summary>
    [Collection("PlayerLoop")]
    public class TalentTests
    {
        /// <summary>
        /// With two talent points the root talent is lit (one point paid), the sword talent (two
        /// points) is refused with the code's tip, and the alchemy talent is lit and teaches its recipe.
        /// </summary>
        [Fact]
        public void TalentsAreLitForTheirPointsAndRefusedWithoutThem()
        {
            using var game = new GameSession();
            var p = game.EnterMap("talent", pl => GameSession.Give(pl, ("talentPoint", 2)));
            game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 5);
            game.TalkThrough();
            game.Click("TalentBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talent/spNum")), game.Screen);
            // The tree shows the costs of the talents to learn, not their tips' reasons (shown with a tip plate only).
            Assert.DoesNotContain("习得悟性后可习得", game.Screen);

            // Before the root talent, its two talents' tips say why they cannot be learnt (no learn button).
            foreach (var locked in new[] { "TalentConfig.Refine_01", "TalentConfig.Skill_01" })
            {
                Tap(game, locked);
                Assert.True(game.RunUntil(() => game.Screen.Contains("\"习得悟性后可习得\"  GameMapSceneCanvas/PopUI/Panel_Talent/tipsPanel/lockTips"), 5), game.Screen);
                Assert.False(GameSession.IsVisible("Panel_Talent/tipsPanel/okBtn"), game.Screen);
                // The reason shows in place of the description (hidden with its plate).
                Assert.False(UnityEngine.ConsoleScreen.IsVisible(Tip.desc.gameObject), game.Screen);
                game.Click("Panel_Talent/tipsPanel/closeBtn");
            }

            Unlock(game, "TalentConfig.Root_01");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"1\"  GameMapSceneCanvas/PopUI/Panel_Talent/spNum")), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Contains("TalentConfig.Root_01", p.Data.Talents);
            // The lit talent shows no cost.
            Assert.True(game.RunUntil(() => !UnityEngine.ConsoleScreen.IsVisible(Cell("TalentConfig.Root_01").SpTx.gameObject), 5), game.Screen);
            // Nor does its tip (the cost plate hidden with its cost), which shows its description.
            Tap(game, "TalentConfig.Root_01");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talent/tipsPanel/activateImg"), 5), game.Screen);
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(Tip.cost.gameObject), game.Screen);
            Assert.True(UnityEngine.ConsoleScreen.IsVisible(Tip.desc.gameObject), game.Screen);
            game.Click("Panel_Talent/tipsPanel/closeBtn");

            Unlock(game, "TalentConfig.Skill_01");
            Assert.True(game.WaitFor("天赋点不足"), game.Screen);
            // Its realm limit (a whole realm, 炼气) is met by the hero at 炼气初期, as its text says.
            var realm = UnityEngine.ConsoleScreen.Find("Panel_MainUI/RealmTx", out _).GetComponent<UnityEngine.UI.Text>().text;
            Assert.Equal("炼气初期", realm);
            Assert.Contains(realm, Melvitor.DataStorage.GetObject<ZalreRen.Models.TalentModels.TalentInfo>("TalentConfig.Skill_01").RealmLimitDesc);

            Unlock(game, "TalentConfig.Refine_01");
            Assert.True(game.RunUntil(() => GameSession.Data.ContainsTalent("TalentConfig.Refine_01")), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.DoesNotContain("TalentConfig.Skill_01", p.Data.Talents);
                Assert.Contains(p.Data.Recipes, r => r.RecipeId == "RecipeConfig.HuiChunDan");
            }
            Assert.Contains("\"0\"  GameMapSceneCanvas/PopUI/Panel_Talent/spNum", game.Screen);

            // Logged in again, the tree shows the lit talents and the recipe list the taught recipe.
            game.Click("Panel_Talent/closeBtn");
            game.LogInAgain("talent");
            game.Click("TalentBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talent/spNum") && GameSession.Data.ContainsTalent("TalentConfig.Refine_01")), game.Screen);
            Assert.Contains(GameSession.Data.dataCache.Data.Recipes, r => r.RecipeId == "RecipeConfig.HuiChunDan");

            // Another account lighting the alchemy talent is taught the recipe too, as the first was.
            game.Click("Panel_Talent/closeBtn");
            lock (game.Host.World.Lock)
                GameSession.Give(game.CreatedPlayer("talent2"), ("talentPoint", 2));
            game.LogInAgain("talent2");
            game.Click("TalentBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talent/spNum")), game.Screen);
            Assert.False(GameSession.Data.ContainsTalent("TalentConfig.Refine_01"));
            Unlock(game, "TalentConfig.Root_01");
            Unlock(game, "TalentConfig.Refine_01");
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Recipes.Exists(r => r.RecipeId == "RecipeConfig.HuiChunDan")), game.Screen);
        }

        /// <summary>Taps the talent's cell on the tree and its tip's learn button.</summary>
        static void Unlock(GameSession game, string talent)
        {
            Tap(game, talent);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talent/tipsPanel/okBtn"), 5), game.Screen);
            game.Click("Panel_Talent/tipsPanel/okBtn");
        }

        /// <summary>Taps the talent's cell on the tree (its tip opens).</summary>
        static void Tap(GameSession game, string talent)
        {
            var cell = Cell(talent);
            game.Click(UnityEngine.ConsoleScreen.PathOf(cell.btn.gameObject));
        }

        /// <summary>The talent tree's tip.</summary>
        static TalentTipsPanel Tip => UnityEngine.Object.FindObjectOfType<TalentTipsPanel>();

        /// <summary>The talent's cell on the tree.</summary>
        static TalentItem Cell(string talent) => UnityEngine.Object.FindObjectsOfType<TalentItem>().First(t => t.isActiveAndEnabled && t.DisplayedData?.Id == talent);
    }
}
