using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Session and UI core features, from the start of the game.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SessionTests
    {
        /// <summary>The panel rolls the destiny skills on the server as it opens ("0/1" shows once they arrive); pick one,
        /// name the role, confirm: the role is created and the map scene loads.</summary>
        [Fact]
        public void CreateRoleRollsDestinyNamesTheRoleAndLoadsTheMap()
        {
            using var game = new GameSession();
            game.LogIn("carol");
            Assert.True(game.WaitFor("0/1"), game.Screen);
            var offered = game.Player("carol").OfferedDestinySkills.Count;
            Assert.True(offered > 0);
            game.CreateRole("小龙女");

            var player = game.Player("carol");
            Assert.True(player.Data.IsCharacterActive);
            Assert.Equal("小龙女", player.Data.PlayerName);
            Assert.Single(player.PartyRoles()[0].DestinySkill);
            Assert.Equal("GameMapScene", SceneManager.GetActiveScene().name);
            // The main panel shows the new role's HP (hundredths rounded up), full.
            var hp = (player.MainRole.CurHp + 99) / 100;
            Assert.True(hp > 0 && game.RunUntil(() => ConsoleScreen.Find("Panel_MainUI/hpTx", out _)?.GetComponent<UnityEngine.UI.Text>().text == $"{hp}/{hp}", 10), game.Screen);
            // The stamina cap is the stored one and the role's (its level's PsMax), as every later login shows it.
            var stamina = $"{player.Data.Stamina.Value}/{player.Data.Stamina.MaxValue + player.MainRole.AllAttr.PsMax}";
            Assert.True(player.MainRole.AllAttr.PsMax > 0 && game.RunUntil(() => ConsoleScreen.Find("Panel_MainUI/strongTx", out _)?.GetComponent<UnityEngine.UI.Text>().text == stamina, 10), game.Screen);
        }

        /// <summary>On logging in again, the main panel's clock shows the game time the server kept.</summary>
        [Fact]
        public void TheClockShowsTheKeptGameTimeAfterLoggingIn()
        {
            using var game = new GameSession();
            game.EnterMap("ck1", q => q.Data.CurrentAP = 12 * ZalreRen.Helpers.ActionPointHelper.Hour);
            Assert.True(game.RunUntil(() => ConsoleScreen.Find("Panel_MainUI/timeTx", out _)?.GetComponent<UnityEngine.UI.Text>().text == "时间:1月1日12时", 10), game.Screen);
        }

        /// <summary>Role creation, the checks before sending: no destiny chosen, then an empty name, each show the code's tip and create nothing.</summary>
        [Fact]
        public void CreateRoleWithoutDestinyOrNameShowsTheTips()
        {
            using var game = new GameSession();
            game.LogIn("dave");
            Assert.True(game.WaitFor("0/1"), game.Screen);

            game.Click(GameSession.RoleCreate + "/SureBtn");
            Assert.True(game.WaitFor("请选择1个初始命格"), game.Screen);

            game.Click(GameSession.RoleCreate + "/DestinyItemViews_0/SelectedToggle");
            game.Type(GameSession.RoleCreate + "/NameTxt", "");
            game.Click(GameSession.RoleCreate + "/SureBtn");
            Assert.True(game.WaitFor("请输入名字"), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_ConfirmTips2/okBtn"));
            Assert.False(game.Player("dave").Data.IsCharacterActive);
        }

        /// <summary>The preview's bonus column shows the attributes of the destiny ticked, as the role page
        /// shows them once the role is created; back to login and in again, it no longer shows them.</summary>
        [Fact]
        public void TheTickedDestinysAttributesShowInThePreviewsBonus()
        {
            using var game = new GameSession();
            game.LogIn("fay");
            Assert.True(game.WaitFor("0/1"), game.Screen);
            game.Click(GameSession.RoleCreate + "/DestinyItemViews_0/SelectedToggle");
            Assert.True(game.WaitFor("1/1"), game.Screen);
            var destiny = ConsoleScreen.Find(GameSession.RoleCreate + "/DestinyItemViews_0").GetComponent<RoleCreateDestinyItemView>().DisplayedData;
            string Bonus(string part) => ConsoleScreen.Find(GameSession.RoleCreate + "/" + part + "/AddAttrTxt").GetComponent<UnityEngine.UI.Text>().text;
            var shown = Bonus("AttrInfo") + Bonus("SubAttrInfo");
            Assert.NotEmpty(destiny.Attr);
            foreach (var attr in destiny.Attr)
                Assert.Contains("+" + ZalreRen.Helpers.CharacterAttrHelper.GetAttributeShow(attr), shown);
            game.Click(GameSession.RoleCreate + "/ReturnBtn");
            game.LogIn("fay");
            Assert.True(game.WaitFor("0/1"), game.Screen);
            Assert.DoesNotContain("+", Bonus("AttrInfo") + Bonus("SubAttrInfo"));
        }

        /// <summary>Before sign-in the announcement button opens an empty panel, which closes; after sign-in it
        /// shows the login server's announcements.</summary>
        [Fact]
        public void AnnouncementsShowTheLoginServersText()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            var errors = new System.Collections.Generic.List<string>();
            Application.LogCallback record = (text, _, type) => { if (type == LogType.Exception) lock (errors) errors.Add(text); };
            Application.logMessageReceived += record;
            try
            {
                game.Click("gongGaoBtn");
                Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_LoginGongGao/closeBtn")), game.Screen);
                lock (errors) Assert.Empty(errors);
            }
            finally { Application.logMessageReceived -= record; }
            game.Click("Panel_LoginGongGao/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_LoginGongGao")), game.Screen);

            game.Type("inputName", "erin");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);

            game.Click("gongGaoBtn");
            Assert.True(game.WaitFor("Panel_LoginGongGao"), game.Screen);
            var screen = game.Screen;
            Assert.Contains(game.Host.World.Announcements, a => screen.Contains(a.Text));
        }

        /// <summary>The SDK's logout callback (sent by the sign-in SDK to the GSdk object, here from its user center)
        /// shows "游戏已登出" on the map; its button closes the connection and returns to login, where another
        /// account signs in and reaches the map, where each server notice is handled once, and where it finds its own
        /// talk records, questionnaire, mail and locked forge, not the last
        /// account's.</summary>
        [Fact]
        public void LogoutReturnsToLoginAndAnotherAccountSignsIn()
        {
            const string Suggest = "Panel_FeedBack/sendSuggestPanel";
            using var game = new GameSession();
            // The first account has the forge open (a 紫心草 got), talks through its opening, answers the questionnaire,
            // takes its reward by mail and reads its mail.
            var first = game.CreatedPlayer("lo1");
            (first.Data.m_functionOpenMgr ??= new ZalreRen.Models.CoreModels.FunctionOpenManager()).checkItemGet(first.Cache, "cao_02");
            game.EnterMap("lo1");
            game.TalkThrough();
            game.Click("feedBackBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Suggest + "/SendBtn")), game.Screen);
            foreach (var row in new[] { "FeedBackItem(Clone)", "FeedBackItem(Clone)[1]", "FeedBackItem(Clone)[2]" })
                game.Click("GameMapSceneCanvas/PopUI/" + Suggest + "/ItemGrids/" + row + "/ToggleBtnList_0");
            game.Type(Suggest + "/inputName", "希望增加更多门派");
            game.Click(Suggest + "/SendBtn");
            Assert.True(game.WaitFor("提交成功"), game.Screen);
            game.Click(Suggest + "/rewardBtn");
            Assert.True(game.WaitFor("奖励已发放至邮件"), game.Screen);
            game.Click("Panel_FeedBack/closeBtn");
            game.Click("MailBtn");
            Assert.True(game.WaitFor("问卷奖励"), game.Screen);
            game.Click("Panel_Mail/closeBtn");
            // The SDK's user center signs the user out (the console's way to it).
            ConsoleScreen.Execute("sdk logout");
            Assert.True(game.WaitFor("游戏已登出"), game.Screen);
            // It offers no cancel: its label is hidden with its cancel button.
            Assert.DoesNotContain("\"取消\"", game.Screen);
            // The closed connection's wait panel is shown before the scene changes: no queued action fails (QueuedAction logs to
            // the error stream).
            var errors = GameSession.ErrorStreamWhile(() =>
            {
                game.Click("Panel_ConfirmTips2/okBtn");
                Assert.True(game.RunUntil(() => SceneManager.GetActiveScene().name == "LoginScene" && GameSession.IsVisible("loginBtn")), game.Screen);
            });
            Assert.DoesNotContain("Exception", errors);
            Assert.Empty(game.Exceptions);

            game.EnterMap("lo2");
            Assert.Equal("GameMapScene", SceneManager.GetActiveScene().name);
            Assert.Equal(game.Player("lo2").Id, Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.System.NetworkSubSystem>().playerId);
            // Its talk records hold its own opening line only.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talk/RecordBtn")), game.Screen);
            game.Click("Panel_Talk/RecordBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TalkRecords/closeBtn")), game.Screen);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Screen, @"Panel_TalkRecords/itemGrid/talkRecordItem\(Clone\)(\[\d+\])?/Txt_Title"));
            game.Click("Panel_TalkRecords/closeBtn");
            // The second login handles each server notice once, as the first: the well's purse shows one gain notice.
            game.TalkThrough();
            game.TakeTheWellsPurse(game.Player("lo2"));
            ConsoleScreen.Wait(0.8f);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Screen, "\"铜钱x30\""));
            // Its questionnaire is not answered (the button goes once the reward is taken), its mail is its own, with the
            // gifts to take, and its forge is locked.
            Assert.True(GameSession.IsVisible("feedBackBtn"), game.Screen);
            game.Click("MailBtn");
            // The list fills one mail a frame.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Mail/infoPanel/btnReceive") && game.Screen.Contains("\"江湖告示\"")), game.Screen);
            game.RunUntil(() => false, 0.5);
            Assert.DoesNotContain("问卷奖励", game.Screen);
            game.Click("Panel_Mail/closeBtn");
            game.Click("CalabashBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Calabash/forgeBtn")), game.Screen);
            Assert.True(GameSession.IsVisible("Panel_Calabash/forgeBtnSuo"), game.Screen);
        }

        /// <summary>The bag and the mailbox read before a logout are read again from
        /// the server after the same user logs in again, each time.</summary>
        [Fact]
        public void TheBagShowsItsItemsAfterLoggingInAgain()
        {
            using var game = new GameSession();
            game.EnterMap("lo3", p => GameSession.Give(p, ("yao_hp_01", 2)));
            for (int login = 0; login < 3; login++)
            {
                if (login > 0)
                    game.LogInAgain("lo3");
                game.OpenBag();
                Assert.Equal("2", GameSession.BagCount("yao_hp_01"));
                UIManager.Instance.Hide("Panel_Bag");
                game.Click("MailBtn");
                Assert.True(game.WaitFor("初入江湖"), game.Screen);
                game.Click("Panel_Mail/closeBtn");
            }
        }

        /// <summary>A lost connection (the game server goes down) shows the waiting panel; the game keeps reconnecting,
        /// and once the server is back it signs in again by itself and the panel goes.</summary>
        [Fact]
        public void LostConnectionShowsTheWaitPanelUntilReconnected()
        {
            using var game = new GameSession();
            game.EnterMap("wt1");
            var server = game.Host.GameServer;
            var port = server.Port;
            server.Stop();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Wait")), game.Screen);
            game.RunUntil(() => false, 0.5);
            Assert.True(GameSession.IsVisible("Panel_Wait"));
            server.Start(System.Net.IPAddress.Loopback, port);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Wait")), game.Screen);
            Assert.Contains(game.Host.GameServer.Sessions, s => s.IsOpen && s.Player == game.Player("wt1"));
            Assert.Equal("GameMapScene", SceneManager.GetActiveScene().name);
        }

        /// <summary>The main panel's settings show the player's name and user id; on the fight page the
        /// combo and target choices are picked, and closing the panel stores them on the server; reopened, the
        /// fight page shows them.</summary>
        [Fact]
        public void SettingsShowThePlayerAndStoreTheFightChoices()
        {
            const string Setting = "Panel_Setting";
            using var game = new GameSession();
            var player = game.EnterMap("st1");
            game.Click("SetitngBnt");
            Assert.True(game.WaitFor("用户ID:" + player.Id), game.Screen);
            Assert.Contains("\"Hero\"  GameMapSceneCanvas/PopUI/Panel_Setting/settingObj/nameTxt", game.Screen);
            // Each page shows alone: the fight toggles (all off before the fight page is shown) lie in the fight page,
            // the general page's parts in the general page (both showed at once).
            var settings = UnityEngine.Object.FindObjectOfType<SettingPanel>();
            Assert.False(ConsoleScreen.IsVisible(settings.ComboToggleList[0].gameObject), game.Screen);

            game.Click(Setting + "/ToggleBtnsGp/FightToggle");
            Assert.True(game.WaitFor("连击操作设置"), game.Screen);
            Assert.False(ConsoleScreen.IsVisible(settings.nameTxt.gameObject), game.Screen);
            game.Click(Setting + "/fightSettinObj/ComboToggleList_1");
            game.Click(Setting + "/fightSettinObj/SelectToggleList_2");
            game.Click(Setting + "/closeBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Data.FightSetting?.Combo == 1 && player.Data.FightSetting.Select == 2; }), game.Screen);

            Assert.True(game.RunUntil(() => !GameSession.IsVisible(Setting)), game.Screen);
            game.Click("SetitngBnt");
            Assert.True(game.RunUntil(() => GameSession.IsVisible(Setting + "/ToggleBtnsGp/FightToggle")), game.Screen);
            game.Click(Setting + "/ToggleBtnsGp/FightToggle");
            static bool IsOn(string path) => ConsoleScreen.Find(path)?.GetComponent<UnityEngine.UI.Toggle>().isOn == true;
            Assert.True(game.RunUntil(() => IsOn(Setting + "/fightSettinObj/ComboToggleList_1") && IsOn(Setting + "/fightSettinObj/SelectToggleList_2")), game.Screen);
            Assert.False(IsOn(Setting + "/fightSettinObj/ComboToggleList_0") || IsOn(Setting + "/fightSettinObj/SelectToggleList_0"));
        }

        /// <summary>The settings panel closed without its fight page shown keeps the fight choices stored on the
        /// server (it sent the untouched toggles' first options over them).</summary>
        [Fact]
        public void ClosingTheSettingsWithoutTheFightPageKeepsTheStoredChoices()
        {
            using var game = new GameSession();
            var player = game.EnterMap("st3", q => q.Data.FightSetting = new ZalreRen.Models.BattleModels.FightSetting { Combo = 1, Select = 2 });
            game.Click("SetitngBnt");
            Assert.True(game.WaitFor("用户ID:" + player.Id), game.Screen);
            game.Click("Panel_Setting/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Setting")), game.Screen);
            Assert.False(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Data.FightSetting.Combo != 1 || player.Data.FightSetting.Select != 2; }, 2), game.Screen);
        }

        /// <summary>In a fight: the fight panel's settings button shows the fight settings; the choices picked
        /// are stored on the server when it is confirmed.</summary>
        [Fact]
        public void FightSettingsAreStoredWhenConfirmed()
        {
            const string Setting = "Panel_FightSetting";
            using var game = new GameSession();
            var player = game.EnterMap("st2");
            GameSession.Data.Fight.OnChallengeFb("ZoneConfig.Wolf_01");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/SettingBtn")), game.Screen);
            game.Click("Panel_Fight/SettingBtn");
            Assert.True(game.WaitFor("战斗设置"), game.Screen);
            Assert.True(ConsoleScreen.Find(Setting + "/ComboToggleList_0").GetComponent<UnityEngine.UI.Toggle>().isOn, game.Screen);

            game.Click(Setting + "/ComboToggleList_1");
            game.Click(Setting + "/SelectToggleList_1");
            game.Click(Setting + "/ConfirmBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Data.FightSetting?.Combo == 1 && player.Data.FightSetting.Select == 1; }), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible(Setting)), game.Screen);
        }

        /// <summary>The service buttons reach the SDK layer; off a device it is the game's default SDK, which only reports the call.</summary>
        [Fact]
        public void SdkButtonsReachTheSdk()
        {
            using var game = new GameSession();
            var log = new System.Collections.Generic.List<string>();
            Application.LogCallback record = (text, _, _) => { lock (log) log.Add(text); };
            Application.logMessageReceived += record;
            try
            {
                Assert.True(game.RunUntil(() => GameSession.IsVisible("CscBtn")), game.Screen);
                game.Click("CscBtn");
                game.Click("UserCenterBtn");
                game.Click("QGroupBtn");
                lock (log)
                {
                    Assert.Contains("SDK:客服中心", log);
                    Assert.Contains("SDK:用户中心", log);
                    Assert.Contains("SDK:加入QQ群", log);
                }
            }
            finally { Application.logMessageReceived -= record; }
        }

        /// <summary>Once the data has loaded, the data service's collection is the loaded data.</summary>
        [Fact]
        public void TheDataServiceGivesTheLoadedData()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => Rexes.LoadDataEnd.Value), game.Screen);
            var unit = Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.System.IDataService>().GetUnit();
            Assert.Same(Melvitor.DataStorage.Data, unit);
            Assert.True(unit.Count > 0);
        }
    }
}
