using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Issue 8, job 53: the flower meeting, from the grocer's talk (OpenFlowerMeeting). The
    /// meeting talk itself (FlowerMeetingTalkPanel) is not run: its steps need the DialogFlower*
    /// dialogs, which the game data does not have yet.
    /// </summary>
    [Collection("PlayerLoop")]
    public class FlowerTests
    {
        /// <summary>
        /// The city's flower meeting lists its date character (the city's FlowerCharacters, whose
        /// records the client asks for with GenCharactersInfo).
        /// </summary>
        [Fact]
        public void TheFlowerMeetingListsTheCitysDateCharacter()
        {
            using var game = new GameSession();
            game.AtTheGrocer("guest");
            game.ClickOption("花间小聚");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.FlowerMeetingPanel.Name), 10), game.Screen);
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            Assert.Contains("解锁 : 0%", game.Screen);
        }
    }
}
