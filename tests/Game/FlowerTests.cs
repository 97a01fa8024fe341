using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Issue 8, job 53: the flower meeting, from the smith's talk (OpenFlowerMeeting).
    /// </summary>
    [Collection("PlayerLoop")]
    public class FlowerTests
    {
        /// <summary>
        /// The city's flower meeting lists its date character (the city's FlowerCharacters, whose
        /// records the client asks for with GenCharactersInfo); entering opens her meeting talk,
        /// whose talk option starts the meeting (RoleFlowerMeetStart) and goes on to her game.
        /// </summary>
        [Fact]
        public void AMeetingWithTheCitysFlowerLady()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("guest");
            game.ClickOption("花间小聚");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.FlowerMeetingPanel.Name), 10), game.Screen);
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            Assert.Contains("解锁 : 0%", game.Screen);

            game.Click("meetingItems_0/EnterBtn");
            Assert.True(game.WaitFor("今日想做些什么", 10), game.Screen);
            game.ClickOption("陪她说说话");
            Assert.True(game.WaitFor("陪奴家喝一杯？", 10), game.Screen);
            lock (game.Host.World.Lock)
                Assert.True(((ZalreRen.Models.CoreModels.PlayerDateCharacterItem)p.GetOrMakeCharacter("DateConfig.HuaNiang").ExInfo).CDstart > 0);
        }

        /// <summary>
        /// A sober meeting's end steps (DialogFlowerEnd: each reports its affection with
        /// RoleFlowerAdd): the game talk plays three rounds, then her on-end talk.
        /// </summary>
        [Fact]
        public void ASoberMeetingEndsAfterThreeRoundsWithItsAffection()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("guest2");
            game.ClickOption("花间小聚");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.FlowerMeetingPanel.Name), 10), game.Screen);
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            game.Click("meetingItems_0/EnterBtn");
            game.ClickOption("陪她说说话");
            // Each round shows the game talk again; the click after the third plays the on-end talk.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(game.WaitFor("陪奴家喝一杯？", 10), game.Screen);
                game.Click("Panel_FlowerMeetingTalk/ClickMask");
                game.RunUntil(() => !game.Screen.Contains("陪奴家喝一杯？"), 1);
            }
            Assert.True(game.WaitFor("今日尽兴，改日再会。", 10), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return ((ZalreRen.Models.CoreModels.PlayerDateCharacterItem)p.GetOrMakeCharacter("DateConfig.HuaNiang").ExInfo).Favorability == 15; }, 10), game.Screen);
        }
    }
}
