using System.Collections.Generic;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Slide-in bag for picking break materials: one cell per single unit of every bag item whose
    /// ExId the controller accepts. A tap picks or unpicks that unit through the controller's
    /// index-keyed selection, which caps each ExId at its required count.
    /// </summary>
    public class LvUpSelectBag : ViewBehaviour<LvUpLimitConrl>
    {
        public Text Name;
        public Button Closebtn;
        public RectTransform itemLayer;
        public GameObject bagItemPrefab;
        public GameObject None;
        public Vector2 EndPos;

        private readonly List<ItemSelectView> cellList = new List<ItemSelectView>();
        private readonly List<PlayerInventoryItem> units = new List<PlayerInventoryItem>();

        protected override void Awake()
        {
            base.Awake();
            Listeners += Closebtn.AsRexListener().Subscribe(_ => CloseTween());
        }

        public void ShowTween(LvUpLimitConrl conrl)
        {
            transform.DOKill();
            transform.localPosition = new Vector3(Screen.width, EndPos.y, 0f);
            gameObject.SetActive(true);
            SetData(conrl);
            transform.DOLocalMoveX(EndPos.x, 0.5f);
        }

        protected void CloseTween()
        {
            transform.DOLocalMoveX(Screen.width, 0.3f).OnComplete(() => gameObject.SetActive(false));
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            Name.text = DisplayedData.Title;

            // Each unit is a one-count copy of its bag stack, so the index of a unit stays the
            // same while the bag does not change.
            units.Clear();
            var bag = Get<DataManager>().NewBag;
            foreach (var item in bag.GetBagAllItemList())
            {
                var info = item.GetItemObject();
                if (info == null || !DisplayedData.IsLimitExids(info.ExId))
                {
                    continue;
                }
                for (int i = 0; i < item.Count; i++)
                {
                    units.Add(bag.SplitItem(item, 1));
                }
            }

            while (cellList.Count < units.Count)
            {
                int index = cellList.Count;
                var cell = Instantiate(bagItemPrefab, itemLayer, false).GetComponent<ItemSelectView>();
                Listeners += cell.GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickCell(index));
                cellList.Add(cell);
            }
            for (int i = 0; i < cellList.Count; i++)
            {
                cellList[i].gameObject.SetActive(i < units.Count);
                cellList[i].SetData(i < units.Count ? units[i] : null);
            }
            if (None != null)
            {
                None.SetActive(units.Count <= 0);
            }
            UpdateSelect();
        }

        private void OnClickCell(int index)
        {
            if (DisplayedData == null || index >= units.Count)
            {
                return;
            }
            DisplayedData.NewOnSelect(units[index], index);
            UpdateSelect();
        }

        private void UpdateSelect()
        {
            var selected = DisplayedData.NewGetSelectItems();
            for (int i = 0; i < units.Count; i++)
            {
                cellList[i].ClickToggle.isOn = selected.ContainsKey(i);
            }
        }
    }
}
