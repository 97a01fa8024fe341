/*
 * Shows a tip panel for one routine from the cached routine bag, and lets the player fit it to or
 * remove it from the current hero's technique item. Open looks the routine up by the key string,
 * keeps the hero and item from the open parameters, and fills in the name, icon and text. It then
 * either hides the buttons (look mode) or lets showBtn pick a button state. The ok listener reads
 * that state to send a wear or remove request. Each reply writes the server's values back into the
 * cached routine and refreshes the buttons only if the panel still shows that routine.
 */
using System;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Networking;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel
{    
    public class RoutineBagSkillTip : BasePanel
    {
	    public static string Name = "Panel_RoutineBagSkillTip";
        
        public Text      NameTxt;
        public Image     Icon;
        public Text      TypeTxt;
        public Text      DescTxt;
        public RectTransform btnGroup;
        public Button okBtn;
        public Button    cancelBtn;

        private PlayerRoutineInfo RoutineData;
        private PlayerCharacterItem curCharacter;
        private PlayerInventoryItem curItem;

        /// <summary>
        /// Set by showBtn and read by the ok listener: 0 does nothing, 1 fits the routine, 2
        /// removes it, and 3 means the limit is reached and only shows a message.
        /// </summary>
        private int btnStateIndex = 0;

        public override void AddListeners()
        {
            base.AddListeners();
            okBtn.AsRexListener().Subscribe(_ =>
            {
                // State 0 has no case, so clicking ok while no hero or item is set does nothing.
                switch (btnStateIndex)
                {
                    case 1:
                        onClickWear();
                        break;
                    case 2:
                        onClickDown();
                        break;
                    case 3:
                        TipMgr.ShowMsg("已达到该功法当前可装备套路上限，无法装备");
                        break;
                }
            });
            cancelBtn.AsRexListener().Subscribe(_ =>
            {
                Close();
            });
        }

        void ResetView()
        {
            // Nulling RoutineData here makes a late server reply fail its identity check, so it
            // won't redraw buttons on a closed or reused panel.
            RoutineData = null;
            curCharacter = null;
            curItem = null;
            btnStateIndex = 0;
        }

        public override void Close()
        {
            base.Close();
            ResetView();
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Clears state left over from an earlier Open before the new lookup.
            ResetView();
            // Takes the first routine whose Skilld equals the key; if none matches, the panel
            // closes straight away.
            RoutineData = Data.dataCache.Data.RoutineBag.Find(o => o.Skilld.Equals(openParam.keyStr));
            curCharacter = openParam.characterItem;
            curItem = openParam.item;
            if (RoutineData == null)
            {
                Close();
                return;
            }
            showInfo();
            if (openParam.isLook)
            {
                btnGroup.gameObject.SetActive(false);
            }
            else
            {
                showBtn();
            }
        }
        
        private void showInfo()
        {
            var info = RoutineData.GetSkilldObject();
            NameTxt.text = info.Name;
            // The icon loads through a callback, so the sprite can appear after the text fields
            // are filled.
            ResHelper.GetSkillIcon(info.Icon, Result =>
            {
                Icon.sprite = Result;
            });
            TypeTxt.text = "类型: ";
            DescTxt.text = info.Desc;
            // Turns the two-character sequence backslash-n stored in data into real line breaks.
            DescTxt.text = DescTxt.text.Replace("\\n","\n");
        }


        private void showBtn()
        {
            // Without both a hero and an item, btnStateIndex stays 0 and the buttons stay hidden.
            if (curCharacter == null || curItem == null)
            {
                btnGroup.gameObject.SetActive(false);
                return;
            }
            btnGroup.gameObject.SetActive(true);
            // A routine already fitted to this hero's technique can be removed; otherwise fitting
            // is offered while the technique's limit allows it.
            {
                // Removal is offered only when the routine belongs to this hero and to this exact
                // technique item.
                if (curCharacter.Info.Equals(RoutineData.UserId) && curItem.Item.Equals(RoutineData.UseSkillEqItem))
                {
                    btnStateIndex = 2;
                }
                else
                {
                    var breakInfos = Melvitor.DataStorage.GetObjects<SkillEquipLvInfo>()
                        .Where(o => o.Item.Equals(curItem.Item)).ToList();
                    var curLvInfo = curItem.GetLvInfo();
                    var i         = 0;
                    // The limit is the sum of LockCount over level entries at or below the item's
                    // level; e.g. entries Lv1/1, Lv3/1, Lv5/2 with current Lv3 give 2.
                    for (var j = 0; j < breakInfos.Count; j++)
                    {
                        var breakInfo = breakInfos[j];
                        if (breakInfo.Lv <= curLvInfo.Lv)
                        {
                            i += breakInfo.LockCount;
                        }
                    }
                    var count = Data.dataCache.Data.RoutineBag.Where(o =>
                         o.UserId.Equals(curCharacter.Info) && o.UseSkillEqItem.Equals(curItem.Item)).Count();
                    // With a limit of 2 and two routines already fitted to this hero and item, the
                    // state is 3; if no level entries match, the limit is 0 and the state is
                    // always 3.
                    btnStateIndex = count < i? 1:3;
                }
                // State 3 only greys the button; it stays clickable so the listener can show the
                // limit message.
                okBtn.GetComponent<ImageGray>().SetGray(btnStateIndex == 3);
	            okBtn.GetComponentInChildren<Text>().text = btnStateIndex == 2?"卸下": "装备";
            }
        }

		void onClickWear()
        {
	        // Captures the clicked routine so the reply updates that object, even if the panel has
	        // moved on to another routine.
	        var routine = RoutineData;
	        base.Get<BattleModelSender>()
		        .SendWearRoutineSkill(new WearRoutineSkill()
		        {
                    RoutineSkillData = new PlayerRoutineInfo()
                    {
                        Skilld = RoutineData.Skilld,
                        UserId = curCharacter.Info,
                        UseSkillEqItem = curItem.Item
                    }
		        }, NetworkDeliveryMethods.Default, 1)
		        .OnResult((o) =>
		        {
			        // Copies the server's user and item into the cached routine, then raises
			        // RoutineSkillDataUpdate so other views can refresh.
			        routine.UserId = o.RoutineSkillData.UserId;
			        routine.UseSkillEqItem = o.RoutineSkillData.UseSkillEqItem;
			        Rexes.RoutineSkillDataUpdate.Invoke(Rexes.emptyResult);
			        if (RoutineData == routine)
			        {
				        showBtn();
			        }
		        });
        }

		void onClickDown()
        {
	        var routine = RoutineData;
	        base.Get<BattleModelSender>()
		        .SendUnwieldRoutineSkill(new UnwieldRoutineSkill()
		        {
			        Skill = RoutineData.Skilld,
		        }, NetworkDeliveryMethods.Default, 1)
		        .OnResult((o) =>
		        {
			        routine.UserId = o.RoutineSkillData.UserId;
			        routine.UseSkillEqItem = o.RoutineSkillData.UseSkillEqItem;
			        // Redraws the buttons only if this panel still shows the same routine object.
			        if (RoutineData == routine)
			        {
				        showBtn();
			        }
		        });
        }
	}
}
