/*
 * Lists the attributes of the character passed in on open as one pooled row per attribute, sorted
 * by each attribute's configured Sort value. Open closes the panel straight away when no character
 * is given. Otherwise UpdateView returns the previous rows to the pool, builds the attribute list
 * from AllAttr, sorts it and spawns a row under AttrView for each entry. CellList holds the live
 * rows so the next refresh can recycle them.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel
{
    public class CharacterAttrPanel : BasePanel
    {
        public static string Name = "Panel_AttrInfoView";

        public RectTransform AttrView;
        public EquipAttrObj AttrPrefs;

        private PlayerCharacterItem curCharacterItem;
        /// <summary>
        /// Rows currently on screen, taken from ObjectPool; RecycleOjb empties it, and UpdateView
        /// fills it again.
        /// </summary>
        private List<EquipAttrObj> CellList = new List<EquipAttrObj>();
        public override void AddListeners()
        {
            base.AddListeners();

        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // A missing OpenParam and a param with no characterItem are treated alike, so
            // UpdateView never runs without a character.
            if (openParam?.characterItem == null)
            {
                Close();
                return;
            }

            curCharacterItem = openParam.characterItem;
            UpdateView();
        }

        private void UpdateView()
        {
            // Recycling first means a reopen replaces the rows instead of stacking a second set
            // under AttrView.
            RecycleOjb();
            var allAttrInfo = curCharacterItem.AllAttr;
            List<AttrItem> attrViews = ParseAllAttributeItems(allAttrInfo);
            // The comparer orders rows by the BaseAttrInfo.Sort of each type, smallest first;
            // List.Sort is not stable, so types with equal Sort values may come out in any order.
            attrViews.Sort((a, b) =>
            {
                var pa = a.Type.GetDataByEnumValue<BaseAttrInfo>();
                var pb = b.Type.GetDataByEnumValue<BaseAttrInfo>();
                if (pa.Sort > pb.Sort)
                    return 1;
                else if (pa.Sort < pb.Sort)
                    return -1;
                else
                    return 0;
            });
            for (int i = 0; i < attrViews.Count; i++)
            {
                AttrItem attr = attrViews[i];
                EquipAttrObj view = ObjectPool.GetInstance().GetObj<EquipAttrObj>(AttrPrefs.gameObject, AttrView);
                view.SetData(new EquipAttrParam
                {
                    AttrInfo = attr.Type.GetDataByEnumValue<BaseAttrInfo>(),
                    Value = attr,
                });
                CellList.Add(view);
            }
        }
        private void RecycleOjb()
        {
            for (int i = 0; i < CellList.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(CellList[i].gameObject);
            }
            CellList.Clear();
        }
        private List<AttrItem> ParseAllAttributeItems(AllAttrValue attrValues)
        {
            var resultList = new List<AttrItem>();
            foreach (ZalreRen.Models.AttributeModel.AttrTypes attrType in EnumsNET.Enums.GetValues<ZalreRen.Models.AttributeModel.AttrTypes>())
            {
                if (attrType == AttrTypes.None)
                    continue;

                // The loop stops at the first type whose integer value reaches Fitness, so neither
                // Fitness nor any type met after it gets a row; None is skipped above.
                if ((int)attrType >= (int)ZalreRen.Models.AttributeModel.AttrTypes.Fitness)
                    break;

                var value = attrValues.GetValue(attrType);
                resultList.Add(new AttrItem()
                {
                    Type = attrType,
                    Value = value,
                });
            }
            return resultList;
        }
        public override void Close()
        {
            base.Close();
        }
    }
}
