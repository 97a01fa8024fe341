/*
 * Opens a small tip at the mouse position for a skill id passed in keyStr. It looks the id up as a
 * SkillInfo and as a SkillTipsDesInfo, and closes if neither exists. With a SkillInfo, it shows
 * one pooled cell per TypeDescs entry; otherwise it shows one cell built from the tips entry's ID.
 * Cells come from the shared ObjectPool and are given back at the start of each update.
 */
namespace ZalreRenPanel
{
    using System.Collections.Generic;
    using Melvitor;
    using UnityEngine;
    using ZalreRen.Models.BattleModels;
    using ZalreRenPanel.RoleInfoPage;

    public class SkillTypeTipsPanel : BasePanel
    {
        public RectTransform InfoView;
        public RectTransform viewNode;
        public SkillTypeTipsCell TipsPrefs;

        private string SkillId = "";
        /// <summary>
        /// Cells taken from the pool for the current view, kept so RecycleOjb can return each one.
        /// </summary>
        private List<SkillTypeTipsCell> CellList = new List<SkillTypeTipsCell>();

        public static string Name = "Panel_SkillTypeTips";

        public override void AddListeners()
        {
            base.AddListeners();
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            if (string.IsNullOrEmpty(openParam.keyStr))
            {
                Close();
                return;
            }
            SkillId = openParam.keyStr;
            UpdateView();
        }

        private void UpdateView()
        {
            // Returns the previous cells before building new ones, so repeated opens do not stack
            // cells.
            RecycleOjb();

            var skillInfo = DataStorage.GetObject<SkillInfo>(SkillId);
            var tipsDesInfo = DataStorage.GetObject<SkillTipsDesInfo>(SkillId);
            if (skillInfo == null && tipsDesInfo == null)
            {
                Close();
                return;
            }

            // Turns the mouse position, measured from the bottom-left corner, into an offset from
            // the screen centre. On a 1920x1080 screen, a mouse at (1200, 300) gives (240, -240).
            float x = Input.mousePosition.x - Screen.width / 2f;
            float y = Input.mousePosition.y - Screen.height / 2f;
            InfoView.localPosition = new Vector2(x, y);

            // When both entries exist, the SkillInfo wins and the tips entry is ignored.
            if (skillInfo != null)
            {
                UpdateSkillTyView(skillInfo);
                return;
            }
            UpdateTyView(tipsDesInfo);
        }

        private void UpdateSkillTyView(SkillInfo info)
        {
            for (int i = 0; i < info.TypeDescs.Count; i++)
            {
                string typeDesc = info.TypeDescs[i];
                var cell = ObjectPool.GetInstance().GetObj<SkillTypeTipsCell>(TipsPrefs.gameObject, viewNode);
                cell.SetData(typeDesc);
                CellList.Add(cell);
            }
        }

        private void UpdateTyView(SkillTipsDesInfo info)
        {
            var cell = ObjectPool.GetInstance().GetObj<SkillTypeTipsCell>(TipsPrefs.gameObject, viewNode);
            // The cell receives the entry's ID, which is the same key the panel was opened with.
            cell.SetData(info.ID);
            CellList.Add(cell);
        }

        /// <summary>
        /// Projects the mouse position onto the plane of the given transform's parent rect using
        /// Camera.main; the bool result of the conversion is not checked.
        /// </summary>
        public Vector3 CurrMousePosition(Transform thisTrans)
        {
            Vector3 worldPoint;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(thisTrans.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out worldPoint);
            return worldPoint;
        }

        private void RecycleOjb()
        {
            for (int i = 0; i < CellList.Count; i++)
            {
                // Recycles every cell, then clears the list so none is returned twice.
                ObjectPool.GetInstance().RecycleObj(CellList[i].gameObject);
            }
            CellList.Clear();
        }

        public override void Close()
        {
            base.Close();
            // After base.Close, listeners are disposed and isInitPanel is reset.
            Listeners?.Dispose();
            isInitPanel = false;
        }
    }
}
