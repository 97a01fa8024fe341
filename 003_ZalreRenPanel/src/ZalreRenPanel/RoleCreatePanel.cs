/*
 * Drives the naming and destiny-skill step of character creation and sends the final create
 * request. Open clears the cached character's DestinySkill list, fills in a random name and asks
 * the server for random destiny skills, whose reply fills DestinyItemViews and redraws the
 * attribute groups. The toggle handlers edit Data.dataCache.Data.Charater.DestinySkill directly,
 * and ShowAttr rebuilds every group from that list. Confirming checks the skill count, the name
 * and its sensitive words, then asks for confirmation and sends the cached shape, info and skills.
 * A successful reply updates the cached player state and switches to the map scene when a current
 * map object exists.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.System;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel
{
    public class RoleCreatePanel : BasePanel
    {
        public static string Name = "Panel_RoleCreate";
        [Header("RoleCreate")]
        public Button ReturnBtn;
        public Button RandomBtn;
        public Button SureBtn;
        public InputField NameTxt;
        public Button NameRandomBtn;

        public AttrInfoObj AttrInfo;
        public AttrInfoObj EleAttrInfo;
        public AttrInfoObj SubAttrInfo;
        public AttrInfoObj TraitAttrInfo;

        public RoleCreateDestinyItemView[] DestinyItemViews;
        public RoleShapeIconView RoleIcon;

        public Text SkillTxt;
        public Text DestinyItemTxt;
        private bool isDestinyRandom;

        /// <summary>
        /// Exact number of destiny skills the player must pick; the toggle handlers, the count
        /// label and the send check all compare against it.
        /// </summary>
        private int destinyItemLimit = 1;

        public override void AddListeners()
        {
            base.AddListeners();

            // Before returning to login, an open login-server connection is closed, with
            // isNeedReConnect cleared first.
            Listeners += ReturnBtn.AsRexListener().Subscribe(_ => {
                    //点击返回键
                    if (Get<NetworkSubSystem>().isConnectLoginServer)
                    {
                        Get<NetworkSubSystem>().isNeedReConnect = false;
                        Get<NetworkSubSystem>().Client.Close("返回登录");
                    }
                    UIManager.Instance.ShowLogin();
                    Close();

                });

            Listeners += SureBtn.AsRexListener().Subscribe(_ => {
                    OnClickSure();
                });

            Listeners += NameRandomBtn.AsRexListener().Subscribe(_ =>
            {
                RandomName();
            });

            Listeners += RandomBtn.AsRexListener().Subscribe(_ => {
                OnClickRandom();
            });

            foreach (RoleCreateDestinyItemView item in DestinyItemViews)
            {
                // Each toggle keeps its own skill id in DestinySkill in step with its on/off
                // state, and the attribute preview is then redrawn.
                Listeners += item.SelectedToggle.AsRexListener().Subscribe(isOn =>
                {
                    PlayerCharacterItem player = Data.dataCache.Data.Charater;
                    if (isOn)
                    {
                        // While under the limit the id is simply added.
                        if (player.DestinySkill.Count < destinyItemLimit)
                        {
                            player.DestinySkill.Add(DataStorage.GetDataId(item.DisplayedData));
                        }
                        else if (destinyItemLimit == 1)
                        {
                            foreach (var item2 in DestinyItemViews)
                            {
                                if (item != item2)
                                {
                                    item2.SelectedToggle.isOn = false;
                                }
                            }

                            player.DestinySkill.Add(DataStorage.GetDataId(item.DisplayedData));
                        }
                        else
                        {
                            // With a larger limit, a selection past it is undone on the toggle
                            // itself and a message is shown instead.
                            item.SelectedToggle.isOn = false;
                            TipMgr.ShowMsg("已达到选择上限");
                        }

                    }
                    else
                    {
                        player.DestinySkill.Remove(DataStorage.GetDataId(item.DisplayedData));
                    }
                    if (!isDestinyRandom)
                    {
                        ShowAttr();
                    }

                });
            }
        }
        /// <summary>
        /// Working bonus totals reused by every ShowAttr call: AddAttr is copied into it and the
        /// destiny skill bonuses are then added on top.
        /// </summary>
        public AllAttrValue addAttrMid = new AllAttrValue();
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            RoleIcon.SetMode(ShapeIconViewType.All);
            RoleIcon.SetData(Data.dataCache.Data.Charater.RoleShape);

            // Starting from an empty list keeps skills left over from an earlier visit out of the
            // count and the send request.
            Data.dataCache.Data.Charater.DestinySkill.Clear();
            RandomName();
            OnClickRandom();
        }

        private void ShowDeSkill()
        {
            
        }
        private List<AttrItem> skillAddAttrs = new List<AttrItem>();
        private void ShowAttr()
        {
            // The label shows picked over allowed, for example "0/1" right after the random reply
            // clears the list.
            DestinyItemTxt.text = $"{Data.dataCache.Data.Charater.DestinySkill.Count}/{destinyItemLimit}";
            PlayerCharacterItem player = Data.dataCache.Data.Charater;
            AttrInfoParam attrInfoParam = new AttrInfoParam();
            // Base values come from BaseAttr, or from a fresh AllAttrValue when BaseAttr is null.
            AllAttrValue allAttrValue = player.BaseAttr == null ? new AllAttrValue() : player.BaseAttr;
            //重构技能属性加成
            ShowSkillTxt();
            AllAttrValue.CloneAllAttrValue(player.AddAttr,addAttrMid, true);
            addAttrMid.Add(skillAddAttrs);

            attrInfoParam.Title = "基础";
            attrInfoParam.nodes = new List<AttrNode>()
            {
                new AttrNode{type=AttrTypes.Hp,Value=allAttrValue.Hp,AddValue=addAttrMid.Hp},
                new AttrNode{type=AttrTypes.Atk,Value=allAttrValue.Atk,AddValue=addAttrMid.Atk},
                new AttrNode{type=AttrTypes.Def,Value=allAttrValue.Def,AddValue=addAttrMid.Def},
                new AttrNode{type=AttrTypes.Speed,Value=allAttrValue.Speed,AddValue=addAttrMid.Speed},
            };
            AttrInfo.SetData(attrInfoParam);

            AttrInfoParam eleAttrInfoInfo = new AttrInfoParam();
            eleAttrInfoInfo.Title = "灵根";
            eleAttrInfoInfo.isEleAttr = true;
            eleAttrInfoInfo.nodes = new List<AttrNode>()
            {
                new AttrNode{type=AttrTypes.EleGold,Value=allAttrValue.EleGold,AddValue=addAttrMid.EleGold},
                new AttrNode{type=AttrTypes.EleWood,Value=allAttrValue.EleWood,AddValue=addAttrMid.EleWood},
                new AttrNode{type=AttrTypes.EleWater,Value=allAttrValue.EleWater,AddValue=addAttrMid.EleWater},
                new AttrNode{type=AttrTypes.EleFire,Value=allAttrValue.EleFire,AddValue=addAttrMid.EleFire},
                new AttrNode{type=AttrTypes.EleSoil,Value=allAttrValue.EleSoil,AddValue=addAttrMid.EleSoil}
            };
            EleAttrInfo.SetData(eleAttrInfoInfo);

            AttrInfoParam subAttrInfoInfo = new AttrInfoParam();
            subAttrInfoInfo.Title = "特性";
            subAttrInfoInfo.nodes = new List<AttrNode>()
            {
                new AttrNode{type=AttrTypes.Fitness,Value=allAttrValue.Fitness,AddValue=addAttrMid.Fitness},
                new AttrNode{type=AttrTypes.Lucky,Value=allAttrValue.Lucky,AddValue=addAttrMid.Lucky},
                new AttrNode{type=AttrTypes.Charm,Value=allAttrValue.Charm,AddValue=addAttrMid.Charm}
            };
            SubAttrInfo.SetData(subAttrInfoInfo);

            // The reputation group reads AllAttr and sets no AddValue, unlike the groups above
            // that split base and bonus.
            AllAttrValue allAttrValue2 = player.AllAttr;
            AttrInfoParam traitAttrInfoInfo = new AttrInfoParam();
            traitAttrInfoInfo.Title = "声望";
            traitAttrInfoInfo.nodes = new List<AttrNode>()
            {
                new AttrNode{type=AttrTypes.Justice,Value=allAttrValue2.Justice},
                new AttrNode{type=AttrTypes.Evil,Value=allAttrValue2.Evil},
            };
            TraitAttrInfo.SetData(traitAttrInfoInfo);
        }

        private void ShowSkillTxt()
        {
            // The list and text are rebuilt from scratch each call, so a skill that was unselected
            // leaves no text or bonus behind.
            skillAddAttrs.Clear();
            SkillTxt.text = "";
            List<string> destinys = Data.dataCache.Data.Charater.DestinySkill;
            for (int i = 0; i < destinys.Count; i++)
            {
                var destiny = DataStorage.GetObject<SkillInfo>(destinys[i]);
                // Entries are separated by a blank line; two skills give "A:\nDescA\n\nB:\nDescB".
                if (i > 0)
                {
                    SkillTxt.text += "\n\n";
                }
                SkillTxt.text += $"{destiny.Name}:\n";
                SkillTxt.text += $"{destiny.Desc}";
                // Each selected skill's Attr entries are collected here for ShowAttr to add to the
                // bonus totals.
                skillAddAttrs.AddRange(destiny.Attr);
            }
            // Turns literal backslash-n pairs in the configured descriptions into real line
            // breaks.
            SkillTxt.text = SkillTxt.text.Replace("\\n","\n");
        }

        private void RandomName()
        {
            StartCoroutine(nameof(SearchRandomName));
        }
        /// <summary>
        /// Picks a random NameWordsInfo group, waits one frame, then picks a random word from that
        /// group as the name; Random.Range with integers excludes the upper bound, so both indexes
        /// stay in range.
        /// </summary>
        IEnumerator SearchRandomName()
        {
            List<NameWordsInfo> list = DataStorage.GetObjects<NameWordsInfo>().ToList();
            int index = UnityEngine.Random.Range(0, list.Count);

            yield return null;
            List<string> names = list[index].Words;
            index = UnityEngine.Random.Range(0, names.Count);
            NameTxt.text = names[index];

            
        }

        /// <summary>
        /// 点击确认.
        /// </summary>
        private void OnClickSure()
        {
            StartCoroutine(SendCreateCharacter());
        }

        /// <summary>
        /// 发送创建请求.
        /// </summary>
        IEnumerator SendCreateCharacter()
        {
            // Checks run in order (skill count, non-empty name, sensitive words), and the first
            // failure shows a message and ends the coroutine without sending.
            if (Data.dataCache.Data.Charater.DestinySkill.Count != destinyItemLimit)
            {
                TipMgr.ShowMsg($"请选择{destinyItemLimit}个初始命格");
                yield break;
            }
            if (NameTxt.text.Length <= 0)
            {
                TipMgr.ShowMsg("请输入名字");
                yield break;
            }
            // StrSearchAsync never really suspends, since the task it awaits has already finished,
            // so hasBan is set by the time the coroutine resumes.
            yield return StrSearchAsync();//检查名字
            if (hasBan)
            {
                TipMgr.ShowMsg("名字存在敏感字");
                yield break;
            }
            // The request is sent only from the dialog's OK callback; cancelling or closing the
            // dialog sends nothing.
            TipMgr.ShowConfirmTip(new ConfirmParams
            {
                isShowCancel = true,
                isShowClose = true,
                MsgStr = "确认名字为:" + NameTxt.text,
                OkCall = () =>
                {
                    Get<ZalreRen.Models.CoreModels.CoreModelSender>().SendCreateCharacter(new
                        CreateCharacter
                    {
                        Info = Data.dataCache.Data.Charater.Info,
                        RoleShape = Data.dataCache.Data.Charater.RoleShape,
                        RoleShapeAvatar = Data.dataCache.Data.Charater.RoleShapeAvatar,
                        RoleShapeBmAvatar = Data.dataCache.Data.Charater.RoleShapeBmAvatar,
                        DestinySkill = Data.dataCache.Data.Charater.DestinySkill,
                        PlayerName = NameTxt.text,
                    })
                    //创建角色返回结果
                    .OnResult(result =>
                    {
                        // Only an active character in the reply updates the cache; any other reply
                        // leaves the panel as it is.
                        if (result.IsCharacterActive)
                        {
                            Data.dataCache.Data.PlayerName = result.PlayerName;
                            Data.dataCache.Data.IsCharacterActive = result.IsCharacterActive;

                            var ns = Get<NetworkSubSystem>();
                            var player = Data.dataCache.Data.Charater;
                            // A negative login server index falls back to 0, and with no server
                            // entries the name falls back to a placeholder; a ServerId that does
                            // not parse as an int leaves serverid at 0.
                            int serverIndex = Data.LoginServerIndexs >= 0 ? Data.LoginServerIndexs : 0;
                            string serverName = Data.serverInfos.Count > 0 ? Data.serverInfos[serverIndex].serverName : "无";
                            int.TryParse(Data.ServerId, out var serverid);
                            GSdk.SubmitGameData(2, ns.playerId, Data.dataCache.Data.PlayerName, serverid, serverName,
                                0, "无", 0, player.Lv, 0, 0, 0, "无", 0, 0, "无", 0, "无", 0);
                            // The second report, the map assignment and the scene change happen
                            // only when the cached map data resolves to a map object.
                            if (Data.dataCache.CurrentMapData?.GetMapObject() != null)
                            {
                                GSdk.SubmitGameData(3, ns.playerId, Data.dataCache.Data.PlayerName, serverid,
                                    serverName, 0, "无", 0, player.Lv, 0, 0, 0, "无", 0, 0, "无", 0, "无", 0);
                                Data.currMap = Data.dataCache.CurrentMapData.Map;
                                Data.isShowedPlayGameFirstLogMsg = false;
                                UIManager.Instance.ChangeScene("GameMapScene");
                            }
                        }
                    });
                }
            });
            
        }
        bool hasBan = false;
        /// <summary>
        /// Resets hasBan, then checks the current name text against the sensitive-word filter after
        /// initialising it.
        /// </summary>
        async Task StrSearchAsync()
        {
            hasBan = false;
            FilterSensitiveWords.Initialize();
            string str = NameTxt.text;
            string re = "";
            hasBan =  await Task.FromResult(FilterSensitiveWords.IsContainSensitiveWords(ref str, out re));//判断是否含有忌讳字符
        }

        /// <summary>
        /// 点击了随机技能.
        /// </summary>
        private void OnClickRandom()
        {
            Get<ZalreRen.Models.CoreModels.CoreModelSender>().SendCreateRoleRand(new
                CreateRoleRand
            {
                Info = Data.dataCache.Data.Charater.Info
            })
            //技能随机结果
            .OnResult(r =>
            {
                // The old picks are cleared before the new skills are shown, so no id from the
                // previous roll can reach the send request.
                Data.dataCache.Data.Charater.DestinySkill.Clear();
                RandomSkillFromServer(r.randSkillStrs);
                ShowDeSkill();
                ShowAttr();
            });
        }
        /// <summary>
        /// Keeps each RoleCreateDestinySkillInfo whose Skill equals one of the server strings and
        /// whose skill object has the destiny-passive type id, and shows the matches in order on
        /// the item views.
        /// </summary>
        private void RandomSkillFromServer(List<string> randSkillStrs)
        {
            int type = GameConfigInfo.Default.SkillId.GetTypeID(SkillType.DestinyPassive);
            List<ZalreRen.Models.CoreModels.RoleCreateDestinySkillInfo> enableSkills = new List<ZalreRen.Models.CoreModels.RoleCreateDestinySkillInfo>();
            var skillInfos = DataStorage.GetObjects<ZalreRen.Models.CoreModels.RoleCreateDestinySkillInfo>();
            foreach (var str in randSkillStrs)
            {
                foreach (var info in skillInfos)
                {
                    // A string that matches several entries adds each of them, and a string
                    // repeated in the reply adds its matches again.
                    if (str.Equals(info.Skill))
                    {
                        if (info.GetSkillObject()?.Type == type)
                        {
                            enableSkills.Add(info);
                        }
                    }
                }
            }
            // With no match the views keep their old data; otherwise views past the match count
            // are cleared. Example: three views and two matches fill views 0 and 1 and clear view
            // 2.
            if (enableSkills.Count > 0)
            {
                for (int i = 0; i < DestinyItemViews.Length; i++)
                {
                    if (i < enableSkills.Count)
                    {
                        DestinyItemViews[i].SetData(enableSkills[i].GetSkillObject());
                    }
                    else
                    {
                        DestinyItemViews[i].SetData(null);
                    }
                    // Every toggle is reset to off; because DestinySkill was already cleared,
                    // their handlers' removals find nothing to remove.
                    DestinyItemViews[i].SelectedToggle.isOn = false;
                }
            }
            isDestinyRandom = false;
        }
    }
}
