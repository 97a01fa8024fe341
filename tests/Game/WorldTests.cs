using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The world features (map, movement, talk, gathering, quests ...), from the start of the game.
    /// These players get their role on the server before login, so that
    /// login goes straight to the map.
    /// </summary>
    [Collection("PlayerLoop")]
    public class WorldTests
    {
        /// <summary>
        /// Login enters the player's map; its blocks are laid out from the server's map data
        /// and the main panel shows.
        /// </summary>
        [Fact]
        public void EnteringTheMapLaysOutItsBlocksAndShowsTheMainPanel()
        {
            using var game = new GameSession();
            var errors = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback record = (text, _, type) => { if (type == UnityEngine.LogType.Error) lock (errors) errors.Add(text); };
            UnityEngine.Application.logMessageReceived += record;
            try { game.EnterMap("wanda"); }
            finally { UnityEngine.Application.logMessageReceived -= record; }
            // Every character on the map has a look in the data.
            lock (errors) Assert.DoesNotContain(errors, e => e.Contains("没有形象"));

            var map = MapManager.Instance;
            Assert.Equal("MapConfig.QingShi_01", map.mapKey);
            Assert.False(map.IsInit);
            Assert.Equal(6, map.mapKeyPosManager.MapBlocks.Count);
            Assert.NotNull(map.mapKeyPosManager.GetTargetPos("Pos_Inn"));
            Assert.Contains("Panel_MainUI", game.Screen);
            // The stamina button shows the tiers' texts (filled as the panel starts).
            game.Click("Panel_MainUI/PLBtn");
            Assert.True(game.WaitFor(ZalreRen.Models.CoreModels.GameConfigInfo.Default.PL_Desc.Lv3, 5), game.Screen);
        }

        /// <summary>
        /// The next-map point of the first map leads to the pine wood (the second map),
        /// where the player stands on its entry point; the wood's point leads back to the forest.
        /// </summary>
        [Fact]
        public void TheNextMapPointLeadsToThePineWoodAndBack()
        {
            using var game = new GameSession();
            var p = game.EnterMap("rover");
            game.TalkThrough();
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();

            game.TapCell(MapManager.Instance.nextMapPointManager.MapBlocks.Single().mapPos);

            Assert.True(game.RunUntil(() => MapManager.Instance.mapKey == "MapConfig.QingShi_02" && !MapManager.Instance.IsInit
                && player.mapPos == MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Entry").mapPos && GameSession.Data.PlayerMoveEvent == null, 20), game.Screen);
            Assert.True(game.WaitFor("松林深处", 5), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal("MapConfig.QingShi_02", p.Data.CurrentMap);
            // The server keeps the entry point as the player's place there.
            Assert.True(game.ServerKeeps(p, player.mapPos), game.Screen);

            game.TapCell(MapManager.Instance.nextMapPointManager.MapBlocks.Single().mapPos);

            Assert.True(game.RunUntil(() => MapManager.Instance.mapKey == "MapConfig.QingShi_01" && !MapManager.Instance.IsInit
                && player.mapPos == MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Forest").mapPos, 20), game.Screen);
        }
    }
}
