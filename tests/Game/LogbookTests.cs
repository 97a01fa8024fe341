using System.Linq;
using Melvitor;
using UnityEngine;
using Xunit;
using ZalreRen.Models.MonsterModel;

namespace Tests.Game
{
    /// <summary>
    /// The monster logbook and its compass. Nothing in the first commit opens the
    /// logbook: the test shows it as its opener would. An element icon is dragged onto the compass
    /// as a finger drags it (the console's drag).
    /// </summary>
    [Collection("PlayerLoop")]
    public class LogbookTests
    {
        [Fact]
        public void TheCompassLocatesALogbookMonsterForItsItem()
        {
            using var game = new GameSession();
            lock (game.Host.World.Lock) GameSession.Give(game.CreatedPlayer("tracker"), ("luopan_01", 1));
            var p = game.EnterMap("tracker");
            game.TalkThrough();

            UIManager.Instance.Show(ZalreRenPanel.MonsterLogbookPanel.Name);
            Assert.True(game.WaitFor("去定位", 10), game.Screen);
            // The count of today's entries and the time to the next day's (the game config's refresh time).
            Assert.True(game.WaitFor("后新魔物出现)", 10), game.Screen);
            var place = Object.FindObjectsOfType<MonsterLogbookPosItem>().First(o => o.isActiveAndEnabled && o.DisplayedData != null);
            var entry = place.DisplayedData;
            game.Click(ConsoleScreen.PathOf(place.ClickMask.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.MonsterLogbookCompassPanel.Name), 10), game.Screen);

            // The water icon (the wolves' element) dropped on the compass locates the monster.
            var compass = Object.FindObjectOfType<MonsterLogbookCompassView>();
            var water = Object.FindObjectsOfType<MonsterLogbookCompassToolObj>().First(o => o.EleType == 2);
            Assert.True(ConsoleScreen.Drag(ConsoleScreen.PathOf(water.gameObject), ConsoleScreen.PathOf(compass.gameObject), out var error), error);
            Assert.True(compass.DisplayedData.IsActive, game.Screen);

            // Closing the compass keeps the location on the server (SetMonsterLogbookActive),
            // which takes the compass item.
            game.Click(ZalreRenPanel.MonsterLogbookCompassPanel.Name + "/closeBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.MonsterLogbook.Any(o => o.ItemIndex == entry.ItemIndex && o.IsActive); }, 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, p.CountItem("ItemConfig.luopan_01"));
            var name = DataStorageName(entry);
            Assert.True(game.WaitFor(name, 10), game.Screen);
        }

        /// <summary>
        /// The logbook's forest wolf stands on the map (its logbook place, a zone of the logbook's type):
        /// a won fight there ends on the logbook's fight-end panel, whose close leaves the fight, with
        /// nothing thrown; the reward's notice shows once, and the map's next notice shows.
        /// </summary>
        [Fact]
        public void AFightAtTheLogbooksPlaceEndsOnTheLogbooksPanel()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("wolfer");
            game.EnterMap("wolfer", GameSession.Strengthen);
            game.TalkThrough();
            var place = DataStorage.GetObject<MonsterLogbookInfo>("MonsterLogbookConfig.Wolf_01").PosList[0];
            var wolf = MapManager.Instance.monsterPosManager.MapBlocks.First(b => b.BlockInfo.LocationIndex == place.Index);
            game.TapCell(wolf.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntil(() => GameSession.IsVisible(ZalreRenPanel.MonsterLogbookFightEndPanel.Name)), game.Screen);
            // The reward's notice shows once in the fight: the fight keeps its own notice panel, not the map's.
            Assert.True(game.WaitFor("铜钱x20", 5), game.Screen);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Screen, "\"铜钱x20\"  FightSceneCanvas/"));
            // The killing blow's hit animation ends after the fight's units were cleared.
            game.RunUntil(() => false, 1);
            game.Click(ZalreRenPanel.MonsterLogbookFightEndPanel.Name + "/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Empty(game.Exceptions);
            // The map's notice panel is still the map's: the next gain on the map shows its notice.
            game.TakeTheWellsPurse(p);
            Assert.True(game.WaitFor("铜钱x30", 10), game.Screen);
        }

        /// <summary>
        /// A fight lost there closes the logbook's panel at once, and the fight is left all the same.
        /// </summary>
        [Fact]
        public void AFightLostAtTheLogbooksPlaceIsLeft()
        {
            using var game = new GameSession();
            game.CreatedPlayer("wolfbait");
            // The hero comes with 1 HP, no attack and no dodge: the wolf wins whoever strikes first.
            game.EnterMap("wolfbait", p =>
            {
                foreach (var c in p.PartyCharacters())
                {
                    c.DrugAddAttr.Atk -= 1000;
                    c.DrugAddAttr.MissRate -= 10000;
                    c.NeedReCalcAllAttr();
                    c.CurHp = 1;
                }
            });
            game.TalkThrough();
            var place = DataStorage.GetObject<MonsterLogbookInfo>("MonsterLogbookConfig.Wolf_01").PosList[0];
            var wolf = MapManager.Instance.monsterPosManager.MapBlocks.First(b => b.BlockInfo.LocationIndex == place.Index);
            game.TapCell(wolf.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntilTheFightEnds(120), game.Screen);
            Assert.True(game.WaitFor("你在客栈醒来，伤势已无大碍。"), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        static string DataStorageName(ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem entry) => entry.GetInfoObject().PosList[entry.PosIndex].PosName;
    }
}
