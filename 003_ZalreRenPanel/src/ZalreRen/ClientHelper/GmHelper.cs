/*
 * Routes debug command keys to client-side test actions and to GM requests sent to the server.
 * OnGmCode matches the key: some cases open UI panels with fixed OpenParam values, others call
 * private helpers that send battle, inventory, recipe, talent, mail or wine requests, and keys
 * with no case fall back to a GmCommandInfo record from DataStorage that is turned into a SendGM
 * string. SendGM parses either a fight command or a comma-separated id:count list, while
 * SendMailGM and SendMailMsgGM parse similar lists into parallel reward and count strings for a
 * system mail. Server replies arrive through OnResult and OnError callbacks, which here mostly
 * just log, show a tip or update DataManager state.
 */
using Melvitor.Rex.Mapping;
using Melvitor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.Networking;
using ZalreRen;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.GM;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.AnimaWineModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// GM Helper
    /// </summary>
	public static class GmHelper
    {
        /// <summary>
        /// GM按钮key
        /// </summary>
        public static string[] Keys = new string[] { "测试Sdk", "Sdk登出", "全配方", "全天賦", "建议", "擂台测试", "物品获得", "战斗测试", "交通", "搜索", "提交道具", "图鉴测试", "对话缓存测试", "相机目标测试1", "相机目标测试2", "帮助", "派遣", "日历", "设置", "繁荣", "添加伙伴测试", "系统邮件", "玩家邮件", "取得邮件", "参悟功法" ,"红点清除", "战斗引导1", "战斗引导2", "战斗引导3" };
        /// <summary>
        /// Item keys that TestGetItemList grants, one of each; they are sent exactly as stored,
        /// with no ItemConfig prefix added the way SendGM adds it.
        /// </summary>
        public static string[] itemKeys = new string[] { "cjw_1_1001", "cjw_1_1002", "cjw_1_1003", "cjw_1_1004", "cjw_1_1005", "cjw_1_1006" };
        /// <summary>
        /// Gm操作
        /// </summary>
        /// <param name="key"></param>
        public static void OnGmCode(string key)
        {
            // Cases compare the exact key string, so any key with no case here, including an
            // unknown or misspelled one, reaches the default branch and is looked up as a
            // GmCommandInfo config key.
            switch (key)
            {
                case "设置":
                    break;
                case "测试Sdk":
                    GSdk.Ins.TestSDK();
                    break;
                case "Sdk登出":
                    GSdk.Ins.ChangeUsn();
                    break;
                case "全配方":
                    TestGetAllRecipe();
                    break;
                case "全天賦":
                    TestGetAllTalent();
                    break;
                case "悬赏测试":
                    TestBountyQuestLobby();
                    break;
                case "黑市商店测试":
                    TestCityShop();
                    break;
                case "CityShop02":
                    TestCityShop2();
                    break;
                case "擂台测试":
                    TestOpenChallenge();
                    break;
                case "花间":
                    TestFlowerMeet();
                    break;
                case "物品获得":
                    TestGetItemList();
                    break;
                case "战斗测试":
                    OnChallengeFB01();
                    break;
                case "仓库":
                    OpenWarehouse();
                    break;
                case "吃药界面":
                    OpenTakingDrugs();
                    break;
                case "交通":
                    TestJT();
                    break;
                case "搜索":
                    TestSeach();
                    break;
                case "提交道具":
                    TestTaskItem();
                    break;
                case "图鉴测试":
                    TestHandBook();
                    break;
                case "对话缓存测试":
                    TestTalkRecord();
                    break;
                case "相机目标测试1":
                    TestCameraFri();
                    break;
                case "相机目标测试2":
                    TestCameraSec();
                    break;
                case "建议":
                    TestFeedBack();
                    break;
                case "添加伙伴测试":
                    // The dialog config is read from DataStorage each time the key is pressed and
                    // handed to the talk panel through OpenParam.dialogBase.
                    UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = DataStorage.GetObject<DialogBase>("TestDialog.BehaviourTree07") });
                    break;
                case "系统邮件":
                    TestSysMail();
                    break;
                case "玩家邮件":
                    TestRoleMail();
                    break;
                case "取得邮件":
                    TestGetMail();
                    break;
                case "帮助":
                    UIManager.Instance.Show("Panel_MainHelp", new OpenParam { GroupID = 1 });
                    break;
                case "派遣":
                    UIManager.Instance.Show("Panel_OnHookDispatch");
                    break;
                case "日历":
                    UIManager.Instance.Show("Panel_ActivityValendar");
                    break;
                case "红点清除":
                    // Asks the shared DataManager's red-point manager to send its clear-all
                    // request for red-point state.
                    RexMapper.Global.Get<DataManager>().redPointMgr.SendAllClearRedPointState();
                    break;
                case "繁荣":
                    UIManager.Instance.Show("Panel_Prosperous", new OpenParam() { CityKey = "CityConfig.City_04" });
                    break;
                case "领灵酒经验":
                    TestGetAnimaWineExp();
                    break;
                case "葫芦界面":
                    // The calabash panel is opened inside the callback, so it appears only when
                    // CheckAndGetTalentAllData invokes that callback, not at the moment the key is
                    // pressed.
                    RexMapper.Global.Get<DataManager>().CheckAndGetTalentAllData(() =>
                    {
                        UIManager.Instance.Show("Panel_Calabash");
                    });
                    break;
                case "参悟功法":
                    UIManager.Instance.Show("Panel_StudyAchievement", new OpenParam { index = 1 });
                    break;
                case "战斗引导1":
                    OnChallengeGuideFB01();
                    break;
                case "战斗引导2":
                    OnChallengeGuideFB02();
                    break;
                case "战斗引导3":
                    OnChallengeGuideFB03();
                    break;
                default:
                    // Fallback path: the key itself is used as a DataStorage key for a
                    // GmCommandInfo record.
                    var changeData = DataStorage.GetObject<GmCommandInfo>(key);
                    if (changeData != null)
                    {
                        string gmCommand = "";
                        // A record with a Command string sends it unchanged; otherwise one
                        // id:count pair is built, e.g. itemID "abc" with Count 5 gives "abc:5",
                        // which SendGM turns into a grant of 5 of "ItemConfig.abc".
                        if (string.IsNullOrEmpty(changeData.Command))
                        {
                            gmCommand = changeData.itemID + ":" + changeData.Count;
                        }
                        else
                        {
                            gmCommand = changeData.Command;
                        }
                        SendGM(gmCommand);
                    }
                    else
                    {
                        // With no record for the key nothing is sent, and the tip names the key
                        // that failed.
                        TipMgr.ShowMsg($"GM指令:{key}找不到配置");
                    }
                    break;
            }
        }
        /// <summary>
        /// GM
        /// </summary>
        /// <param name="gmMsg">格式:id:num,id:num... id为不带ItemConfig的关键字</param>
        public static void SendGM(string gmMsg)
        {
            // Null or empty input sends nothing and falls through to the error tip at the end of
            // the method.
            if (!string.IsNullOrEmpty(gmMsg))
            {
                if (gmMsg.Contains("fight"))// 战斗测试直接找服务端
                {
                    // Fight format is fight:zone:tacticsLevel, e.g. "fight:Testfuben01:4" gives
                    // FbId "ZoneConfig.Testfuben01" and TacticsLv 4; the word "fight" anywhere in
                    // the string selects this branch.
                    string[] keys = gmMsg.Split(':');
                    int tacticsLv = 0;
                    // The tactics level is optional: with fewer than three parts, or a third part
                    // int.Parse rejects (the exception is logged), TacticsLv stays 0.
                    if (keys.Length >= 3)
                    {
                        try
                        {
                            tacticsLv = int.Parse(keys[2]);
                        }
                        catch (global::System.Exception e)
                        {
                            LogHelperClient.LogError(e);
                        }
                    }
                    // keys[1] must exist, so the string needs at least one colon; the first-entry
                    // check for this zone runs before the challenge request goes out.
                    RexMapper.Global.Get<DataManager>().HelpManualData.CheckFristEnterCopy("ZoneConfig." + keys[1]);

                    // The result and error callbacks are empty, so this method neither logs nor
                    // reports the outcome of the challenge.
                    RexMapper.Global.Get<BattleModelSender>().SendOnChallenge(
                        new OnChallenge() { FbId = "ZoneConfig." + keys[1], TacticsLv = tacticsLv },
                        NetworkDeliveryMethods.ReliableOrdered
                        ).OnResult(
                        (result) =>
                        {
                        }
                        ).OnError(
                        (err) =>
                        {

                        }
                        );

                    // Returning here keeps a fight command from also being parsed as an item list
                    // below.
                    return;
                }

                List<ItemOperatorAgr> list = new List<ItemOperatorAgr>();
                // Item format is comma-separated id:count pairs, e.g.
                // "cjw_1_1001:3,ItemConfig.abc:2" yields ItemConfig.cjw_1_1001 with count 3 and
                // ItemConfig.abc with count 2.
                string[] id_numArr = gmMsg.Split(',');
                foreach (var id_num in id_numArr)
                {
                    string[] strArr = id_num.Split(':');
                    // A pair without a colon is skipped silently, and any parts after a second
                    // colon are ignored.
                    if (strArr.Length >= 2)
                    {
                        // An id containing "ItemConfig" anywhere is kept as is, otherwise the
                        // prefix is added; int.Parse throws on a non-numeric count, which stops
                        // the whole call before anything is sent.
                        bool isFullKey = strArr[0].IndexOf("ItemConfig") >= 0;
                        list.Add(new ItemOperatorAgr() { Item = isFullKey ? strArr[0] : "ItemConfig." + strArr[0], Count = int.Parse(strArr[1]) });
                    }
                }

                // All parsed pairs travel in one request; if no pair parsed, the request still
                // goes out with an empty list.
                RexMapper.Global.Get<GMSender>().SendGmAddInventoryItems(
                    new GmAddInventoryItems() { Item = list },
                    NetworkDeliveryMethods.ReliableOrdered
                    ).OnResult(
                    (o) =>
                    {
                        LogHelperClient.Log("GmAddInventoryItem OnResult:" + o);
                    }
                    ).OnError(
                    (err) =>
                    {
                        LogHelperClient.Log("GmAddInventoryItem err:" + err);
                    }
                    );
            }
            else
            {
                TipMgr.ShowMsg("GM指令错误");
            }
        }

        /// <summary>
        /// Sends a system mail with item rewards to one role from input shaped
        /// roleId,id:num,id:num..., e.g. "1001,wuxingyao_0_0001:2,ItemConfig.abc:1" yields rewards
        /// "ItemConfig.wuxingyao_0_0001,ItemConfig.abc" and counts "2,1".
        /// </summary>
        public static void SendMailGM(string gmMsg)
        {
            if (!string.IsNullOrEmpty(gmMsg))
            {
                string rewardsStr = "";
                string counStr = "";
                string[] itemStr = gmMsg.Split(',');
                // The first comma part must be the numeric role id; int.Parse throws if it is not.
                int roleId = int.Parse(itemStr[0]);

                // Full reward keys are collected separately so each one can be checked against
                // config before anything is sent.
                List<string> ItemConfigList = new List<string>();
                
                // Starts at 1 because part 0 is the role id; parts without a colon are skipped.
                for (int i = 1; i < itemStr.Length; i++)
                {
                    string[] keys = itemStr[i].Split(':');
                    if (keys.Length >= 2)
                    {
                        // Both branches differ only in whether the ItemConfig prefix is added; the
                        // first pair starts both strings and later pairs are appended after a
                        // comma, so reward and count entries stay index-aligned.
                        if (keys[0].IndexOf("ItemConfig") >= 0)
                        {
                            ItemConfigList.Add(keys[0]);
                            if (rewardsStr.Length <= 0)
                            {
                                rewardsStr = keys[0];
                                counStr = keys[1];
                            }
                            else
                            {
                                rewardsStr = rewardsStr + "," + keys[0];
                                counStr = counStr + "," + keys[1];
                            }
                        }
                        else
                        {
                            ItemConfigList.Add("ItemConfig." + keys[0]);
                            if (rewardsStr.Length <= 0)
                            {
                                rewardsStr = ("ItemConfig." + keys[0]);
                                counStr = keys[1];
                            }
                            else
                            {
                                rewardsStr = rewardsStr + ",ItemConfig." + keys[0];
                                counStr = counStr + "," + keys[1];
                            }
                        }
                    }
                }

                // A single unknown item key blocks the whole mail; with no reward pairs at all the
                // check passes and a mail with empty reward strings is sent.
                bool isRewardCanFind = true;
                for (int i = 0; i < ItemConfigList.Count; i++)
                {
                    var itemData1 = DataStorage.GetObject<InventoryItemInfo>(ItemConfigList[i]);
                    if (itemData1 == null)
                    {
                        isRewardCanFind = false;
                        break;
                    }
                }
                if (isRewardCanFind)
                {
                    // Mail name and body are fixed text here; only the recipient and rewards come
                    // from the input, and a success tip is shown only when the server answers with
                    // a result.
                    RexMapper.Global.Get<GMSender>().SendGmAddSysMail(
                    new GmAddSysMail() { roleid = roleId, mailName = "玩家邮件", mailDesc = "邮件内容", mailRewardsStr = rewardsStr, mailRewardCountsStr = counStr, mailTime = 0 },
                    NetworkDeliveryMethods.ReliableOrdered
                    ).OnResult(
                    (o) =>
                    {
                        TipMgr.ShowMsg("发送成功");
                        LogHelperClient.Log("SendGmAddSysMail OnResult:" + o);
                    }
                    ).OnError(
                    (err) =>
                    {
                        LogHelperClient.Log("SendGmAddSysMail err:" + err);
                    }
                    );
                }
                else
                {
                    // Shown when any reward key has no InventoryItemInfo entry in DataStorage.
                    TipMgr.ShowMsg("没有该道具");
                }
            }
            else
            {
                TipMgr.ShowMsg("GM指令错误");
            }
        }


        /// <summary>
        /// GM
        /// </summary>
        /// <param name="gmMsg">格式:roleId,Name,Content</param>
        /// <param name="gmMsg1">格式:id:num,id:num... id为itemId,例如ItemConfig.wuxingyao_0_0001写wuxingyao_0_0001</param>
        public static void SendMailMsgGM(string gmMsg, string gmMsg1)
        {
            // roleId stays 0 unless gmMsg parses, and 0 blocks sending below, so a missing or
            // empty header ends in the same tip as a missing item.
            int roleId = 0;
            string mailName = "";
            string content = "";

            bool isRewardCanFind = true;
            string rewardsStr = "";
            string counStr = "";

            if (!string.IsNullOrEmpty(gmMsg))
            {
                string[] itemStr = gmMsg.Split(',');
                // Needs at least roleId,Name,Content; extra parts are ignored, so a name or
                // content that contains a comma is cut at that comma.
                if (itemStr.Length < 3 || itemStr[1] == null || itemStr[2] == null)
                {
                    TipMgr.ShowMsg("GM格式错误");
                    return;
                }
                mailName = itemStr[1];
                content = itemStr[2];
                // The role id is parsed last, after the format check; a non-numeric id makes
                // int.Parse throw.
                roleId = int.Parse(itemStr[0]);
            }
            //itemEmailReward物品:数量
            if (!string.IsNullOrEmpty(gmMsg1))
            {
                string[] itemStr1 = gmMsg1.Split(',');
                List<string> ItemConfigList = new List<string>();
                for (int i = 0; i < itemStr1.Length; i++)
                {
                    string[] keys = itemStr1[i].Split(':');
                    if (keys.Length >= 2)
                    {
                        // Same prefixing and comma joining as SendMailGM, e.g.
                        // "wuxingyao_0_0001:2,ItemConfig.abc:1" becomes rewards
                        // "ItemConfig.wuxingyao_0_0001,ItemConfig.abc" with counts "2,1".
                        if (keys[0].IndexOf("ItemConfig") >= 0)
                        {
                            ItemConfigList.Add(keys[0]);
                            if (rewardsStr.Length <= 0)
                            {
                                rewardsStr = keys[0];
                                counStr = keys[1];
                            }
                            else
                            {
                                rewardsStr = rewardsStr + "," + keys[0];
                                counStr = counStr + "," + keys[1];
                            }
                        }
                        else
                        {
                            ItemConfigList.Add("ItemConfig." + keys[0]);
                            if (rewardsStr.Length <= 0)
                            {
                                rewardsStr = ("ItemConfig." + keys[0]);
                                counStr = keys[1];
                            }
                            else
                            {
                                rewardsStr = rewardsStr + ",ItemConfig." + keys[0];
                                counStr = counStr + "," + keys[1];
                            }
                        }
                    }
                }

                // Each collected key must resolve in DataStorage; the loop stops at the first
                // miss.
                for (int i = 0; i < ItemConfigList.Count; i++)
                {
                    var itemData1 = DataStorage.GetObject<InventoryItemInfo>(ItemConfigList[i]);
                    if (itemData1 == null)
                    {
                        isRewardCanFind = false;
                        break;
                    }
                }
            }

            // Both a parsed non-zero role id and resolvable rewards are required before the mail
            // request is sent.
            if (isRewardCanFind && roleId != 0)
            {
                RexMapper.Global.Get<GMSender>().SendGmAddSysMail(
                new GmAddSysMail() { roleid = roleId, mailName = mailName, mailDesc = content, mailRewardsStr = rewardsStr, mailRewardCountsStr = counStr, mailTime = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    TipMgr.ShowMsg("发送成功");
                    LogHelperClient.Log("SendGmAddSysMail OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("SendGmAddSysMail err:" + err);
                }
                );
            }
            else
            {
                TipMgr.ShowMsg("没有该道具");
            }

        }


        static void TestBountyQuestLobby()
        {
            UIManager.Instance.Show(ZalreRenPanel.BountyQuestLobby.Name, new OpenParam() { CityKey = "CityConfig.Citry_01" });
        }

        static void TestCityShop()
        {
            // The two shop tests differ only in the ShopKey passed; the city key is the same in
            // both.
            UIManager.Instance.Show(ZalreRenPanel.CityShopPanel.Name, new OpenParam() { CityKey = "CityConfig.Citry_01", ShopKey = "CityShopConfig.CityShop01" });
        }

        static void TestCityShop2()
        {
            UIManager.Instance.Show(ZalreRenPanel.CityShopPanel.Name, new OpenParam() { CityKey = "CityConfig.Citry_01", ShopKey = "CityShopConfig.CityShop02" });
        }

        static void TestOpenChallenge()
        {
            // Same pattern as the other dialog tests below: load a DialogBase by config key and
            // open the talk panel on it.
            var dialogBase = DataStorage.GetObject<DialogBase>("TestDialog.TestOpenProsperous2");
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogBase });
        }

        static void TestFlowerMeet()
        {
            UIManager.Instance.Show(ZalreRenPanel.FlowerMeetingPanel.Name, new OpenParam() { CityKey = "CityConfig.Citry_01" });
        }

        static void TestGetItemList()
        {
            // Builds one grant of count 1 per non-null entry of itemKeys and sends them together
            // in one request.
            List<ItemOperatorAgr> list = new List<ItemOperatorAgr>();
            for (int i = 0; i < itemKeys.Length; i++)
            {
                if (itemKeys[i] != null)
                {
                    list.Add(new ItemOperatorAgr() { Item = itemKeys[i], Count = 1 });
                }
            }

            RexMapper.Global.Get<GMSender>().SendGmAddInventoryItems(
                new GmAddInventoryItems() { Item = list },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    LogHelperClient.Log("GmAddInventoryItem OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("GmAddInventoryItem err:" + err);
                }
                );
        }

        static void TestGetAllRecipe()
        {
            // Requests every recipe in one call with an empty request object; the reply is only
            // logged.
            RexMapper.Global.Get<GMSender>().SendGmAddAllRecipe(
                new GmAddAllRecipe(),
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    LogHelperClient.Log("GmAddInventoryItem OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("GmAddInventoryItem err:" + err);
                }
                );
        }

        static void TestGetAllTalent()
        {
            // Requests every talent in one call with an empty request object; the reply is only
            // logged.
            RexMapper.Global.Get<GMSender>().SendGmAddAllTalent(
                new GmAddAllTalent(),
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    LogHelperClient.Log("GmAddAllTalent OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("GmAddAllTalent err:" + err);
                }
                );
        }

        private static void OnChallengeFB01()
        {
            // Fixed zone and tactics level 4, the same request SendGM builds from
            // "fight:Testfuben01:4", but without the first-entry check.
            RexMapper.Global.Get<BattleModelSender>().SendOnChallenge(
                new OnChallenge() { FbId = "ZoneConfig.Testfuben01", TacticsLv = 4 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (result) =>
                {
                }
                ).OnError(
                (err) =>
                {

                }
                );
        }

        private static void OnChallengeGuideFB01()
        {
            // Guide battle 1 runs the guide's attack-step check once the server returns a result;
            // errors are ignored.
            RexMapper.Global.Get<BattleModelSender>().SendOnChallenge(
                new OnChallenge() { FbId = "ZoneConfig.fubenyindao01", TacticsLv = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (result) =>
                {
                    RexMapper.Global.Get<DataManager>().Guide.CheckBattle_Atk();
                }
                ).OnError(
                (err) =>
                {

                }
                );
        }

        private static void OnChallengeGuideFB02()
        {
            // Guide battle 2 runs the skill-attack check before the combo check, both on the same
            // DataManager, after a result arrives.
            RexMapper.Global.Get<BattleModelSender>().SendOnChallenge(
                new OnChallenge() { FbId = "ZoneConfig.fubenyindao02", TacticsLv = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (result) =>
                {
                    var dataManager = RexMapper.Global.Get<DataManager>();
                    dataManager.Guide.CheckBattle_SkillAtk();
                    dataManager.Guide.CheckBattle_Combo();
                }
                ).OnError(
                (err) =>
                {

                }
                );
        }

        private static void OnChallengeGuideFB03()
        {
            // Guide battle 3 runs only the breakout check after a result arrives.
            RexMapper.Global.Get<BattleModelSender>().SendOnChallenge(
                new OnChallenge() { FbId = "ZoneConfig.fubenyindao03", TacticsLv = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (result) =>
                {
                    var dataManager = RexMapper.Global.Get<DataManager>();
                    dataManager.Guide.CheckBattle_Breakout();
                }
                ).OnError(
                (err) =>
                {

                }
                );
        }

        private static void OpenWarehouse()
        {
            UIManager.Instance.Show(DalbeTix.WarehousePanel.Name);
        }

        static void OpenTakingDrugs()
        {
            var dataManager = RexMapper.Global.Get<DataManager>();

            // Needs at least one on-battle role; the first one in the list becomes the role the
            // panel is opened for.
            List<string> onBattleRoleId = dataManager.dataCache.Data.OnBattleRoles;
            if (onBattleRoleId.Count <= 0)
                return;
            // Falls back to a second test item key when the first is not found in the bag; with
            // neither present the panel is not opened.
            var item = dataManager.NewBag.GetItemByIndex("ItemConfig.wuxingyao_testGame");
            if (item == null)
                item = dataManager.NewBag.GetItemByIndex("ItemConfig.wuxingyao_testGame1");
            if (item == null)
                return;

            UIManager.Instance.Show(ZalreRenPanel.TakingDrugsPanel.Name, new OpenParam() { RoleId = onBattleRoleId[0], item = item, characterItem = dataManager.GetPlayerCharacter(onBattleRoleId[0]) });
        }

        static void TestJT()
        {
            var dialogBase = DataStorage.GetObject<DialogBase>("main2-1-0.jeidian21003");
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogBase });
        }

        static void TestSeach()
        {
            var dialogBase = DataStorage.GetObject<DialogBase>("TestDialog.SeachDialog");
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogBase });
        }


        static void TestTaskItem()
        {
            // Opens the task bag with a fixed selection node, so the panel shows that quest's item
            // request rather than one from live quest data.
            UIManager.Instance.Show("Panel_TaskBag", new OpenParam() { SelectTaskBagParam = new SelectTaskBagNode() { ExId = "1002", Quality = 1, QuestKey = "YiZhanTestQuest01", Count = 2 } });
        }

        static void TestHandBook()
        {
            var dataManager = RexMapper.Global.Get<DataManager>();
            // Flips a flag stored on the shared DataManager, so its state persists between
            // presses, and the tip reports the new state.
            if (dataManager.isHandBookTestOpen == true)
            {
                dataManager.isHandBookTestOpen = false;
                TipMgr.ShowMsg("图鉴测试关闭");
            }
            else
            {
                dataManager.isHandBookTestOpen = true;
                TipMgr.ShowMsg("图鉴测试开启");
            }
        }

        static void TestTalkRecord()
        {
            UIManager.Instance.Show("Panel_TalkRecords");
        }

        static void TestCameraFri()
        {
            var dialogBase = DataStorage.GetObject<DialogBase>("TestDialog.TestCameraChange1");
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogBase });
        }

        static void TestCameraSec()
        {
            var dialogBase = DataStorage.GetObject<DialogBase>("TestDialog.TestCameraChange2");
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogBase });
        }

        static void TestFeedBack()
        {
            UIManager.Instance.Show("Panel_FeedBack", new OpenParam()); // the panel reads its page from the parameter
        }

        static int num = 0;
        static void TestSysMail()
        {
            // Sends a fixed mail whose reward and count strings use the single-entry form
            // SendMailGM builds, here one item key with count "2", to role id -1 as given.
            RexMapper.Global.Get<GMSender>().SendGmAddSysMail(
                new GmAddSysMail() { roleid = -1, mailName = "系统邮件", mailDesc = "邮件内容", mailRewardsStr = "ItemConfig.lzw_0_2013", mailRewardCountsStr = "2", mailTime = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    LogHelperClient.Log("SendGmAddSysMail OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("SendGmAddSysMail err:" + err);
                }
                );
        }

        static void TestRoleMail()
        {
            var dataManager = RexMapper.Global.Get<DataManager>();
            var playerId = dataManager.dataCache.PlayerId;
            // Sends a mail with empty reward and count strings to a hard-coded role id, so no
            // items are attached.
            RexMapper.Global.Get<GMSender>().SendGmAddSysMail(
                new GmAddSysMail() { roleid = 961231, mailName = "玩家邮件", mailDesc = "邮件内容hehe", mailRewardsStr = "", mailRewardCountsStr = "", mailTime = 0 },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    LogHelperClient.Log("SendGmAddSysMail OnResult:" + o);
                }
                ).OnError(
                (err) =>
                {
                    LogHelperClient.Log("SendGmAddSysMail err:" + err);
                }
                );
        }

        static void TestGetMail()
        {
            var data = RexMapper.Global.Get<DataManager>();
            var playerId = data.dataCache.PlayerId;

            // The request carries MailBag's lastGetMailId, and on result the returned mails are
            // added to the same MailBag.
            var future = RexMapper.Global.Get<MailModelSender>()
                .SendGetMails(
                new GetMails() { lastGetMailId = data.MailBag.lastGetMailId },
                NetworkDeliveryMethods.ReliableOrdered
                ).OnResult(
                (o) =>
                {
                    data.MailBag.AddMails(o.mails);
                    LogHelperClient.Log("SendGetMails OnResult:" + o);
                }
                );

            // The error handler is attached to the same future after OnResult returns it, so both
            // callbacks belong to this one request.
            future.OnError(
            (err) =>
            {
                LogHelperClient.Log("SendGetMails err:" + err);
            }
            );
        }

        static void TestGetAnimaWineExp()
        {
            // Collects one message per character found locally, so all gains can be shown together
            // after the loop.
            List<string> msgList = new List<string>();
            RexMapper.Global.Get<AnimaWineModelSender>()
             .SendGetAnimaWineExp(
             new GetAnimaWineExp(),
             NetworkDeliveryMethods.ReliableOrdered
             ).OnResult(
             (result) =>
             {
                 var data = RexMapper.Global.Get<DataManager>();
                 var playerCache = data.dataCache;
                 // The returned wine state replaces the cached value before any message is built.
                 playerCache.Data.AnimaWine = result.AnimaWine;
                 for (int i = 0; i < result.ResultMsg.Count; i++)
                 {
                     string id = result.ResultMsg[i].RoleId;
                     // Entries whose role id does not match a local character are skipped and
                     // produce no message.
                     PlayerCharacterItem character = RexMapper.Global.Get<DataManager>().GetPlayerCharacter(id);
                     if (character != null)
                     {
                         string msg = "";
                         // The player's own character is named by the cached player name; every
                         // other character by its info object's base name.
                         if(id == playerCache.Data.Charater.Info)
                        {
                             msg = playerCache.Data.PlayerName;
                        }
                        else
                        {
                             msg = character.GetInfoObject().BaseInfo.Name;
                        }
                         bool isShow = false;
                         // E.g. Exp 50 and not full gives "<name>饮用灵酒增加50经验。", Exp 50 and full
                         // gives "…经验，经验已满。", Exp 0 and full gives "<name>经验已满。", Exp 0 and not
                         // full leaves just the name.
                         if (result.ResultMsg[i].Exp > 0)
                         {
                             msg = msg + "饮用灵酒增加" + result.ResultMsg[i].Exp + "经验";
                             isShow = true;
                         }
                         if (result.ResultMsg[i].IsFull == true)
                         {
                             if (isShow)
                                 msg += "，";
                             msg += "经验已满。";
                         }
                         else
                         {
                             if (isShow)
                                 msg += "。";
                         }
                         msgList.Add(msg);
                         // Each line is shown at once as a log tip, and the whole list is shown
                         // again after the loop ends.
                         TipMgr.ShowLogMsg(msg);
                     }
                 }

                 TipMgr.ShowMsg(msgList);
                 // Set only after a successful result; no error handler is attached here, so a
                 // failed request leaves this value unchanged.
                 Rexes.AnimaWineRequest.Value = 1;
             });
        }
    }
}
