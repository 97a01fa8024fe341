using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Resting at the inn. The waiter's talk (DialogHotel) offers three rooms and
    /// the respawn binding; a room opens the sleep panel, whose bar ends in SendSleepInHotel.
    /// </summary>
    [Collection("PlayerLoop")]
    public class InnTests
    {
        static void TalkToTheWaiter(GameSession game)
        {
            game.TalkThrough();
            var waiter = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == "店小二");
            game.TapCell(waiter.mapPos);
            Assert.True(game.WaitFor("客官住店还是打尖？", 10), game.Screen);
        }

        [Fact]
        public void ARoomAtTheInnRestoresStaminaForItsFee()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("sleeper");
            lock (game.Host.World.Lock)
            {
                GameSession.Give(p, ("moneny", 100));
                p.Data.Stamina.Value = 90;
            }
            game.EnterMap("sleeper");
            TalkToTheWaiter(game);
            int stamina;
            lock (game.Host.World.Lock) stamina = p.Data.Stamina.Value;

            // The three rooms show their names and fees (MsgConfig.sleephoteltext1..3).
            Assert.True(game.WaitFor("上等客房(50铜钱)", 10) && game.WaitFor("天字号房(120铜钱)", 1), game.Screen);
            // Only the options show, not the option template.
            Assert.False(GameSession.IsVisible("Panel_Talk/OptionBtn"), game.Screen);
            game.ClickOption("普通客房(20铜钱)");

            Assert.True(game.WaitFor("精神充沛", 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(80, p.Money);
                // The room's 30 above the stored maximum (100): the cap adds the role's PsMax.
                Assert.Equal(stamina + 30, p.Data.Stamina.Value);
            }
        }

        [Fact]
        public void ARoomWithoutTheFeeIsRefused()
        {
            using var game = new GameSession();
            var p = game.EnterMap("pauper");
            TalkToTheWaiter(game);

            game.Click("GameMapSceneCanvas/PopUI/Panel_Talk/OptionGp/OptionBtn(Clone)");

            Assert.True(game.WaitFor("费用不足", 10), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, p.Money);
        }
    }
}
