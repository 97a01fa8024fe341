using System.Linq;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// The flower meeting, from the smith's talk (OpenFlowerMeeting).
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
            // The empty card beside hers offers nothing to tap (its enter button is hers only).
            Assert.NotNull(UnityEngine.ConsoleScreen.Find("meetingItems_1"));
            Assert.DoesNotContain("meetingItems_1/", game.Screen);

            game.Click("meetingItems_0/ShowObj/EnterBtn");
            Assert.True(game.WaitFor("今日想做些什么", 10), game.Screen);
            game.ClickOption("陪她说说话");
            Assert.True(game.WaitFor("陪奴家喝一杯？", 10), game.Screen);
            lock (game.Host.World.Lock)
                Assert.True(((ZalreRen.Models.CoreModels.PlayerDateCharacterItem)p.GetOrMakeCharacter("DateConfig.HuaNiang").ExInfo).CDstart > 0);
        }

        /// <summary>
        /// A sober meeting's end steps (DialogFlowerEnd: each reports its affection with
        /// RoleFlowerAdd): the game talk plays three rounds, then her on-end talk. Her lines show
        /// in the speaker's view only, without the narration's view, the timer's text or a drink's
        /// name. Then her card rests (the meeting's start is on the
        /// server's clock, as the card reckons it).
        /// </summary>
        [Fact]
        public void ASoberMeetingEndsAfterThreeRoundsWithItsAffection()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("guest2");
            game.ClickOption("花间小聚");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.FlowerMeetingPanel.Name), 10), game.Screen);
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            game.Click("meetingItems_0/ShowObj/EnterBtn");
            game.ClickOption("陪她说说话");
            // Only the options showed, not the option template.
            Assert.False(GameSession.IsVisible("Panel_FlowerMeetingTalk/OptionBtn"), game.Screen);
            // Each round shows the game talk again; the click after the third plays the on-end talk.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(game.WaitFor("陪奴家喝一杯？", 10), game.Screen);
                var talk = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.FlowerMeetingTalkPanel>();
                Assert.True(UnityEngine.ConsoleScreen.IsVisible(talk.TextView.gameObject), game.Screen);
                Assert.False(UnityEngine.ConsoleScreen.IsVisible(talk.TextView2.gameObject) || UnityEngine.ConsoleScreen.IsVisible(talk.OptionGp2.gameObject), game.Screen);
                Assert.False(UnityEngine.ConsoleScreen.IsVisible(talk.TimerTxt.gameObject) || UnityEngine.ConsoleScreen.IsVisible(talk.DrinkItemTxt.gameObject), game.Screen);
                game.Click("Panel_FlowerMeetingTalk/ClickMask");
                game.RunUntil(() => !game.Screen.Contains("陪奴家喝一杯？"), 1);
            }
            Assert.True(game.WaitFor("今日尽兴，改日再会。", 10), game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return ((ZalreRen.Models.CoreModels.PlayerDateCharacterItem)p.GetOrMakeCharacter("DateConfig.HuaNiang").ExInfo).Favorability == 15; }, 10), game.Screen);
            // A tap on her last line ends the meeting talk.
            game.Click("Panel_FlowerMeetingTalk/ClickMask");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_FlowerMeetingTalk"), 5), game.Screen);
            Assert.True(game.WaitFor("休息中", 10), game.Screen);
            Assert.False(GameSession.IsVisible("meetingItems_0/ShowObj/EnterBtn"), game.Screen);
            // A line with no speaker (the data's flower talk has none) shows in the narration's view
            // only.
            var lady = UnityEngine.Object.FindObjectOfType<FlowerMeetingItem>().DisplayedData;
            UIManager.Instance.Show(ZalreRenPanel.FlowerMeetingTalkPanel.Name, new OpenParam { characterItem = lady, dialogBase = new ZalreRen.Models.ViewModels.DialogItem { Info = new ZalreRen.Models.ViewModels.DialogInfo { Text = "月色正好。" } } });
            Assert.True(game.WaitFor("月色正好。", 10), game.Screen);
            var narration = UnityEngine.Object.FindObjectOfType<ZalreRenPanel.FlowerMeetingTalkPanel>();
            Assert.False(UnityEngine.ConsoleScreen.IsVisible(narration.TextView.gameObject) || UnityEngine.ConsoleScreen.IsVisible(narration.OptionGp.gameObject), game.Screen);
        }

        const string Jiu = "ItemConfig.jiu_01";

        /// <summary>
        /// A player she knows well (affection 15, set on the server before login: the cooldown
        /// allows one meeting in 1440 seconds) brings her drink: the third meeting's drink option (named
        /// after the drink) starts a drinking meeting, three drinks are poured, each drink sent
        /// with RoleFlowerDrinkAdd, then she is tipsy (RoleFlowerAdd: affection and her story)
        /// and says goodbye; her card shows the unlocked story. The drinks are the player's own lines
        /// (his role name as the speaker; his dialog icon from the main role's DialogIcon).
        /// </summary>
        [Fact]
        public void ADrinkingMeetingPoursThreeCupsAndUnlocksHerStory()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("drinker", KnowsHerWell);
            OpenHerMeeting(game, "公子又来了。今日想做些什么？");
            game.ClickOption("桂花酿");
            var drinks = new[] { "你浅尝了一口。", "你饮下一大口。", "你一饮而尽。" };
            for (int i = 0; i < 3; i++)
            {
                Next(game, "花娘为你斟满一杯。");
                Assert.Contains("桂花酿", game.Screen);
                Assert.True(game.RunUntil(() => drinks.Any(game.Screen.Contains), 10), game.Screen);
                Assert.Contains("\"Hero\"  GameMapSceneCanvas/PopUI/Panel_FlowerMeetingTalk/Title", game.Screen);
                Next(game, drinks.First(game.Screen.Contains));
            }
            Next(game, "奴家有些醉了……");
            Next(game, "多谢公子相陪，改日再饮。");
            Assert.True(game.WaitFor("解锁 : 16%", 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                var ex = (PlayerDateCharacterItem)p.GetOrMakeCharacter(Lady).ExInfo;
                Assert.True(ex.DrinkNum >= 3, "drunk " + ex.DrinkNum);
                Assert.Equal(25, ex.Favorability);
                Assert.Contains(DateCharacterInfoType.Story, ex.UnLockInfo);
                Assert.Equal(0, p.CountItem(Jiu));
                // The drinking's reward.
                Assert.Equal(1, p.CountItem("ItemConfig.cao_02"));
            }
        }

        /// <summary>
        /// Without her drink in the bag the drink option is refused (the server's
        /// error and its tip): no drink is poured, the meeting does not start and rewards nothing.
        /// </summary>
        [Fact]
        public void TheDrinkOptionWithoutTheDrinkIsRefused()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("dry", s => s.GetOrMakeCharacter(Lady).ExInfo = new PlayerDateCharacterItem { Favorability = 15, DrinkItem = Jiu });
            OpenHerMeeting(game, "公子又来了。今日想做些什么？");
            game.ClickOption("桂花酿");
            Assert.True(game.WaitFor("道具不足", 10), game.Screen);
            game.RunUntil(() => false, 1);
            Assert.DoesNotContain("花娘为你斟满一杯。", game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, ((PlayerDateCharacterItem)p.GetOrMakeCharacter(Lady).ExInfo).CDstart);
                Assert.Equal(0, p.CountItem("ItemConfig.cao_02"));
            }
        }

        /// <summary>
        /// Her drink is sold at the grocer's (杂货铺); bought there, it is what the drink
        /// option takes to pour her first cup.
        /// </summary>
        [Fact]
        public void HerDrinkBoughtAtTheGrocerStartsTheDrinkingMeeting()
        {
            using var game = new GameSession();
            var p = game.AtTheGrocer("buyer", s =>
            {
                s.GetOrMakeCharacter(Lady).ExInfo = new PlayerDateCharacterItem { Favorability = 15, DrinkItem = Jiu };
                GameSession.Give(s, ("moneny", 40));
            });
            game.Buy(p, "杂货铺", "jiu_01");
            game.TalkTo("张铁匠", "要打兵器？");
            OpenHerMeeting(game, "公子又来了。今日想做些什么？");
            game.ClickOption("桂花酿");
            Assert.True(game.WaitFor("花娘为你斟满一杯。", 10), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(0, p.CountItem(Jiu));
        }

        /// <summary>
        /// At the same meeting a plain talk passes the drink step (DialogFlowerDrink goes on to its
        /// NotDrink when the meeting was started sober): nothing is drunk and the drink stays in
        /// the bag; the rounds end as a sober meeting does.
        /// </summary>
        [Fact]
        public void ATalkAtTheDrinkingMeetingDrinksNothing()
        {
            using var game = new GameSession();
            var p = game.AtTheSmith("talker", KnowsHerWell);
            OpenHerMeeting(game, "公子又来了。今日想做些什么？");
            game.ClickOption("陪她说说话");
            for (int i = 0; i < 3; i++)
                Next(game, "陪奴家喝一杯？");
            Assert.True(game.WaitFor("今日尽兴，改日再会。", 10), game.Screen);
            Assert.DoesNotContain("花娘为你斟满一杯。", game.Screen);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return ((PlayerDateCharacterItem)p.GetOrMakeCharacter(Lady).ExInfo).Favorability == 30; }, 10), game.Screen);
            lock (game.Host.World.Lock)
            {
                Assert.Equal(0, ((PlayerDateCharacterItem)p.GetOrMakeCharacter(Lady).ExInfo).DrinkNum);
                Assert.Equal(1, p.CountItem(Jiu));
            }
        }

        /// <summary>
        /// After the SDK's account switch the next user's first meeting
        /// greets him as new and offers no drink: the last user's record of her is not kept.
        /// </summary>
        [Fact]
        public void AfterAnAccountSwitchTheNextUserMeetsHerAsNew()
        {
            using var game = new GameSession();
            game.AtTheSmith("regular", KnowsHerWell);
            OpenHerMeeting(game, "公子又来了。今日想做些什么？");
            UnityEngine.ConsoleScreen.Execute("sdk switch");
            Assert.True(game.WaitFor("游戏已登出"), game.Screen);
            game.Click("Panel_ConfirmTips2/okBtn");
            Assert.True(game.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LoginScene"), game.Screen);
            game.AtTheSmith("newcomer");
            OpenHerMeeting(game, "公子请坐。今日想做些什么？");
            Assert.DoesNotContain("桂花酿", game.Screen);
        }

        /// <summary>
        /// Her profile (the card's info button) shows her love gift once its info type is unlocked, and her likes on
        /// their own line.
        /// </summary>
        [Fact]
        public void HerProfileShowsHerUnlockedGift()
        {
            using var game = new GameSession();
            game.AtTheSmith("admirer", s => s.GetOrMakeCharacter(Lady).ExInfo = new PlayerDateCharacterItem { UnLockInfo = { DateCharacterInfoType.Like, DateCharacterInfoType.Gift } });
            game.ClickOption("花间小聚");
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            game.Click("meetingItems_0/ShowObj/InfoBtn");
            Assert.True(game.WaitFor("定情之物:玉簪", 10), game.Screen);
            Assert.Contains("喜好:桂花酿", game.Screen);
        }

        const string Lady = "DateConfig.HuaNiang";

        static void KnowsHerWell(GameServer.PlayerState p)
        {
            p.GetOrMakeCharacter(Lady).ExInfo = new PlayerDateCharacterItem { Favorability = 15, DrinkItem = Jiu };
            GameServer.Loot.Give(p, Jiu, 1, false);
        }

        static void OpenHerMeeting(GameSession game, string greeting)
        {
            game.ClickOption("花间小聚");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(ZalreRenPanel.FlowerMeetingPanel.Name), 10), game.Screen);
            Assert.True(game.WaitFor("花娘", 10), game.Screen);
            game.Click("meetingItems_0/ShowObj/EnterBtn");
            Assert.True(game.WaitFor(greeting, 10), game.Screen);
        }

        /// <summary>
        /// Waits for the line, then taps the talk on to the next step.
        /// </summary>
        static void Next(GameSession game, string line)
        {
            Assert.True(game.WaitFor(line, 10), game.Screen);
            game.Click("Panel_FlowerMeetingTalk/ClickMask");
            game.RunUntil(() => !game.Screen.Contains(line), 1);
        }
    }
}
