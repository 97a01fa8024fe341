/*
 * A breakthrough panel where the player picks inventory materials to raise a character's level.
 * Open checks the character and its level info, recycles old pooled cost buttons, and builds two
 * LvUpLimitConrl selection controllers: one for a single special material and one for the required
 * break materials. It also adds one pooled button per BreakCost entry, and each button opens the
 * selection bag on the matching controller. Changes in either controller trigger UpdateDisplay,
 * which copies the current selections onto the buttons. OnClickSure checks experience and
 * selections, merges the chosen items by ExId and sends the level-up request. Its reply callback
 * writes the new stats back onto the character, then clears a red point and reports the level to
 * the SDK.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen;
using ZalreRen.System;
using ZalreRen.ClientHelper;
using EnumsNET;
using System.Linq;
using ZalreRen.Models.CoreModels;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRenPanel.RoleInfoPage;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class RoleLvUpPanel : BasePanel
    {
        public static string Name = "Panel_RoleLvUp";
        public Text TitleTxt;
        public LvUpItemBtn SpecCostItem;
        public RectTransform CostItemGp;
        List<LvUpItemBtn> specCostItems = new List<LvUpItemBtn>();
        List<LvUpItemBtn> costItems = new List<LvUpItemBtn>();

        public Button TipBtn;
        public Button SureBtn;
        public LvUpSelectBag Bag;

        public GameObject SpecModel;
        public GameObject LvUpItemBtnPref;
        public GameObject NoCostTxtObj;

        private PlayerCharacterItem targetCharacter;
        private CharacterLvInfo LvInfo;

        /// <summary>
        /// The special controller allows one pick. The other allows as many picks as there are
        /// BreakCost entries.
        /// </summary>
        private LvUpLimitConrl currSpecConrl;
        private LvUpLimitConrl currConrl;

        private int roleIndex;

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            // The role index only feeds the red point id, ROLE_INDEX_INTERVAL * roleIndex +
            // BreakMaterialChange. If the interval were 100, role 2 would give 200 plus the event
            // value.
            roleIndex = openParam == null ? 0 : openParam.roleIndex;

            targetCharacter = openParam == null ? null : openParam.characterItem;

            if (targetCharacter == null)
            {
                Close();
                return;
            }

            LvInfo = targetCharacter.GetLvInfo();

            if (LvInfo == null)
            {
                Close();
                return;
            }

            Bag.gameObject.SetActive(false);

            // ClearBtns disposes Listeners, so it must run before any subscription below, or those
            // subscriptions would be thrown away.
            ClearBtns();

            currSpecConrl = new LvUpLimitConrl(LvInfo.AttrMaterials, 1, "天材地宝");
            currConrl = new LvUpLimitConrl(LvInfo.BreakCost, LvInfo.BreakCost.Count, "必要材料");
            Listeners += currSpecConrl.OnChanged.AsRexListener().Subscribe(_ =>
            {
                UpdateDisplay();
            });
            Listeners += currConrl.OnChanged.AsRexListener().Subscribe(_ =>
            {
                UpdateDisplay();
            });
            if (Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 
                (int)GameEnums.GameEvent.BreakMaterialChange))
            {
                 Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 
                     (int)GameEnums.GameEvent.BreakMaterialChange);
            }
            // The special slot starts empty and is filled only through the bag bound to
            // currSpecConrl.
            SpecCostItem.SetData(null);
            Listeners += SpecCostItem.GetComponent<Button>().AsRexListener().Subscribe(_ =>
            {
                Bag.ShowTween(currSpecConrl);
            });
            // The special material area shows only when the level needs a special break and lists
            // at least one material.
            SpecModel.SetActive(LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0);
            foreach (var item in LvInfo.BreakCost)
            {
                // The pool key "LvUpItemBtn" must match the key ClearBtns uses when recycling.
                var obj = ObjectPool.GetInstance().GetObj("LvUpItemBtn", LvUpItemBtnPref);
                var lvUpItemBtn = obj.GetComponent<LvUpItemBtn>();
                lvUpItemBtn.SetData(null);
                // Passing false keeps the button's local layout instead of its world position
                // under the new parent.
                obj.transform.SetParent(CostItemGp,false);
                costItems.Add(lvUpItemBtn);
                Listeners += obj.GetComponent<Button>().AsRexListener().Subscribe(_ =>
                {
                    Bag.ShowTween(currConrl);
                });
            }
            // A "no cost" text replaces the button list when BreakCost is empty.
            NoCostTxtObj.SetActive(LvInfo.BreakCost.Count == 0);
            Listeners += TipBtn.AsRexListener().Subscribe(_ => ShowTip());
            Listeners += SureBtn.AsRexListener().Subscribe(_ => OnClickSure());
            TitleTxt.text = LvInfo.TypeName + LvInfo.Name;
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            if (targetCharacter == null)
                return;
            if (LvInfo == null)
                return;
            var specItems = currSpecConrl.NewGetSelectItems();
            // If several special items were ever selected, the loop leaves the last one displayed.
            // With a limit of 1, at most one is selected.
            if (specItems.Count > 0)
            {
                foreach (KeyValuePair<int, PlayerInventoryItem> pair in specItems)
                {
                    SpecCostItem.SetData(pair.Value);
                }
            }
            else
            {
                SpecCostItem.SetData(null);
            }
            //还要更新显示
            List<PlayerInventoryItem> bagItemList = new List<PlayerInventoryItem>();
            // Selected items, their counts and their limits come from currConrl. The counts and
            // limits are looked up by the item's ExId further down.
            var currBagItems = currConrl.NewGetSelectItems();
            var curBagNums = currConrl.NewGetSelectItemsNum();
            var curBagLimits = currConrl.NewGetCurLimits();
            var currBagItemsList = currBagItems.Values.ToList();
            for (int i = 0; i < currBagItemsList.Count; i++)
            {
                for (int k = 0; k < bagItemList.Count; k++)
                {
                    if (!bagItemList[k].Item.Equals(currBagItemsList[i].Item))
                    {
                        bagItemList.Add(currBagItemsList[i]);
                        break;
                    }
                }
                if (bagItemList.Count <= 0)
                {
                    bagItemList.Add(currBagItemsList[i]);
                }
            }
            // Buttons are filled in order from the collected items. Any extra buttons are emptied,
            // and items beyond the button count are not shown.
            for (int i = 0; i < costItems.Count; i++)
            {
                if (i < bagItemList.Count)
                {
                    costItems[i].SetData(bagItemList[i]);
                    costItems[i].SetNum(curBagNums[bagItemList[i].GetItemObject().ExId], curBagLimits[bagItemList[i].GetItemObject().ExId]);
                }
                else
                {
                    costItems[i].SetData(null);
                }
            }
        }

        /// <summary>
        /// Resetting isInitPanel lets the next Open start from a fresh state.
        /// </summary>
        public override void Close()
        {
            base.Close();
            Listeners?.Dispose();
            isInitPanel = false;
        }

        /// <summary>
        /// Children are recycled from last to first so that indices stay valid if recycling removes
        /// a child. DetachChildren then unparents whatever is still under the group.
        /// </summary>
        void ClearBtns()
        {
            Listeners?.Dispose();
            AddListeners();
            int count = CostItemGp.childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                ObjectPool.GetInstance().RecycleObj(CostItemGp.GetChild(i).gameObject, "LvUpItemBtn");
            }

            CostItemGp.DetachChildren();

            costItems.Clear();
        }

        void ShowTip()
        {
            UIManager.Instance.Show(RoleLvUpTipPanel.Name, new OpenParam
            {
                characterItem = targetCharacter
            });
        }

        void OnClickSure()
        {
            if (LvInfo == null)
                return;

            // A breakthrough needs the character's LvExp to reach the level's LvExp. Otherwise
            // only a message is shown.
            if (targetCharacter.LvExp >= LvInfo.LvExp)
            {
                var costBag = currConrl.NewGetSelectItems();
                string s = "需要:";
                //遍历所怪物所消耗的材料
                bool bSelect = true;
                // Every required material without a matching selection is appended to the message
                // as its name and count, with no separator between entries.
                for (int i = 0; i < LvInfo.BreakCost.Count; i++)
                {
                    var item = LvInfo.BreakCost[i];
                    if (!currConrl.NewGetSelectItemByExId(item))
                    {
                        s += item.GetItemObject().Name + "类*" + item.Count;
                        bSelect = false;
                    }
                }
                // The message is shown, but the method continues, so the special material check
                // below can show a second message.
                if (!bSelect)
                {
                    TipMgr.ShowMsg(s);
                }

                // Only the first selected special item is sent. It is null when nothing is chosen.
                var specBagItems = currSpecConrl.NewGetSelectItems().Values.ToList();
                var specCostOne = specBagItems.Count > 0 ? specBagItems[0] : null;
                // When a special material is required but missing, the message is rebuilt to list
                // the alternatives, joined by a separator between entries.
                if (LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0 && specCostOne == null)
                {
                    s = "需要天材地宝:";
                    for (int i = 0; i < LvInfo.AttrMaterials.Count; i++)
                    {
                        if (i > 0) s += "或";
                        var item = LvInfo.AttrMaterials[i];
                        s += " " + item.GetItemObject().Name + "类*" + item.Count;
                    }
                    TipMgr.ShowMsg(s);
                    bSelect = false;
                }
                if (bSelect)
                {
                    List<ItemOperatorAgr> itemAgr = new List<ItemOperatorAgr>();
                    List<PlayerInventoryItem> itemsLVinfos = new List<PlayerInventoryItem>();
                    var hadSelectBagNums = currConrl.NewGetSelectItemsNum();
                    // Selected items are merged by ExId. Repeats of an id add their Count to the
                    // first entry, which starts at the first item's Count.
                    foreach (var item in costBag.Values)
                    {
                        var itemId = item.GetItemObject().ExId;
                        bool b_isNewItem = true;
                        for (int k = 0; k < itemsLVinfos.Count; k++)
                        {
                            // On merged entries, Rid holds the ExId rather than an inventory id,
                            // so this comparison matches by item kind.
                            if (itemsLVinfos[k].Rid == itemId)
                            {
                                b_isNewItem = false;
                            }
                        }
                        if (!b_isNewItem)
                        {
                            itemsLVinfos.Where(o => o.Rid == itemId).FirstOrDefault().Count += item.Count;
                        }
                        else
                        {
                            itemsLVinfos.Add(new PlayerInventoryItem
                            {
                                Item = item.Item,
                                Count = item.Count,
                                Rid = itemId
                            }
                            );
                        }
                    }
                    for (int i = 0; i < itemsLVinfos.Count; i++)
                    {
                        itemAgr.Add(new ItemOperatorAgr
                        {
                            Item = itemsLVinfos[i].Item,
                            Count = itemsLVinfos[i].Count
                        });
                    }

                    // SpecItem is null when no special material was chosen.
                    var req = Get<CoreModelSender>().SendRoleLvUp(new RoleLvUp
                    {
                        Character = targetCharacter.Info,
                        CostItemByOper = itemAgr,
                        SpecItem = specCostOne
                    });

                    // The callback copies the server's level, experience, HP and break state onto
                    // the cached character. It then clears the same red point id that Open
                    // checked.
                    req.OnResult(_ =>
                    {
                        targetCharacter.Lv = _.Lv;
                        targetCharacter.LvExp = _.LvExp;
                        targetCharacter.CurHp = _.CurHp;
                        targetCharacter.LvSpecBreakItem = _.LvSpecBreakItem;
                        targetCharacter.CurBreakEvent = _.CurBreakEvent;
                        Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex +
                   (int)GameEnums.GameEvent.BreakMaterialChange);
                        var Net = Get<NetworkSubSystem>();

                        var roleData = Data.dataCache.Data.Charater;
                        int InServerID = 0;
                        // A negative login index falls back to server 0. When there are no
                        // servers, a fixed placeholder name is used.
                        int disServerID = Data.LoginServerIndexs >= 0 ? Data.LoginServerIndexs : 0;
                        string disServerName = Data.serverInfos.Count > 0 ? Data.serverInfos[disServerID].serverName : "无";
                        // InServerID stays 0 when ServerId does not parse as an integer.
                        int.TryParse(Data.ServerId, out InServerID);

                        GSdk.SubmitGameData(4, Net.playerId, Data.dataCache.Data.PlayerName, InServerID, disServerName, 0, "无",
                            0, roleData.Lv, 0, 0, 0, "无", 0, 0, "无", 0,
                            "无", 0, null);
                        GSdk.Statistic.LevelUp(targetCharacter.Info, targetCharacter.Lv);
                        Rexes.CharacterLvUp.Value = _.Info;
                        Get<DataManager>().UpdateSkillClock();
                    });
                    // The panel closes right after sending, so the reply callback always runs
                    // after Close.
                    Close();

                }
            }
            else
            {
                TipMgr.ShowMsg("灵气不足突破");
            }
        }
    }
}
