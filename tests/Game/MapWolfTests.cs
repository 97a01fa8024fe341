using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using ZalreRen.Models.MapModels;

namespace Tests.Game
{
    /// <summary>
    /// After the fight: the wolf of the map that was beaten lies dead for its cooldown,
    /// the other wolf of the map still stands (each wolf point has its own map monster key: the
    /// client names the point it fought by that key alone).
    /// </summary>
    [Collection("PlayerLoop")]
    public class MapWolfTests
    {
        [Fact]
        public void TheBeatenWolfOfTheMapLiesDeadAndTheOtherStands()
        {
            using var game = new GameSession();
            // A role made in role creation (with its look), strong enough that no roll turns the fight.
            game.CreatedPlayer("bob");
            var player = game.EnterMap("bob", GameSession.Strengthen);
            game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 10);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => MapManager.Instance != null && !MapManager.Instance.IsInit, 30), game.Screen);
            var wolves = MapManager.Instance.monsterPosManager.MapBlocks.ToList();
            var (fought, other) = (wolves[0], wolves[1]);
            game.TapCell(fought.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);
            Assert.True(game.RunUntil(() => player.Fight == null), game.Screen);
            // The server's push of the dead point reaches the map.
            game.RunUntil(() => false, 1);

            // The server keeps only the fought point dead.
            MapBlockMonsterExInfo Ex(int i) { lock (game.Host.World.Lock) return (MapBlockMonsterExInfo)player.Cache.CurrentMapData.FindBlock(MapLocationType.Monster, i).ExInfo; }
            Assert.True(Ex(fought.BlockInfo.LocationIndex).DeadApTime > 0);
            Assert.Equal(0, Ex(other.BlockInfo.LocationIndex).DeadApTime);

            // The client reads the fought wolf's point dead for its cooldown, the other's not, and the other still stands.
            Assert.True(fought.BlockInfo.CheckDead());
            Assert.False(other.BlockInfo.CheckDead());
            Assert.True(other.gameObject.activeInHierarchy);
            // The camera follows the player, so the wolf is in view and its dead state runs: it is
            // no longer shown; the other stays shown.
            Assert.True(game.RunUntil(() => !fought.IconGp.activeSelf, 10), game.Screen);
            Assert.True(other.IconGp.activeSelf);
            // The fight's end leaves nothing broken behind (its portraits' loops end with the fight scene).
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void ANewRolesDestinyGoesIntoTheWolfFight()
        {
            // A role made through role creation carries its destiny skill (a passive with no battle
            // effect, EffectGroup "" as the break destinies have) into the fight, which plays to its end.
            using var game = new GameSession();
            game.LogInAndCreateRole("bob", "Hero");
            game.RunUntil(() => GameSession.IsVisible("Panel_Talk"), 10);
            game.TalkThrough();
            Assert.True(game.RunUntil(() => MapManager.Instance != null && !MapManager.Instance.IsInit, 30), game.Screen);
            game.TapCell(MapManager.Instance.monsterPosManager.MapBlocks.First().mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            // A new hero may win or lose (the hit rolls are random): either way the fight ends.
            Assert.True(game.AttackUntil(() => !GameSession.IsVisible("Panel_Fight") || ConsoleScreen.ScreenContains("你在比试中落败")), game.Screen);
        }
    }
}
