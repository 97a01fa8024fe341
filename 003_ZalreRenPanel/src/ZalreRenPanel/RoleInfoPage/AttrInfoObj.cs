/*
 * Renders a list of attribute nodes into text widgets, using one of three layouts chosen by the
 * data's flags: per-slot title and value texts, a two-column element group, or two multi-line text
 * blocks. Each node's base value and its signed extra value are formatted through
 * CharacterAttrHelper, with one AttrItem reused for both. Awake wires each button under BtnGp so
 * that clicking it shows the description of the node at the same position in the tip panel.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class AttrInfoObj : ViewBehaviour<AttrInfoParam>
    {
        // 属性标题
        public Text TitleTxt;

        // 属性展示
        public Text AttrTxt;

        // 属性增加展示
        public Text AddAttrTxt;

        // 按钮组
        public RectTransform BtnGp;

        // 属性说明
        public RectTransform AttrTip;

        // 具体头部属性
        public GameObject EleAttrGroup;

        /// <summary>
        /// Title texts for the per-slot layout, indexed in step with DisplayedData.nodes, so node i
        /// writes into slot i.
        /// </summary>
        public Text[] attrTitleTxt;

        /// <summary>
        /// Value texts for the per-slot layout, matched to nodes by the same position as
        /// attrTitleTxt.
        /// </summary>
        public Text[] attrTxt;

        protected override void Awake()
        {
            base.Awake();

            // Button i under BtnGp is tied to node i, and onClickAttr drops clicks whose index has
            // no node.
            for (int i = 0; i < BtnGp.childCount; ++i)
            {
                // Copies i because a C# for-loop variable is shared across iterations. Capturing i
                // directly would make every handler see BtnGp.childCount once the loop ends.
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

            // One AttrItem is reused for every node and for both the base and the extra value, so
            // Type and Value must be set before each GetAttributeShow call.
            AttrItem attrItem = new AttrItem();
            // isInfoAttr is checked before isEleAttr, so when both are set the per-slot layout
            // wins. With neither set, the two text blocks are used.
            if (DisplayedData.isInfoAttr)
            {
                var index = 0;
                foreach (var item in DisplayedData.nodes)
                {
                    attrItem.Type = item.type;
                    attrItem.Value = item.Value;
                    // A null slot is skipped, and that text keeps whatever it showed before.
                    if (attrTitleTxt.Length > 0 && attrTitleTxt[index] != null)
                    {
                        attrTitleTxt[index].text = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name;
                    }
                    if (attrTxt.Length > 0 && attrTxt[index] != null)
                    {
                        attrTxt[index].text = CharacterAttrHelper.GetAttributeShow(attrItem);
                        // A zero AddValue adds nothing. A positive or negative extra is appended
                        // after the base text inside a color tag, with a + or - sign placed before
                        // the formatted amount.
                        if (item.AddValue > 0)
                        {
                            // Value is overwritten only after the base text has been built, so the
                            // base string keeps the original value.
                            attrItem.Value = item.AddValue;
                            attrTxt[index].text = $"{attrTxt[index].text}<color=#44A568>+{CharacterAttrHelper.GetAttributeShow(attrItem)}</color>";
                        }
                        else if (item.AddValue < 0)
                        {
                            attrItem.Value = item.AddValue;
                            attrTxt[index].text = $"{attrTxt[index].text}<color=#FF0500> -{CharacterAttrHelper.GetAttributeShow(attrItem)}</color>";
                        }
                    }
                    ++index;
                }
            }
            else if (DisplayedData.isEleAttr)
            {
                // Empties the two single text fields, which this layout does not use; its rows go
                // into EleAttrGroup instead.
                AttrTxt.text = "";

                AddAttrTxt.text = "";
                int index = 0;
                foreach (var item in DisplayedData.nodes)
                {
                    var attrTxt = "";
                    var addAttrTxt = "";
                    attrItem.Type = item.type;
                    attrItem.Value = item.Value;
                    attrTxt = $"{EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name}: {CharacterAttrHelper.GetAttributeShow(attrItem)}";

                    if (item.AddValue > 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt = $"+{CharacterAttrHelper.GetAttributeShow(attrItem)}";
                    }
                    else if (item.AddValue < 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt = $"<color=#FF0500>{CharacterAttrHelper.GetAttributeShow(attrItem)}</color>";
                    }
                    // EleAttrGroup's first child holds the value rows and its second child the
                    // extra rows, both indexed by node position, so every node needs a matching
                    // child in both.
                    EleAttrGroup.transform.GetChild(0).transform.GetChild(index).GetComponent<Text>().text = attrTxt;
                    EleAttrGroup.transform.GetChild(1).transform.GetChild(index).GetComponent<Text>().text = addAttrTxt;
                    ++index;
                }
            }
            else
            {
                // Both blocks are built line by line, so line n of AttrTxt and line n of
                // AddAttrTxt describe the same node.
                string attrTxt = "";

                string addAttrTxt = "";

                foreach (var item in DisplayedData.nodes)
                {
                    attrItem.Type = item.type;
                    attrItem.Value = item.Value;
                    attrTxt += EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.type).Name + ": " + CharacterAttrHelper.GetAttributeShow(attrItem) + "\n";
                    if (item.AddValue > 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt += "+" + CharacterAttrHelper.GetAttributeShow(attrItem);
                    }
                    else if (item.AddValue < 0)
                    {
                        attrItem.Value = item.AddValue;
                        addAttrTxt += "<color=#FF0500>" + CharacterAttrHelper.GetAttributeShow(attrItem) + "</color>";
                    }
                    // The newline is added even when AddValue is zero, which keeps the two blocks
                    // aligned. For example, nodes with extras 0 and 5 give an extra block made of
                    // an empty line, then + and the formatted 5.
                    addAttrTxt += "\n";
                }
                AttrTxt.text = attrTxt;
                AddAttrTxt.text = addAttrTxt;
            }
        }


        /// <summary>
        /// Looks up the BaseAttrInfo of the clicked node, puts its description into AttrTip and
        /// shows the tip. Nothing happens when there is no data, when HasTips is false, or when the
        /// index is past the last node.
        /// </summary>
        private void onClickAttr(int index)
        {
            if (DisplayedData == null) { return; }
            if (!DisplayedData.HasTips) { return; }
            if (DisplayedData.nodes.Count <= index) { return; }
            // 赋值
            BaseAttrInfo infoObject = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(DisplayedData.nodes[index].type);

            AttrTip.GetComponentInChildren<Text>().text = infoObject.Desc;
            AttrTip.gameObject.SetActive(true);
        }
    }
}
