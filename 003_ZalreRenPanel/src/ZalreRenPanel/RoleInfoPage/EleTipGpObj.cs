/*
 * Fills the tip for a tapped element skill from the skill item's data. It lists each added
 * attribute as "name +value" and each unlock condition, with the character's summed attribute
 * values checked against the limit. SetCharacterItem must be called first for the progress to
 * count.
 */
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Tip of the element page for the tapped element skill: its name, the attributes it adds and
    /// its unlock conditions with the character's progress. Hidden while no skill is tapped.
    /// </summary>
    public class EleTipGpObj : ViewBehaviour<EleAttrInfoSkillItem>
    {
        public Text TitleTxt;
        public Text AddAttrTxt;
        public Text LimitTxt;

        private PlayerCharacterItem _characterItem;

        public void SetCharacterItem(PlayerCharacterItem characterItem)
        {
            _characterItem = characterItem;
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Setting data shows the tip, and ClearDisplay hides it again.
            gameObject.SetActive(true);
            var info = DisplayedData.DisplayedData;
            TitleTxt.text = info.Name;

            string attrs = "";
            foreach (var attr in info.AddAttrs)
            {
                // A type with no attribute info gives an empty name and still adds a line.
                attrs += CharacterAttrHelper.GetAttrInfo(attr.Type)?.Name + " +" + CharacterAttrHelper.GetAttributeShow(attr, false) + "\n";
            }
            AddAttrTxt.text = attrs;

            string limits = "";
            foreach (var limit in info.UnLockLimit)
            {
                string title = "";
                int value = 0;
                // The attribute names of one condition are joined with "、", and the character's
                // values for them are added up. With A = 3, B = 4 and LimitNum 8 the sum is 7 < 8,
                // so the condition shows as not completed.
                for (int i = 0; i < limit.Attrs.Count; i++)
                {
                    if (i > 0)
                    {
                        title += "、";
                    }
                    title += CharacterAttrHelper.GetAttrInfo(limit.Attrs[i])?.Name;
                    // Without a character the sum stays 0, so every positive limit shows as not
                    // completed.
                    if (_characterItem != null)
                    {
                        value += _characterItem.AllAttr.GetValue(limit.Attrs[i]);
                    }
                }
                // An unmet condition gets the red rich-text colour tag, and a met one plain text.
                limits += title + "相加≥" + limit.LimitNum + (value < limit.LimitNum ? " <color=#ed6967>未完成</color>" : " 已完成") + "\n";
            }
            LimitTxt.text = limits;
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            gameObject.SetActive(false);
        }
    }
}
