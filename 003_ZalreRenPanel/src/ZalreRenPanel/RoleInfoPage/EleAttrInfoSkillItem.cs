using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRenPanel.RoleInfoPage;

/// <summary>
/// One element skill of a character on the element page: its place in the list, its name and
/// whether the character's attributes unlock it. Tapping it shows its tip on the page.
/// </summary>
public class EleAttrInfoSkillItem : ViewBehaviour<CharacterEleAttrSkillInfo>
{
    public Text IndexTxt;
    public Text NameTxt;
    public GameObject LockObj;
    public Button Btn;

    private PlayerCharacterItem _characterItem;
    private int _itemIndex;

    protected override void Awake()
    {
        base.Awake();
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            EleAttrInfoPage.ShowSkillItemTip.Invoke(this);
        });
    }

    public void SetCharacterItem(PlayerCharacterItem characterItem)
    {
        _characterItem = characterItem;
    }

    /// <summary>
    /// Position in the list, starting at 1.
    /// </summary>
    public void SetItemIndex(int index)
    {
        _itemIndex = index;
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        IndexTxt.text = _itemIndex.ToString();
        NameTxt.text = DisplayedData.Name;
        LockObj.SetActive(!IsUnlock());
    }

    /// <summary>
    /// Unlocked when, for every condition, the character's values of its attributes add up to
    /// at least LimitNum.
    /// </summary>
    public bool IsUnlock()
    {
        if (_characterItem == null)
        {
            return false;
        }
        foreach (var limit in DisplayedData.UnLockLimit)
        {
            int value = 0;
            foreach (var attr in limit.Attrs)
            {
                value += _characterItem.AllAttr.GetValue(attr);
            }
            if (value < limit.LimitNum)
            {
                return false;
            }
        }
        return true;
    }
}
