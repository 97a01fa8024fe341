using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Fast travel from the main panel's map button: the city map's markers, a
    /// place's tips with the fare, the fare's confirmation, then the map is loaded again with the
    /// player at the place. The courier station opens with the city's opening quest (Main_01).
    /// </summary>
    [Collection("PlayerLoop")]
    public class TravelTests
    {
        static GameServer.PlayerState Traveller(GameSession game, string user, bool stationOpen, int money)
        {
            var p = game.CreatedPlayer(user);
            lock (game.Host.World.Lock)
            {
                if (stationOpen)
                    p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_01", IsGet = true, IsGetReward = true });
                if (money > 0)
                    GameSession.Give(p, ("moneny", money));
            }
            game.EnterMap(user);
            game.TalkThrough();
            return p;
        }

        /// <summary>Opens the city map and the forest post's tips.</summary>
        static void OpenForestPost(GameSession game)
        {
            game.Click("Panel_MainUI/DirImgBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_CityMap/QingShi_Forest/btn"), 10), game.Screen);
            game.RunUntil(() => false, 0.3);
            game.Click("Panel_CityMap/QingShi_Forest/btn");
            Assert.True(game.WaitFor("本次传送将花费29文", 10), game.Screen);
        }

        /// <summary>The fare checked and charged is the fare shown (29, with the station's discount).</summary>
        [Fact]
        public void TheCourierStationTakesThePlayerToTheForestForItsFare()
        {
            using var game = new GameSession();
            var p = Traveller(game, "traveller", true, 58);
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            var forest = MapManager.Instance.mapKeyPosManager.MapBlocks.First(b => b.BlockInfo.Key == "Pos_Forest").mapPos;
            OpenForestPost(game);

            game.Click("Panel_MapTips/transferBtn");
            Assert.True(game.WaitFor("前往松林驿", 10), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");

            Assert.True(game.RunUntil(() => !MapManager.Instance.IsInit && player.mapPos == forest && GameSession.Data.PlayerMoveEvent == null, 15), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(29, p.Money);
            // The server keeps the place the trip put the player on, for the next login.
            Assert.True(game.ServerKeeps(p, forest), game.Screen);
            // The city map and the place's tips closed as the player left (UIManager.CloseAll).
            Assert.False(GameSession.IsVisible("Panel_CityMap"), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_MapTips"), game.Screen);

            // From the forest post the town is a trip of its own fare (both places were
            // one city's, and the map started every trip at the town).
            var gate = MapManager.Instance.mapKeyPosManager.MapBlocks.First(b => b.BlockInfo.Key == "Pos_Gate").mapPos;
            game.Click("Panel_MainUI/DirImgBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_CityMap/QingShi_Town/btn"), 10), game.Screen);
            game.RunUntil(() => false, 0.3);
            game.Click("Panel_CityMap/QingShi_Town/btn");
            Assert.True(game.WaitFor("本次传送将花费29文", 10), game.Screen);
            game.Click("Panel_MapTips/transferBtn");
            Assert.True(game.WaitFor("前往青石城", 10), game.Screen);
            game.Click("Panel_ConfirmTips/okBtn");
            Assert.True(game.RunUntil(() => !MapManager.Instance.IsInit && player.mapPos == gate && GameSession.Data.PlayerMoveEvent == null, 15), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, p.Money);
        }

        /// <summary>
        /// The forest's station at a level the data has no row for (its data has level 1 only):
        /// the tips and the travel button both say the data is missing, and no fee is asked.
        /// </summary>
        [Fact]
        public void AStationLevelTheDataLacksIsRefusedWithItsTip()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("unlisted");
            lock (game.Host.World.Lock) p.EnsureCity("CityConfig.Citry_02").CourierStationLv = 2;
            Traveller(game, "unlisted", true, 100);
            game.Click("Panel_MainUI/DirImgBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_CityMap/QingShi_Forest/btn"), 10), game.Screen);
            game.RunUntil(() => false, 0.3);
            game.Click("Panel_CityMap/QingShi_Forest/btn");
            Assert.True(game.WaitFor("缺少配置", 10), game.Screen);
            Assert.True(game.RunUntil(() => !ConsoleScreen.ScreenContains("缺少配置"), 10), game.Screen);

            game.Click("Panel_MapTips/transferBtn");
            Assert.True(game.WaitFor("缺少配置", 10), game.Screen);
            Assert.Empty(game.Exceptions);
            Assert.False(GameSession.IsVisible("Panel_ConfirmTips"), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(100, p.Money);
        }

        [Fact]
        public void AClosedStationAndAnEmptyPurseAreRefused()
        {
            using (var game = new GameSession())
            {
                Traveller(game, "stranger", false, 100);
                OpenForestPost(game);
                game.Click("Panel_MapTips/transferBtn");
                Assert.True(game.WaitFor("驿站没有开通不能使用传送功能", 10), game.Screen);
            }
            using (var game = new GameSession())
            {
                var p = Traveller(game, "pauper", true, 0);
                OpenForestPost(game);
                game.Click("Panel_MapTips/transferBtn");
                Assert.True(game.WaitFor("前往松林驿", 10), game.Screen);
                game.Click("Panel_ConfirmTips/okBtn");
                Assert.True(game.WaitFor("金币不足", 10), game.Screen);
                lock (game.Host.World.Lock) Assert.Equal(0, p.Money);
            }
        }
    }
}
