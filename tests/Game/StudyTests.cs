using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Studying at a place (参悟), with an NPC (研习) and sect meditation.
    /// </summary>
    [Collection("PlayerLoop")]
    public class StudyTests
    {
        /// <summary>
        /// The well's 参悟 event opens the study at 观瀑石; more herbs than the bag holds
        /// show their row's wait (a minute reads 1分0秒) and, on starting, the code's tip; two herbs start the study; once its wait is over the study
        /// reopened shows its end and the reward is given, and the place opened again offers a new study.
        /// </summary>
        [Fact]
        public void StudyingAtAPlaceTakesTheHerbsAndGivesTheRewardAfterTheWait()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("studier");
            GameSession.Give(p, ("cao_01", 6));
            game.EnterMap("studier");
            game.TalkThrough();

            OpenStudy(game);
            Assert.Contains("\"观瀑石\"", game.Screen);
            Set(game, "Panel_StudyAchievement/StartView/NumSlider", "8");
            // Eight herbs fall in the place's second row, which waits a minute.
            Assert.Contains("\"1分0秒\"", game.Screen);
            game.Click("Panel_StudyAchievement/StartView/SureBtn");
            Assert.True(game.WaitFor("青灵草不足"), game.Screen);

            Set(game, "Panel_StudyAchievement/StartView/NumSlider", "2");
            game.Click("Panel_StudyAchievement/StartView/SureBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_StudyAchievement/IngView/TimeTxt")), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(4, p.CountItem("ItemConfig.cao_01"));

            // The study's wait (3 s); then the player comes back to the place.
            game.RunUntil(() => false, 3.5);
            game.Click("Panel_StudyAchievement/closeBtn");
            game.RunUntil(() => !GameSession.IsVisible("Panel_StudyAchievement"), 5);
            OpenStudy(game);
            Assert.True(game.WaitFor("本次参悟完成: 获得"), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.StudyAchievementItems.Count == 0; }), game.Screen);

            // The place is studied again: reopened, it offers a new study.
            game.Click("Panel_StudyAchievement/closeBtn");
            game.RunUntil(() => !GameSession.IsVisible("Panel_StudyAchievement"), 5);
            OpenStudy(game);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_StudyAchievement/StartView/SureBtn")), game.Screen);
        }

        /// <summary>
        /// The grocer studies recipes (研习配方) once the function is open: it opens on getting
        /// his herb in play (given on the server, as a gathering gives it by chance). An herb he cannot
        /// study shows the code's tip (the study's cells wake without faults); his herb's stack of three is picked
        /// and one herb is handed in, as the preview counts it (the roll set to succeed), and once the study is over its result teaches the recipe, named by its own product.
        /// </summary>
        [Fact]
        public void StudyingWithAnNpcTeachesTheRecipe()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("canwu");
            GameSession.Give(p, ("cao_01", 2), ("moneny", 50));
            game.EnterMap("canwu");
            game.TalkThrough();
            lock (game.Host.World.Lock)
                p.ChangeBag(c => p.AddItem("ItemConfig.cao_02", 3, c));
            // The grocer's first talk gives the main quest; the next one offers his services.
            var grocer = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == "李掌柜");
            game.TapCell(grocer.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 10), game.Screen);
            game.TalkThrough();
            game.TapCell(grocer.mapPos);
            Assert.True(game.WaitFor("研习配方", 10), game.Screen);
            game.Click(OptionPath(game, "研习配方"));
            Assert.True(game.WaitFor("李掌柜-可研习物品"), game.Screen);
            Assert.Empty(game.Exceptions);
            // Only the studied items show, not the card template.
            Assert.False(GameSession.IsVisible("Panel_Canwu/CanwuItemPrefab"), game.Screen);

            HandIn(game, "cao_01", "李掌柜对此物无从研习。");
            Assert.True(game.WaitFor("李掌柜对此物无从研习。"), game.Screen);
            game.Click("Panel_Canwu/InfoView/InfoCg/ClearBtn");
            Assert.True(game.WaitFor("请放入要研习的物品。"), game.Screen);

            // A slot tapped while the picker shows opens it again; the pick put
            // back, it lists each stack once.
            game.Click("Panel_Canwu/InfoView/canwuSelectItems_0/Btn");
            int Stacks() => Object.FindObjectsOfType<CanwuSelectViewItem>().Count(c => c.isActiveAndEnabled && c.DisplayedData != null);
            var stacks = 0;
            Assert.True(game.RunUntil(() => (stacks = Stacks()) > 0), game.Screen);
            // A cell shows its tip only while held: none before, the herb's during a hold, none after.
            Assert.DoesNotContain(Object.FindObjectsOfType<CanwuSelectViewItem>(), c => ConsoleScreen.IsVisible(c.Tip.gameObject));
            var held = Object.FindObjectsOfType<CanwuSelectViewItem>().First(c => c.isActiveAndEnabled && c.DisplayedData?.Item == "ItemConfig.cao_01");
            var press = new UnityEngine.EventSystems.PointerEventData(null);
            UnityEngine.EventSystems.ExecuteEvents.Execute(held.gameObject, press, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
            Assert.True(game.RunUntil(() => ConsoleScreen.IsVisible(held.Tip.ItemTipView.gameObject), 3), game.Screen);
            UnityEngine.EventSystems.ExecuteEvents.Execute(held.gameObject, press, UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
            Assert.False(ConsoleScreen.IsVisible(held.Tip.gameObject), game.Screen);
            Assert.True(game.Exceptions.Count == 0, string.Join("\n", game.Exceptions));
            game.Click(ConsoleScreen.PathOf(Object.FindObjectsOfType<CanwuSelectViewItem>().First(c => c.isActiveAndEnabled && c.DisplayedData?.Item == "ItemConfig.cao_01").gameObject));
            game.Click("Panel_Canwu/InfoView/SelectView/PutBtn");
            game.Click("Panel_Canwu/InfoView/canwuSelectItems_1/Btn");
            game.Click("Panel_Canwu/InfoView/InfoCg/ClearBtn");
            game.RunUntil(() => false, 0.5);
            Assert.Equal(stacks, Stacks());
            game.Click("Panel_Canwu/InfoView/SelectView/SureBtn");

            GameServer.Features.Study.Rng = new SureRoll();
            HandIn(game, "cao_02", "李掌柜对此物了然于胸。");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.cao_02") == 2; }), game.Screen);
            GameServer.Features.Study.Rng = new System.Random();
            // The study waits the minute its preview shows (the herb's 1分, game minutes); the test
            // does not wait it: the server's study then ends and the grocer's record goes out again.
            Assert.True(game.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(game.Screen, "预计剩余时间: 5\\d秒")), game.Screen);
            lock (game.Host.World.Lock)
            {
                var npc = p.GetOrMakeCharacter("NpcConfig.LiZhangGui");
                ((ZalreRen.Models.CoreModels.PlayerNpcItem)npc.ExInfo).CanwuResult.EndTime = System.DateTime.UtcNow;
                p.Push(new ZalreRen.Models.CoreModels.CharacterUpsertNotify { Character = npc });
            }
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Canwu/InfoView/ResultCg/ResultBtn"), 15), game.Screen);
            game.Click("Panel_Canwu/InfoView/ResultCg/ResultBtn");
            Assert.True(game.WaitFor("研习有成，习得清瘴丸的配方。"), game.Screen);
            Assert.True(game.WaitFor("解锁新配方-清瘴丸"), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Contains(p.Data.Recipes, r => r.RecipeId == "RecipeConfig.JieDuWan");
            // The herb he has studied is refused with its notice.
            game.Click("Panel_CanwuResult/closeBtn");
            HandIn(game, "cao_02", "李掌柜已研习过此物。");
        }

        /// <summary>
        /// The grocer's study under way, opened again twice, still shows the herb handed in
        /// (the second opening emptied the running study's items, and its timer threw each second).
        /// </summary>
        [Fact]
        public void AStudyUnderWayOpenedAgainKeepsItsHerb()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("canwu2");
            GameSession.Give(p, ("moneny", 50));
            game.EnterMap("canwu2");
            game.TalkThrough();
            lock (game.Host.World.Lock)
                p.ChangeBag(c => p.AddItem("ItemConfig.cao_02", 3, c));
            var grocer = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == "李掌柜");
            game.TapCell(grocer.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 10), game.Screen);
            game.TalkThrough();
            for (int i = 0; i < 3; i++)
            {
                game.TapCell(grocer.mapPos);
                Assert.True(game.WaitFor("研习配方", 10), game.Screen);
                game.Click(OptionPath(game, "研习配方"));
                Assert.True(game.WaitFor("李掌柜-可研习物品"), game.Screen);
                if (i == 0)
                    HandIn(game, "cao_02", "李掌柜对此物了然于胸。");
                Assert.True(game.RunUntil(() => game.Screen.Contains("预计剩余时间")), game.Screen);
                game.RunUntil(() => false, 1.5);
                game.Click("Panel_Canwu/closeBtn");
                game.RunUntil(() => !GameSession.IsVisible("Panel_Canwu"), 5);
            }
            Assert.True(game.Exceptions.Count == 0, string.Join("\n", game.Exceptions));
        }

        /// <summary>
        /// The meditation room on the map: meditating costs its herb and gives the hero
        /// experience when the bubbles are over (the untouched bubbles end by themselves);
        /// one use of the day is gone; without the herb the next one shows the code's tip.
        /// </summary>
        [Fact]
        public void MeditatingCostsTheHerbAndGivesExperience()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("meditator");
            // A hero of the second level.
            p.MainRole.Lv = 2;
            GameSession.Give(p, ("cao_01", 1));
            game.EnterMap("meditator");
            game.TalkThrough();
            int exp;
            lock (game.Host.World.Lock)
                exp = p.MainRole.LvExp;

            TakeMapEvent(game, "打坐");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SectMeditation/StartBtn")), game.Screen);
            Assert.True(game.WaitFor("当前角色剩余次数: <color=#00FF14>3/3</color>"), game.Screen);
            game.Click("Panel_SectMeditation/StartBtn");
            Assert.True(game.WaitFor("当前角色剩余次数: <color=#00FF14>2/3</color>", 30), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, p.CountItem("ItemConfig.cao_01"));
                Assert.True(p.MainRole.LvExp > exp, "no experience");
            }

            game.Click("Panel_SectMeditation/StartBtn");
            Assert.True(game.WaitFor("消耗不足"), game.Screen);
        }

        /// <summary>
        /// A new hero meditates too: the herb is spent and the cost shows it (the server
        /// sends the meditated role again, which redraws the panel); its attributes come with it, so
        /// the stamina cap stays.
        /// </summary>
        [Fact]
        public void ANewHerosMeditationShowsTheHerbSpent()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("sitter");
            GameSession.Give(p, ("cao_01", 3));
            game.EnterMap("sitter");
            game.TalkThrough();

            TakeMapEvent(game, "打坐");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SectMeditation/StartBtn")), game.Screen);
            Assert.True(game.WaitFor(">3</color>/1"), game.Screen);
            game.Click("Panel_SectMeditation/StartBtn");
            Assert.True(game.WaitFor("当前角色剩余次数: <color=#00FF14>2/3</color>", 30), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(2, p.CountItem("ItemConfig.cao_01"));
            Assert.True(game.WaitFor(">2</color>/1", 5), game.Screen);
            int max;
            lock (game.Host.World.Lock) max = p.MaxStamina;
            Assert.True(game.RunUntil(() => GameSession.Data.MaxStamina == max, 5), GameSession.Data.MaxStamina + " for " + max);
        }

        /// <summary>A roll that always succeeds.</summary>
        class SureRoll : System.Random
        {
            public override int Next(int maxValue) => 0;
        }

        /// <summary>Puts the bag's stack of the item in the grocer's study, sees its tip (the chance or the refusal) and starts it.</summary>
        static void HandIn(GameSession game, string item, string tip)
        {
            game.Click("Panel_Canwu/InfoView/canwuSelectItems_0/Btn");
            Assert.True(game.RunUntil(() => Object.FindObjectsOfType<CanwuSelectViewItem>().Any(c => c.isActiveAndEnabled && c.DisplayedData?.Item == "ItemConfig." + item)), game.Screen);
            var cell = Object.FindObjectsOfType<CanwuSelectViewItem>().First(c => c.isActiveAndEnabled && c.DisplayedData?.Item == "ItemConfig." + item);
            game.Click(ConsoleScreen.PathOf(cell.gameObject));
            game.Click("Panel_Canwu/InfoView/SelectView/PutBtn");
            game.Click("Panel_Canwu/InfoView/SelectView/SureBtn");
            Assert.True(game.WaitFor(tip), game.Screen);
            game.Click("Panel_Canwu/InfoView/InfoCg/SureBtn");
        }

        /// <summary>Walks to the map place that offers the event and takes it.</summary>
        static void TakeMapEvent(GameSession game, string name)
        {
            var place = Object.FindObjectsOfType<IxmeNo.MapNormalContrl>().First(n => n.BlockInfo?.ExInfo?.Event?.Any(e => e.Name == name) == true);
            game.TapCell(place.mapPos);
            Button button = null;
            Assert.True(game.RunUntil(() => (button = place.btnGp.GetComponentsInChildren<Button>().FirstOrDefault(b => b.GetComponentInChildren<Text>()?.text == name)) != null
                && GameSession.IsVisible(ConsoleScreen.PathOf(button.gameObject)), 20), game.Screen);
            game.Click(ConsoleScreen.PathOf(button.gameObject));
        }

        /// <summary>The console path of the talk's option that shows the text.</summary>
        static string OptionPath(GameSession game, string text)
        {
            foreach (var line in game.Screen.Split('\n'))
                if (line.Contains("\"" + text + "\"") && line.Contains("Panel_Talk/OptionGp/"))
                    return line.Substring(line.LastIndexOf(' ') + 1);
            throw new System.InvalidOperationException("no option " + text + "\n" + game.Screen);
        }

        static void OpenStudy(GameSession game)
        {
            TakeMapEvent(game, "参悟");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_StudyAchievement")), game.Screen);
        }

        static void Set(GameSession game, string path, string value)
        {
            Assert.True(ConsoleScreen.Set(path, value, out var error), error);
            game.RunUntil(() => false, 0.1);
        }
    }
}
