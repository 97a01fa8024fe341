/*
 * Renders one skill item in a selectable list: name, level, genre, quality frame and icon, whether
 * the owning character has activated it, and a cooldown slider that counts down once a second.
 * UpdateDisplay reads curCharacter, which only SetCharacter assigns. UpdateDisplay also starts a
 * one-second DOTween delayed-call loop through DoSecUpdate, and RemoveListener or Dispose stops
 * it. AddListener wires the button to onClickCell with DataIndex and wires the Toggle to the
 * slider background.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using Share;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillToggle : ViewBehaviour<PlayerInventoryItem>
    {
        public Image Icon_Q;
        public Image Icon;
        public Image CheckImg;
        public Text NameTxt;
        public Text LvTxt;
        public Text GenreTxt;
        public Text ActiveTxt;
        public GameObject ActiveTxt1;
        public Slider WaitSlider;
        public Sprite SelectSliderBg;
        public Sprite UnSelectSliderBg;
        public OnClickCellDelegate onClickCell;
        public Image qualityImg2;
        public Button btn;

        PlayerCharacterItem curCharacter;

        int dataIndex;
        public int DataIndex { get => dataIndex; set => dataIndex = value; }

        public void SetCharacter(PlayerCharacterItem character)
        {
            if (character != null)
            {
                // Stores the character fetched from DataManager by Info rather than the passed
                // instance, so the active list comes from the manager's object.
                curCharacter = Get<DataManager>().GetPlayerCharacter(character.Info);
            }
            else
            {
                curCharacter = null;
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (DisplayedData == null || DisplayedData.GetItemObject() == null)
            {
                return;
            }

            var skillEquipInfo = DisplayedData.GetPropertiesExInfo<SkillEquipInventoryExInfo>();

            if (skillEquipInfo == null)
            {
                return;
            }

            TextureLoadHelper.SetSprite(Icon_Q, ResHelper.GetSkillXinFaBg(skillEquipInfo.GonfaType));

            string iconPath = DisplayedData.GetItemObject().ResourcePath;
            var skills = DisplayedData.GetSkills();
            string name = DisplayedData.GetItemObject().Name; ;
            // When GonfaType is 2 or less and the item has skills, the first skill's icon and name
            // replace the item's own.
            if (skillEquipInfo.GonfaType <= 2 && skills.Count > 0)
            {
                iconPath = skills[0].Icon;
                name = skills[0].Name;
            }

            NameTxt.text = name;
            // The level name comes from GetLvInfo, falling back to GetLvInfoByXinfa; if both are
            // null, LvTxt keeps its previous text.
            if (DisplayedData.GetLvInfo() != null)
            {
                LvTxt.text = DisplayedData.GetLvInfo().LvName;
            }
            else if (DisplayedData.GetLvInfoByXinfa() != null)
            {
                LvTxt.text = DisplayedData.GetLvInfoByXinfa().LvName;
            }

            TextureLoadHelper.SetSprite(Icon, iconPath);
            GenreTxt.text = DisplayedData.GetPropertiesExInfo<SkillEquipInventoryExInfo>()?.GenreDesc;
            var isActive = curCharacter.SkillActive.Contains(DisplayedData.Item);
            ActiveTxt.text = isActive ? "已激活" : "未激活";
            ActiveTxt1.SetActive(isActive);


            // The quality frame's sprite name is the prefix followed by the item's QualityLv.
            TextureLoadHelper.SetSprite(qualityImg2, "ZPXF_TB0" + DisplayedData.GetItemObject().QualityLv, true);

            UpdateSliderBg(GetComponent<Toggle>().isOn);
            // The running countdown is killed before DoSecUpdate runs at once, and killed again
            // before the next tick is scheduled, so a refresh replaces the loop rather than adding
            // a second one.
            currTween?.Kill();
            DoSecUpdate();
            currTween?.Kill();
            currTween = DOVirtual.DelayedCall(1, DoSecUpdate);
        }

        void UpdateSliderBg(bool isSelected)
        {
            WaitSlider.targetGraphic.GetComponent<Image>().sprite = isSelected ? SelectSliderBg : UnSelectSliderBg;
        }

        private Tween currTween;

        private void DoSecUpdate()
        {
            var cg = WaitSlider.GetComponent<CanvasGroup>();
            if (DisplayedData == null)
            {
                cg.alpha = 0;
                return;
            }

            var skillInfo = DisplayedData.GetPropertiesExInfo<SkillEquipEffectExInfo>();
            var currTime = Get<DataManager>().ServerTimeStamp;
            // The active marker is shown only when the skill is active and its cooldown has ended.
            ActiveTxt1.SetActive(curCharacter.SkillActive.Contains(DisplayedData.Item) && skillInfo.LastEndTime <= currTime);
            if (skillInfo.LastEndTime <= currTime)
            {
                cg.alpha = 0;
                return;
            }

            cg.alpha = 1;
            // The slider spans the cooldown length and its value is the time elapsed. For example,
            // start 100, end 160 and now 130 give max 60, value 30 and a remaining-time text for
            // 30.
            WaitSlider.maxValue = skillInfo.LastEndTime - skillInfo.LastStartTime;
            WaitSlider.minValue = 0;
            WaitSlider.value = currTime - skillInfo.LastStartTime;

            var text = WaitSlider.GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = TimeHelper.TimeStampToStr(skillInfo.LastEndTime - currTime);
            }

            // Reschedules itself each second until the cooldown ends or the data is cleared.
            currTween = DOVirtual.DelayedCall(1, DoSecUpdate);
        }

        public void AddListener()
        {
            Listeners += btn.AsRexListener().Subscribe(_ =>
            {
                if (onClickCell != null)
                {
                    // Reports this cell's DataIndex, which the owning cell sets, not the data
                    // itself.
                    onClickCell(DataIndex);
                }
            });
            Listeners += GetComponent<Toggle>().AsRexListener().Subscribe(isOn =>
            {
                UpdateSliderBg(isOn);
            });
        }

        public void RemoveListener() 
        {
            // Kills the countdown tween so DoSecUpdate stops firing after the view is released.
            currTween?.Kill();
            Listeners?.Dispose();
        }

        public void SetSelect()
        {
            this.CheckImg.gameObject.SetActive(true);
        }
        public void ResetSelect()
        {
            this.CheckImg.gameObject.SetActive(false);
        }

        public void Dispose()
        {
            RemoveListener();
        }
    }
}
