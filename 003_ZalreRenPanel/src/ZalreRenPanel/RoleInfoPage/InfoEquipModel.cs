/*
 * Shows a character's four equipment cells and reports which slot was tapped. Awake binds cell i
 * to slot EquipLocation.Pos_0 + i and forwards taps to ClickCallback. UpdateDisplay fills each
 * cell with the character's item in that slot, or with null when none is worn. SetRedPoint turns
 * each cell's red dot on or off from the red-point manager, using a key built from the role index.
 */
using System;
using Melvitor.UnityRex;
using UnityEngine.UI;
using UnityEngine;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen;
using ZalreRen.ClientHelper;


namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoEquipModel : ViewBehaviour<PlayerCharacterItem>
    {
        /// <summary>
        /// The array order is the slot order: element i stands for EquipLocation.Pos_0 + i in
        /// Awake, UpdateDisplay and SetRedPoint alike.
        /// </summary>
        public InfoEquipItem[] infoEquipItems = new InfoEquipItem[4];
        public CanvasGroup CanvasGroup { get { return GetComponent<CanvasGroup>(); } }

        public Action<EquipLocation> ClickCallback;
        protected override void Awake()
        {
            base.Awake();

            for (int i = 0; i < infoEquipItems.Length; i++)
            {
                // Copied into a per-iteration local so each button's handler keeps its own slot.
                EquipLocation pos = (EquipLocation)(EquipLocation.Pos_0 + i);
                    
                Listeners += infoEquipItems[i].GetComponent<Button>().AsRexListener()
                  .Subscribe(_ =>
                  {
                      // Taps are ignored while no callback is set.
                      if (ClickCallback != null)
                      {
                          ClickCallback(pos);
                      }
                  });
            }

        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            for (int i = 0; i < infoEquipItems.Length; i++)
            {
                // The index is set before SetData, so an empty cell picks the background for its
                // own position.
                infoEquipItems[i].SetIndex(i);
                // If no worn item matches the slot, Find returns null and the cell shows its empty
                // state.
                infoEquipItems[i].SetData(DisplayedData.Equips.Find(o => o?.GetEquipPos() == (EquipLocation.Pos_0 + i)));
            }
        }

        public void SetRedPoint(int index)
        {
            bool isActive = false;
            for (int i = 0; i < infoEquipItems.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        // The key is ROLE_INDEX_INTERVAL times the role index plus 5 to 8 for
                        // cells 0 to 3; for role index 2, cell 3 reads ROLE_INDEX_INTERVAL * 2 +
                        // 8.
                        isActive = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * index + 5);
                        UIHelper.SetBtnRedPoint(infoEquipItems[i].GetComponent<RectTransform>(), isActive, new Vector2(-15f, -15f));
                        break;
                    case 1:
                        isActive = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * index + 6);
                        UIHelper.SetBtnRedPoint(infoEquipItems[i].GetComponent<RectTransform>(), isActive, new Vector2(-15f, -15f));
                        break;
                    case 2:
                        isActive = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * index + 7);
                        UIHelper.SetBtnRedPoint(infoEquipItems[i].GetComponent<RectTransform>(), isActive, new Vector2(-15f, -15f));
                        break;
                    case 3:
                        isActive = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * index + 8);
                        UIHelper.SetBtnRedPoint(infoEquipItems[i].GetComponent<RectTransform>(), isActive, new Vector2(-15f, -15f));
                        break;
                }
            }
        }
    }
}
