/*
 * Shows a character's active skill equipment in a fixed row of InfoSkillItem slots and reports
 * clicks on them. UpdateDisplay fills the slots in order from GetActiveSkillEqs and clears the
 * rest. Awake wires each slot's button to ClickCallback with that slot's current item.
 */
using System;
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoSkillModel : ViewBehaviour<PlayerCharacterItem>
    {
        public InfoSkillItem[] infoSkillItems = new InfoSkillItem[4];
        public Action<PlayerInventoryItem> ClickCallback;
        /// <summary>
        /// Fetched with GetComponent on each access.
        /// </summary>
        public CanvasGroup CanvasGroup { get => GetComponent<CanvasGroup>(); }

        protected override void Awake()
        {
            base.Awake();
            for (int i = 0; i < infoSkillItems.Length; i++)
            {
                // Copies i so each closure keeps its own slot index instead of the loop's final
                // value.
                int index = i;
                Listeners += infoSkillItems[index].GetComponent<UnityEngine.UI.Button>().AsRexListener().Subscribe(_ =>
                {
                    ClickCallback?.Invoke(infoSkillItems[index].DisplayedData);
                });
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            List<PlayerInventoryItem> items = DisplayedData.GetActiveSkillEqs();
            for (int i = 0; i < infoSkillItems.Length; i++)
            {
                // For example, two skills fill slots 0 and 1 and set slots 2 and 3 to null; items
                // beyond the slot count are not shown.
                if (items.Count <= i)
                {
                    infoSkillItems[i].SetData(null);
                }
                else
                {
                    infoSkillItems[i].SetData(items[i]);
                }
            }
        }
    }
}
