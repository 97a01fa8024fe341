/*
 * Displays a tooltip for an element skill item. UpdateDisplay activates the object and fills two
 * row groups: bonus attributes from the item's AddAttrs, and unlock conditions from its
 * UnLockLimit list. ClearDisplay hides the object again. Unlock conditions are checked against the
 * character passed to SetCharacterItem, so that call must come before any data is displayed.
 */
using Melvitor.UnityRex;
using System.Linq;
using DG.Tweening;
using EnumsNET;
using Spine.Unity;
using Melvitor;
using Melvitor.Rex;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;
using ZalreRen;
using System;
using System.ComponentModel;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using Text = UnityEngine.UI.Text;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRenPanel;
using Component = UnityEngine.Component;

public class ElesSkillTips : ViewBehaviour<EleAttrInfoSkillItem>
{
    public Text TitleTxt;
    public Button MaskBtn;

    public Text[] AttrTitleTxts;
    public GameObject[] AttrTitleObjs;
    public Text[] AttrTxts;

    public Text[] AttrTitleTxts1;
    public GameObject[] AttrTitleObjs1;
    public Text[] AttrTxts1;
    private PlayerCharacterItem CharacterItem;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        ShowAttr();
        ShowUnLockLimit();
    }

    private void ShowAttr()
    {
        // Rows past the AddAttrs count are hidden and blanked with a space, so a shorter list
        // leaves no stale text from an earlier item. The three "1" arrays are indexed together and
        // must each be at least as long as AttrTitleTxts1.
        for (int i = 0; i < AttrTitleTxts1.Length; i++)
        {
            if (i < DisplayedData.DisplayedData.AddAttrs.Count)
            {
                AttrTitleObjs1[i].SetActive(true);
                AttrItem attrItem = DisplayedData.DisplayedData.AddAttrs[i];
                BaseAttrInfo attr = attrItem.Type.GetDataByEnumValue<BaseAttrInfo>();
                AttrTitleTxts1[i].text = attr.Name;

                AttrTxts1[i].text = "+" + CharacterAttrHelper.GetAttributeShow(attrItem, false);
            }
            else
            {
                AttrTitleObjs1[i].SetActive(false);
                AttrTitleTxts1[i].text = " ";
                AttrTxts1[i].text = " ";
            }
        }
    }

    private void ShowUnLockLimit()
    {
        for (int i = 0; i < AttrTitleTxts.Length; i++)
        {
            if (i < DisplayedData.DisplayedData.UnLockLimit.Count)
            {
                AttrTitleObjs[i].SetActive(true);
                CharacterEleAttrLockLimitInfo CharacterEleAttrLockLimitItem = DisplayedData.DisplayedData.UnLockLimit[i];

                int value = 0;
                string title = "";
                // Each condition sums the character's total value of every listed attribute and
                // joins their names with the ideographic comma. For example, two attributes at 30
                // and 25 against a LimitNum of 50 sum to 55, which shows 已完成 (completed); any sum
                // below the limit shows 未完成 (not completed) in red.
                for (int j = 0; j < CharacterEleAttrLockLimitItem.Attrs.Count; j++)
                {
                    BaseAttrInfo attr =
                        CharacterEleAttrLockLimitItem.Attrs[j].GetDataByEnumValue<BaseAttrInfo>();
                    if (j > 0)
                    {
                        title = title + "、";
                    }

                    title = title + attr.Name;
                    value = value + CharacterItem.AllAttr.GetValue(CharacterEleAttrLockLimitItem.Attrs[j]);
                }

                AttrTitleTxts[i].text = title + "相加≥" + CharacterEleAttrLockLimitItem.LimitNum;
                AttrTxts[i].text = value < CharacterEleAttrLockLimitItem.LimitNum ? "<color=#ed6967>未完成</color>" : "已完成";
            }
            else
            {
                AttrTitleTxts[i].text = " ";
                AttrTxts[i].text = " ";
                AttrTitleObjs[i].SetActive(false);
            }
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the character whose AllAttr ShowUnLockLimit reads. ClearDisplay does not reset it.
    /// </summary>
    public void SetCharacterItem(PlayerCharacterItem characterItem)
    {
        CharacterItem = characterItem;
    }
}
