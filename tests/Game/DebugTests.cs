using System.Linq;
using UnityEngine;
using Xunit;
using ZalreRen.Models.CoreModels;

namespace Tests.Game
{
    /// <summary>
    /// The developer features. The GM panel has no opener in code: it is opened as a developer
    /// does, by the console's "show Panel_GM" (UIManager.Instance.Show). The player enters the map
    /// through EnterMap (role prepared on the server).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DebugTests
    {
        internal static void OpenGm(GameSession game)
        {
            ConsoleScreen.Execute("show Panel_GM");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_GM/send")), game.Screen);
            // Only the commands' buttons show, not the button template.
            Assert.False(GameSession.IsVisible("Panel_GM/prefas"), game.Screen);
        }

        /// <summary>The command line "id:num,..." adds the items to the bag (short ids and full keys); the second test elixir
        /// it gives opens the pill panel from the pill key's button, whose game played out ends with its result and
        /// the elixir taken.</summary>
        [Fact]
        public void GmCommandLineAddsItems()
        {
            using var game = new GameSession();
            var player = game.EnterMap("gm1");
            OpenGm(game);
            game.Type("Panel_GM/input", "cao_01:3,ItemConfig.mu_01:2,wuxingyao_testGame1:1");
            game.Click("Panel_GM/send");
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.cao_01") == 3), game.Screen);
            Assert.Equal(2, GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.mu_01"));
            game.Click(ButtonPath(game, "吃药界面"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TakingDrugs"), 10), game.Screen);
            game.PlayTheElixirGame();
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.wuxingyao_testGame1") == 0), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        /// <summary>"fight:&lt;zone&gt;" asks the server for the fight (it admits it and takes the stamina); the
        /// "全配方" key button unlocks every recipe of the data in the client's cache.</summary>
        [Fact]
        public void GmFightCommandAndRecipeKey()
        {
            using var game = new GameSession();
            var player = game.EnterMap("gm2");
            OpenGm(game);
            game.Type("Panel_GM/input", "fight:Wolf_01");
            game.Click("Panel_GM/send");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Fight?.FbId == "ZoneConfig.Wolf_01"; }), game.Screen);

            game.Type("Panel_GM/input", "");
            var recipes = Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.IZalreRenClient>().DataCache.Data.Recipes;
            Assert.Empty(recipes);
            game.Click(ButtonPath(game, "全配方"));
            Assert.True(game.RunUntil(() => recipes.Exists(r => r.RecipeId == "RecipeConfig.HuiChunDan")), game.Screen);
        }

        /// <summary>SROptions: registered with the debugger at start; the speed options set the game speed;
        /// "采集斧头", called from the options page (the console's "options"), asks the server for three test
        /// axes, which arrive in the bag; "测试团灭" ends the game as a lost fight, the party's attributes with its
        /// records, so the stamina cap stays.</summary>
        [Fact]
        public void DebuggerOptionsSetTheSpeedAndAddTheAxes()
        {
            using var game = new GameSession();
            var p = game.EnterMap("sr1");
            var options = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<SROptions>(SRDebug.Containers));
            try
            {
                options.SetFast();
                Assert.Equal(10f, UnityEngine.Time.timeScale);
                options.SetSlow();
                Assert.Equal(0.1f, UnityEngine.Time.timeScale);
            }
            finally { options.SetNormal(); }
            Assert.Equal(1f, UnityEngine.Time.timeScale);

            ConsoleScreen.Execute("options OnAddCaiji_futou");
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.zb_futou") == 3), game.Screen);

            var hero = GameSession.Data.dataCache.Data.Charater;
            int max;
            lock (game.Host.World.Lock) max = p.MaxStamina;
            ConsoleScreen.Execute("options OnGameOver");
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.Charater != hero && GameSession.Data.MaxStamina == max, 10), GameSession.Data.MaxStamina + " for " + max);
        }

        /// <summary>SROptions' item options (hero at the third level, whose record has a break cost and, as a
        /// special break, a rare material) bring their items into the bag; "测试战斗" asks for its zone.</summary>
        [Fact]
        public void DebuggerItemOptionsAddTheirItems()
        {
            using var game = new GameSession();
            lock (game.Host.World.Lock) game.CreatedPlayer("sr2").MainRole.Lv = 3;
            var player = game.EnterMap("sr2");
            var options = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<SROptions>(SRDebug.Containers));
            options.AddItemMainPlayerLvUp();
            options.AddItemMainPlayerBreak();
            options.AddItemSkillEqs();
            options.AddTestEquip();
            options.OnAddWuqi_futou();
            var bag = GameSession.Data.NewBag;
            Assert.True(game.RunUntil(() => bag.GetBagItemCountByItemId("ItemConfig.caiji_futou") == 3), game.Screen);
            Assert.Equal(2, bag.GetBagItemCountByItemId("ItemConfig.langya_01"));
            Assert.Equal(1, bag.GetBagItemCountByItemId("ItemConfig.dan_wuxing_01"));
            Assert.Equal(1, bag.GetBagItemCountByItemId("InventoryConfig.itemGongFu_3004"));
            Assert.Equal(3, bag.GetBagItemCountByItemId("InventoryConfig.itemzhuangbei_5001"));

            options.OnChallengeFB01();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.Fight?.FbId == "ZoneConfig.fuben01"; }), game.Screen);
        }

        /// <summary>SROptions' test dialogs each show their talk (or the panel or tip the talk leads to).</summary>
        [Fact]
        public void DebuggerTestDialogsShow()
        {
            using var game = new GameSession();
            game.EnterMap("sr3");
            game.TalkThrough();
            var o = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<SROptions>(SRDebug.Containers));
            void Shows(System.Action option, string text)
            {
                option();
                Assert.True(game.WaitFor(text, 10), text + "\n" + game.Screen);
                // Tapped on a little (the narration's black screen takes the taps of its own view), then closed.
                for (int i = 0; i < 3 && GameSession.IsVisible("Panel_Talk"); i++)
                {
                    if (!ConsoleScreen.Click("Panel_Talk/ClickMask", out _))
                        ConsoleScreen.Click("Panel_Talk/BlackDialog", out _);
                    game.RunUntil(() => !GameSession.IsVisible("Panel_Talk"), 0.6);
                }
                UIManager.Instance.GetUIscene(ZalreRenPanel.TalkPanel.Name)?.Close();
                UIManager.Instance.CloseAll();
                game.RunUntil(() => false, 0.5);
            }
            Shows(o.ShowTextTalk, "New <color=#ff0000>T</color>ext <b>T</b>ext \n<size=80>T</size>ext");
            Shows(o.ShowBlackTextTalk, "New <color=#ff0000>T</color>ext <b>T</b>ext \n<size=80>T</size>ext");
            Shows(o.ShowSwitchTextTalk, "听狼嚎");
            Shows(o.ShowTestCharactEventDialog, "测试：人物事件。");
            Shows(o.ShowTestSectUsherDialog, "测试：门派接引。");
            Shows(o.ShowTestDialogSectStatusUp, "测试：门派晋升。");
            Shows(o.ShowTestDialogQuitSect, "测试：退出门派。");
            Shows(o.ShowTestOtherSectWork, "测试：别派的差事。");
            // The narration and the treasure map each hide the talk's frame with its line: the narration shows its
            // text on the black screen, not the last talk's line; the map its picture alone, neither its line nor the narration's text.
            o.ShowBlackDialogTest();
            Assert.True(game.WaitFor("测试：夜色渐深。", 10), game.Screen);
            Assert.DoesNotMatch("Panel_Talk/(Root/)?TextView", game.Screen);
            // A tap on the black screen closes the narration and gives the map back.
            game.Click("Panel_Talk/BlackDialog");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Talk") && !MapManager.Instance.IsOnTalk, 5), game.Screen);
            o.ShowPicDialogTest();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Talk/pic"), 10), game.Screen);
            game.RunUntil(() => false, 1);
            Assert.DoesNotMatch("测试：一张藏宝图。|测试：夜色渐深。", game.Screen);
            Shows(() => { }, "Panel_Talk");
            Shows(o.ShowTestDialogTestOpenProsperous, "Panel_Prosperous");
            Shows(o.ShowTestDialogTestOpenYiZhan, "不足");
            Shows(o.ShowTestRetrospect, "Panel_Retrospect");
        }

        /// <summary>GM key buttons open their panels: the feedback panel (on its first page), the talk records
        /// (the prologue's lines), the help page of its group (the axe's), the partner test talk (阿澜 joins); the pill key (no button) opens the
        /// pill panel for the test pill in the bag.</summary>
        [Fact]
        public void GmKeysOpenTheirPanels()
        {
            using var game = new GameSession();
            GameSession.Give(game.CreatedPlayer("gm3"), ("wuxingyao_testGame", 1));
            var player = game.EnterMap("gm3");
            game.TalkThrough();
            OpenGm(game);
            // 繁荣 shows the test city's prosperity (City_04): its building and its progress (0/500).
            game.Click(ButtonPath(game, "繁荣"));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Prosperous") && ConsoleScreen.ScreenContains("测试驿站") && ConsoleScreen.ScreenContains("0/500"), 10), game.Screen);
            UIManager.Instance.Hide("Panel_Prosperous");
            foreach (var (key, panel, shown) in new[] { ("建议", "Panel_FeedBack", "sendSuggestPanel"), ("对话缓存测试", "Panel_TalkRecords", "你背着行囊来到了青石镇外。"), ("帮助", "Panel_MainHelp", "装备斧头即可砍柴采集木材。"), ("添加伙伴测试", "Panel_Talk", "测试：阿澜加入了队伍。") })
            {
                game.Click(ButtonPath(game, key));
                Assert.True(game.RunUntil(() => GameSession.IsVisible(panel) && ConsoleScreen.ScreenContains(shown), 10), key + "\n" + game.Screen);
                if (key != "添加伙伴测试")
                    UIManager.Instance.Hide(panel);
            }
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.GetCharacter("PartnerConfig.ALan") != null; }), game.Screen);

            ZalreRen.ClientHelper.GmHelper.OnGmCode("吃药界面");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_TakingDrugs"), 10), game.Screen);
        }

        /// <summary>A server error routed to the error handlers (the game server refuses the login: the account's
        /// player was changed on the server after the sign-in) shows its message on the error panel.</summary>
        [Fact]
        public void AGameServerRefusalShowsTheErrorPanel()
        {
            using var game = new GameSession();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("inputName")), game.Screen);
            game.Type("inputName", "err1");
            game.Click("loginBtn");
            Assert.True(game.WaitFor("Test Server 1"), game.Screen);
            lock (game.Host.World.Lock) game.Host.World.Accounts["err1"] += 1;
            game.Click("enterBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_ErrorMsg")
                && ConsoleScreen.ScreenContains("Player id does not match the account"), 15), game.Screen);
        }

        /// <summary>The console path of the GM panel's button that shows the text.</summary>
        internal static string ButtonPath(GameSession game, string text)
        {
            foreach (var line in game.Screen.Split('\n'))
                if (line.Contains("\"" + text + "\"") && line.Contains("Panel_GM/btnLayer/"))
                    return line.Substring(line.LastIndexOf(' ') + 1);
            throw new System.InvalidOperationException("no GM button " + text + "\n" + game.Screen);
        }

        /// <summary>The GM test keys find their records. The two city-shop keys show the goods the server stocked in
        /// their shops, 物品获得 brings its six test items into the bag, and 系统邮件's mail gives its two test items when taken;
        /// 相机目标测试1 and 2 show their talks' two lines, the second with the camera on the talk's target (李掌柜, the gate), and the
        /// camera is on the player again when the talk ends;
        /// 搜索 shows its talk, then beside a map point the search
        /// finds its line; 交通 shows its talk, then the boat carries the player to the well; 战斗引导1-3 each open their guide
        /// fight and 战斗测试 its test fight (the server admits it) and start the groups of the key's guide checks
        /// (战斗测试's at the tactics level it asks), and the fight is won without a throw,
        /// 战斗引导3's breakout talk on the way (a fight has no way out but its end, so each key is pressed by a
        /// role of its own, strengthened so that it wins).</summary>
        [Fact]
        public void GmTestKeysFindTheirRecords()
        {
            foreach (var (key, zone, group) in new[] { ("战斗引导1", "ZoneConfig.fubenyindao01", FunctionOpenType.GuideGroupID_30), ("战斗引导2", "ZoneConfig.fubenyindao02", FunctionOpenType.GuideGroupID_41), ("战斗引导3", "ZoneConfig.fubenyindao03", FunctionOpenType.GuideGroupID_39), ("战斗测试", "ZoneConfig.Testfuben01", FunctionOpenType.GuideGroupID_25) })
            {
                using var game = new GameSession();
                var p = game.EnterPastThePrologue("gm53" + key[^1], GameSession.Strengthen);
                if (key == "战斗引导1")
                {
                    OpenGm(game);
                    foreach (var (shopKey, shop) in new[] { ("黑市商店测试", "CityShopConfig.CityShop01"), ("CityShop02", "CityShopConfig.CityShop02") })
                    {
                        game.Click(ButtonPath(game, shopKey));
                        int stocked;
                        lock (game.Host.World.Lock)
                            stocked = p.Data.Citys.First(c => c.Info == "CityConfig.Citry_01").CityMarket.ShopList.Find(s => s.Info == shop)?.ShopItemList.Count ?? 0;
                        Assert.True(stocked > 0 && game.RunUntil(() => Object.FindObjectsOfType<CityShopItemView>().Count(v => v.isActiveAndEnabled && v.DisplayedData != null) == stocked, 10), shopKey + "\n" + game.Screen);
                        game.Click("Panel_CityShop/closeBtn");
                        Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_CityShop"), 5), game.Screen);
                    }
                    var bag = GameSession.Data.NewBag;
                    game.Click(ButtonPath(game, "物品获得"));
                    Assert.True(game.RunUntil(() => System.Array.TrueForAll(ZalreRen.ClientHelper.GmHelper.itemKeys, k => bag.GetBagItemCountByItemId(k) == 1), 10), game.Screen);

                    game.Click(ButtonPath(game, "系统邮件"));
                    game.Click("Panel_GM/closeBtn");
                    game.Click("MailBtn");
                    const string row = "\"系统邮件\"  GameMapSceneCanvas/PopUI/Panel_Mail/itemGrid/";
                    Assert.True(game.RunUntil(() => game.Screen.Contains(row), 10), game.Screen);
                    var screen = game.Screen;
                    game.Click(screen.Substring(screen.IndexOf(row) + row.IndexOf("GameMap")).Split('\n')[0]);
                    Assert.True(game.WaitFor("邮件内容", 10), game.Screen);
                    game.Click("Panel_Mail/infoPanel/btnReceive");
                    Assert.True(game.RunUntil(() => bag.GetBagItemCountByItemId("ItemConfig.lzw_0_2013") == 2, 10), game.Screen);
                    game.Click("Panel_Mail/closeBtn");
                    var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
                    var point = MapManager.Instance.mapNormalManager.MapBlocks.First();
                    game.TapCell(point.mapPos);
                    Assert.True(game.RunUntil(() => player.mapPos == point.mapPos, 15), game.Screen);
                    OpenGm(game);
                    bool Centred(string shown) => game.Screen.Split('\n').Any(l => l.Contains(shown + "  cell") && l.EndsWith("tap 1014 594"));
                    foreach (var (cameraKey, first, line, target) in new[] { ("相机目标测试1", "测试：看看李掌柜那边。", "测试：客官里边请。", "character 李掌柜"), ("相机目标测试2", "测试：看看镇口那边。", "测试：镇口空无一人。", "key point Pos_Gate") })
                    {
                        game.Click(ButtonPath(game, cameraKey));
                        Assert.True(game.WaitFor(first, 10), cameraKey + "\n" + game.Screen);
                        game.Click("Panel_Talk/ClickMask");
                        Assert.True(game.RunUntil(() => ConsoleScreen.ScreenContains(line) && Centred(target), 10), cameraKey + "\n" + game.Screen);
                        game.TalkThrough();
                        Assert.True(game.RunUntil(() => !MapManager.Instance.IsOnTalk && Centred("player"), 10), cameraKey + "\n" + game.Screen);
                    }
                    game.Click(ButtonPath(game, "搜索"));
                    Assert.True(game.WaitFor("测试：四下搜寻一番。", 10), game.Screen);
                    game.Click("Panel_Talk/ClickMask");
                    Assert.True(game.WaitFor("测试：什么也没有找到。", 10), game.Screen);
                    game.TalkThrough();

                    game.Click(ButtonPath(game, "交通"));
                    Assert.True(game.WaitFor("测试：客官要坐船吗？", 10), game.Screen);
                    game.Click("Panel_Talk/ClickMask");
                    var well = MapManager.Instance.mapKeyPosManager.MapBlocks.First(b => b.BlockInfo.Key == "Pos_Well").mapPos;
                    Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/leaveTraffic") && !MapManager.Instance.IsInit && player.mapPos == well, 15), game.Screen);
                }

                OpenGm(game);
                // The guide groups' notice is handled as a queued action, which logs a throw to the error stream.
                var errors = GameSession.ErrorStreamWhile(() =>
                {
                    game.Click(ButtonPath(game, key));
                    Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight") && GameSession.Data.Fight.CurFbId == zone
                        && GameSession.Data.functionOpenMgr.GetOpenPointStateInt(group) == 1, 15), key + "\n" + game.Screen);
                    lock (game.Host.World.Lock) Assert.Equal(zone, p.Fight?.FbId);
                    // The fight's turn comes (its guide checks run on it).
                    Assert.True(game.WaitFor("选择使用的技能", 15), key + "\n" + game.Screen);
                    // The third's second action opens the breakout talk, whose end marks guide group 23 done and fills the
                    // action points; each fight is played on to its end.
                    if (key == "战斗引导3")
                    {
                        Assert.True(game.AttackUntil(() => !GameSession.IsVisible("Panel_Fight/EnemyList_1/btn")) && game.WaitFor("你越战越勇，行动点已满，放手出招吧！", 15), game.Screen);
                        game.Click("Panel_Talk/ClickMask");
                        Assert.True(game.RunUntil(() => GameSession.Data.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_23) == 2
                            && game.Screen.Contains("\"x200\"  FightSceneCanvas/PopUI/Panel_Fight/ActPointTxt"), 10), game.Screen);
                    }
                    Assert.True(game.AttackUntilTheFightEnds(), key + "\n" + game.Screen);
                });
                Assert.DoesNotContain("Exception", errors);
                Assert.Empty(game.Exceptions);
            }
        }
    }
}
