/*
 * Shows an inventory item's skills in a fixed pool of SkillItemView slots. Slots beyond the skill
 * count are hidden and given null data. A skill's icon is grayed when it is not among the
 * character's active skills. Clicking a filled slot opens the skill tip panel for the whole item
 * and the character. CharacterItem must be set before UpdateDisplay or a click, since both
 * dereference it.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.CoreModels;

public class SkillItemList : ViewBehaviour<PlayerInventoryItem>
{
    public Material GrayMaterial;
    public List<SkillItemView> skillItems;

    PlayerCharacterItem _characterItem;

    public PlayerCharacterItem CharacterItem
    {
        set
        {
            _characterItem = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        for (int i = 0; i < skillItems.Count; i++)
        {
            // A per-iteration copy, so each listener keeps its own slot number instead of the
            // final loop value.
            var index = i;
            Listeners += skillItems[i].GetComponent<Button>().AsRexListener().Subscribe(_ => {
                onShowTip(index);
            });
        }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var skills = DisplayedData.GetSkills();
        var equipingSkills = _characterItem.GetActiveSkills();
        for (int i = 0; i < skillItems.Count; i++)
        {
            if (i < skills.Count)
            {
                skillItems[i].gameObject.SetActive(true);
                skillItems[i].SetData(skills[i]);
                // Matched by Id; no match gives GrayMaterial, while a null material returns the
                // Image to its default look.
                skillItems[i].Icon.material = equipingSkills.Find((o) => { return o.Id.Equals(skills[i].Id); }) == null ? GrayMaterial : null;
            }
            else
            {
                skillItems[i].gameObject.SetActive(false);
                skillItems[i].SetData(null);
            }
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        for (int i = 0; i < skillItems.Count; i++)
        {
            skillItems[i].SetData(null);
        }
    }

    /// <summary>
    /// Returns without opening anything when there is no item, no SkillEquipInventoryExInfo, or the
    /// clicked slot is past the last skill.
    /// </summary>
    void onShowTip(int index) {
        var propExInfo = DisplayedData?.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
        if (DisplayedData == null || propExInfo == null)
        {
            return;
        }
        var skills = DisplayedData.GetSkills();
        if (index >= skills.Count)
        {
            return;
        }
        var isEquiped = _characterItem.SkillActive.IndexOf(DisplayedData.Item) >= 0;
        UIManager.Instance.Show(ZalreRenPanel.SkillTip.Name, new OpenParam
        {
            item = DisplayedData,
            characterItem = _characterItem,
        });
    }
}
