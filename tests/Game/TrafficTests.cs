using System.Linq;
using UnityEngine.UI;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The ferry's talk ends in a ChangeTraffic node (the boat is recorded where the
    /// player boards, the player is carried to the well), and the main panel's leave button puts the
    /// player back where the boat was boarded.
    /// </summary>
    [Collection("PlayerLoop")]
    public class TrafficTests
    {
        [Fact]
        public void TheFerryCarriesThePlayerAndLeavingTheBoatReturnsToTheLanding()
        {
            using var game = new GameSession();
            var p = game.EnterMap("sailor");
            game.TalkThrough();
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            var ferry = MapManager.Instance.mapNormalManager.MapBlocks.First(b => b.BlockInfo.ExInfo?.Event.Any(e => e.Name == "渡口") == true);
            var well = MapManager.Instance.mapKeyPosManager.MapBlocks.First(b => b.BlockInfo.Key == "Pos_Well").mapPos;

            game.TapCell(ferry.mapPos);
            Button board = null;
            Assert.True(game.RunUntil(() => player.mapPos == ferry.mapPos && (board = ferry.GetComponentsInChildren<Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.GetComponentInChildren<Text>()?.text == "渡口")) != null, 15), game.Screen);
            var landing = player.mapPos;
            game.Click(UnityEngine.ConsoleScreen.PathOf(board.gameObject));
            Assert.True(game.WaitFor("客官要坐船去古井那头吗？", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");
            // The boarding line shows before the boat casts off.
            Assert.True(game.WaitFor("你登上了小船。", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/leaveTraffic") && !MapManager.Instance.IsInit && player.mapPos == well, 15), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(ZalreRen.Models.CoreModels.TrafficType.Ship, p.Data.Traffics.Type);

            // After a login while riding, leaving still returns to the landing.
            game.LogInAgain("sailor");
            player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/leaveTraffic") && !MapManager.Instance.IsInit, 15), game.Screen);
            game.Click("Panel_MainUI/leaveTraffic");

            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_MainUI/leaveTraffic") && player.mapPos == landing, 10), game.Screen);
            // The button hides before the server has the leave request, so its state is waited for.
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.Data.Traffics.Type == ZalreRen.Models.CoreModels.TrafficType.OutsideScene; }, 10), game.Screen);
        }
    }
}
