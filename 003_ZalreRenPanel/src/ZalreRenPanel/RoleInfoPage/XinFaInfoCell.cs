/*
 * Fills one level block of the XinFa info: it sets the level name, shows NextTip only for the next
 * level, and builds one XinFaAttrCell per attribute under CellTransform. Cells come from
 * ObjectPool and are returned to it before each refill, so repeated calls reuse objects instead of
 * adding to them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.BattleModels;
using ZalreRen.Helpers;
using ZalreRen;
using ZalreRen.Models.AttributeModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class XinFaInfoCell : MonoBehaviour
    {
        public Image NextTip;
        public Text LvIconTxt;
        public RectTransform CellTransform;
        public XinFaAttrCell CellPrefab;

        /// <summary>
        /// The list tracks the pooled cells this block currently owns, so that exactly those cells
        /// are recycled.
        /// </summary>
        List<XinFaAttrCell> xinFaAttrCells = new List<XinFaAttrCell>();

        public void SetData(XinfaEquipLvInfo lvInfo, bool isNext)
        {
            NextTip.gameObject.SetActive(isNext);
            LvIconTxt.text = lvInfo.LvName;

            var attrList = lvInfo.Attr;
            // Cells left from the previous call are recycled before the new attributes are added.
            // Without this step, each call would add more rows.
            RemoveCell();
            for (int i = 0; i < attrList.Count; i++)
            {
                var attr = attrList[i];

                // Each cell is taken from the pool as a child of CellTransform, so attributes
                // appear in list order inside that container.
                var cell = ObjectPool.GetInstance().GetObj<XinFaAttrCell>(CellPrefab.gameObject, CellTransform);
                cell.SetData(attr, isNext);
                xinFaAttrCells.Add(cell);
            }
        }

        void RemoveCell()
        {
            for (int i = 0; i < xinFaAttrCells.Count; i++)
            {
                // Each owned cell is handed back to the pool by its GameObject, and the list is
                // then cleared so the same cells are not recycled twice.
                ObjectPool.GetInstance().RecycleObj(xinFaAttrCells[i].gameObject);
            }
            xinFaAttrCells.Clear();
        }
    }
}
