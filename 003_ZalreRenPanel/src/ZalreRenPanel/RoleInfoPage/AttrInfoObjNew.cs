/*
 * Displays attribute nodes in list-backed text slots. When isEleAttr is set it uses a two-column
 * element layout; otherwise each slot gets the attribute name, and a matching slot gets the signed
 * extra value. Buttons under BtnGp open a tip for the node at the button's position, and the tip
 * falls back to the attribute name when the attribute has no description.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class AttrInfoObjNew : ViewBehaviour<AttrInfoParam>
    {
        // 属性标题
        public Text TitleTxt;

        // 属性展示
        public List<Text> AttrTxts;

        // 属性增加展示
        public List<Text> AddAttrTxts;

        // 按钮组
        public RectTransform BtnGp;

        // 属性说明
        public RectTransform AttrTip;

        // 具体头部属性
        public GameObject EleAttrGroup;

        protected override void Awake()
        {
            base.Awake();

            for (int i = 0; i < BtnGp.childCount; ++i)
            {
                // A per-iteration copy, so each handler keeps its own button index instead of the
                // shared loop variable.
                int moveIndex = i;
                Listeners += BtnGp.GetChild(i).GetComponent<Button>().AsRexListener()
                .Subscribe((_) =>
                {
                    this.onClickAttr(moveIndex);
                });
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (TitleTxt != null)
            {
                TitleTxt.text = DisplayedData.Title;
            }

            string attrTxt = "";

            string addAttrTxt = "";

            // Reused across nodes, so Type and Value are reassigned before each formatting call.
            AttrItem attrItem = new AttrItem();
            // When isEleAttr is set but EleAttrGroup is missing, the method returns without
            // writing any row.
            if (DisplayedData.isEleAttr)
            {
                // 特殊情况
                if (EleAttrGroup == null) { return; }
                var index = 0;
                foreach (var item in DisplayedData.nodes)
                {
                    var text1 = "";
                    var text2 = "";
                    attrItem.Type = item.type;
                    attrItem.Value = item.Value;
                    text1 = $"{EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name}: {CharacterAttrHelper.GetAttributeShow(attrItem)}";

                    if (item.AddValue > 0)
                    {
                        attrItem.Value = item.AddValue;
                        text2 = $"+{CharacterAttrHelper.GetAttributeShow(attrItem)}";
                    }
                    else if (item.AddValue < 0)
                    {
                        attrItem.Value = item.AddValue;
                        text2 = $"<color=#FF0500>{CharacterAttrHelper.GetAttributeShow(attrItem)}</color>";
                    }
                    // Child 0 of EleAttrGroup takes the name-and-value row and child 1 the extra
                    // row, both at the node's position.
                    EleAttrGroup.transform.GetChild(0).transform.GetChild(index).GetComponent<Text>().text = text1;
                    EleAttrGroup.transform.GetChild(1).transform.GetChild(index).GetComponent<Text>().text = text2;
                    ++index;
                }
            }
            else
            {
                var index = 0;
                foreach (var item in DisplayedData.nodes)
                {
                    attrItem.Type = item.type;
                    attrItem.Value = item.Value;
                    attrTxt += EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name + ": " + CharacterAttrHelper.GetAttributeShow(attrItem) + "\n";
                    // AttrTxts and AddAttrTxts are indexed by node position, so each needs at
                    // least as many entries as there are nodes. The slot here receives only the
                    // attribute name, not its value.
                    AttrTxts[index].text = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name;
                    // Unlike the element layout, a zero extra takes this branch, so the
                    // AddAttrTxts slot shows the formatted zero. The slot text carries no + sign,
                    // while the combined string does.
                    if (item.AddValue >= 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt += "+" + CharacterAttrHelper.GetAttributeShow(attrItem);
                        AddAttrTxts[index].text = CharacterAttrHelper.GetAttributeShow(attrItem);
                    }
                    else if (item.AddValue < 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt += "<color=#FF0500>" + CharacterAttrHelper.GetAttributeShow(attrItem) + "</color>";
                        AddAttrTxts[index].text = "<color=#FF0500>" + CharacterAttrHelper.GetAttributeShow(attrItem) + "</color>";
                    }
                    addAttrTxt += "\n";
                    ++index;
                }
            }
        }


        /// <summary>
        /// Returns without effect when there is no data, when HasTips is false, or when the index
        /// has no node. Otherwise it fills AttrTip with the description, or with the name when the
        /// description is null or empty.
        /// </summary>
        private void onClickAttr(int index)
        {
            if (DisplayedData == null) { return; }
            if (!DisplayedData.HasTips) { return; }
            if (DisplayedData.nodes.Count <= index) { return; }
            // 赋值
            BaseAttrInfo infoObject = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(DisplayedData.nodes[index].type);

            AttrTip.GetComponentInChildren<Text>().text = string.IsNullOrEmpty(infoObject.Desc) ? infoObject.Name : infoObject.Desc;
            AttrTip.gameObject.SetActive(true);
        }
    }
}
