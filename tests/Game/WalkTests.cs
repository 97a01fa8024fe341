using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Walking on the map. The tap's caller is the first commit's MapBehaviour.Update
    /// (a mouse-up on the map); the console screen's `tap x y` gives it. The story prologue opens the
    /// talk panel on map entry; the player clicks through it first.
    /// </summary>
    [Collection("PlayerLoop")]
    public class WalkTests
    {
        static PlayerContrl EnterAndCloseTalk(GameSession game)
        {
            game.TalkThrough();
            return MapManager.Instance.Player.GetComponent<PlayerContrl>();
        }

        [Fact]
        public void TappingACellWalksThereAndReportsThePositionToTheServer()
        {
            using var game = new GameSession();
            var p = game.EnterMap("walker");
            var player = EnterAndCloseTalk(game);
            var start = player.mapPos;

            game.TapCell(start + new Vector3Int(3, 0, 0));

            // The walk ends with MapModelSender.SendUpdateMapPosition: the server keeps the new cell
            // (U is the cell's x plus half the map width plus 1) and counts the steps.
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.StaminaSteps > 0; }, 10), game.Screen);
            // The walk to the right ends on the tapped cell itself.
            Assert.Equal(start + new Vector3Int(3, 0, 0), player.mapPos);
            lock (game.Host.World.Lock)
                Assert.Equal(player.mapPos.x + MapManager.Instance.MapSize.x / 2 + 1, p.Cache.CurrentMapData.CharacterU);
        }

        [Fact]
        public void AWalkWithNoStaminaIsRefused()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("tired");
            lock (game.Host.World.Lock) p.Data.Stamina.Value = 0;
            game.EnterMap("tired");
            var player = EnterAndCloseTalk(game);
            var start = player.mapPos;

            game.TapCell(start + new Vector3Int(3, 0, 0));

            Assert.True(game.WaitFor("体力不足"), game.Screen);
            game.RunUntil(() => false, 1);
            Assert.Equal(start, player.mapPos);
        }

        /// <summary>
        /// A walk that uses the last stamina up knocks the player out: the player wakes with half
        /// the stamina cap, the cap the client reckons (the stored maximum and the role's PsMax).
        /// The first time, the tip's mask shows the no-stamina help; closing it carries the player
        /// to the inn, where he wakes with its talk and the server keeps him.
        /// </summary>
        [Fact]
        public void AWalkThatUsesTheLastStaminaUpWakesThePlayerWithHalfTheCap()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("spent");
            lock (game.Host.World.Lock) p.Data.Stamina.Value = 1;
            game.EnterMap("spent");
            var player = EnterAndCloseTalk(game);

            // Ten steps cost one stamina (StaminaCostInfo Move).
            game.TapCell(player.mapPos + new Vector3Int(6, 0, 0));
            game.RunUntil(() => false, 5);
            game.TapCell(player.mapPos + new Vector3Int(-6, 0, 0));

            Assert.True(game.RunUntil(() => ConsoleScreen.Find("Panel_MainUI/strongTx", out _).GetComponent<UnityEngine.UI.Text>().text == "100/200", 20), game.Screen);
            game.FaintToTheInn(p);
            var inn = MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Inn").mapPos;
            lock (game.Host.World.Lock)
                Assert.Equal(inn.x + MapManager.Instance.MapSize.x / 2 + 1, p.Cache.CurrentMapData.CharacterU);
        }
    }
}
