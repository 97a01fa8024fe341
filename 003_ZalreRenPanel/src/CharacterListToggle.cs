/*
 * Turns a Toggle into an expandable list of characters. While on, it shows the Show group and
 * grows to fit Content; while off, it shows the Hide group at Hide's size. SetData fills Content
 * with pooled CharacterToggle objects, each of which calls SelectCharacter when it is turned on.
 * SelectCharacter stores the chosen item, and UpdateToggles turns on only the toggle that holds
 * it. OnSelectCallback then runs if some toggle matched. Update applies the group swap and the
 * resize every frame, so both follow isOn without a listener.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;

using ZalreRen.Models.CoreModels;

public class CharacterListToggle : Toggle
{
    [Header("CharacterListToggle's")]
    public CanvasGroup Show;
    public CanvasGroup Hide;

    public GameObject CharacterToggle;
    public RectTransform Content;

    /// <summary>
    /// Filled by SetData in the same order as the characters, so SetRedPoint can use each toggle's
    /// position i to pick its red-point ids.
    /// </summary>
    private List<CharacterToggle> characterToggles = new List<CharacterToggle>();

    public Action<PlayerCharacterItem> OnSelectCallback;

    List<PlayerCharacterItem> DisplayerData = new List<PlayerCharacterItem>();

    public bool hasSelect;
    private PlayerCharacterItem selectPlayerCharacterItem;

    /// <summary>
    /// Runs every frame from Update. After swapping the groups, it asks the parent
    /// VerticalLayoutGroup to lay out again so siblings move when this toggle's height changes, so
    /// the parent must have that component.
    /// </summary>
    private void OnChangerIsOn()
    {
        Show.alpha = isOn ? 1 : 0;
        Show.interactable = isOn;
        Show.blocksRaycasts = isOn;

        Hide.alpha = isOn ? 0 : 1;
        Hide.interactable = !isOn;
        Hide.blocksRaycasts = !isOn;


        VerticalLayoutGroup scale = transform.parent.GetComponent<VerticalLayoutGroup>();
        scale.SetLayoutVertical();

    }


    public void SetData(List<PlayerCharacterItem> characters)
    {
        ClearCharacterToggle();

        DisplayerData = characters;

        foreach (var character in characters)
        {
            // Pooled under the same "CharacterToggle" key that ClearCharacterToggle recycles with.
            var go = ObjectPool.GetInstance().GetObj("CharacterToggle", CharacterToggle);

            CharacterToggle toggle = go.GetComponent<CharacterToggle>();

            DataManager dataManager = RexMapper.Global.Get<DataManager>();
            // The icon's second argument is true only for the character whose Info equals the Info
            // held in the data cache.
            toggle.RoleIcon.SetMode( ShapeIconViewType.All, character.Info == dataManager.dataCache.Data.Charater.Info);
            toggle.SetData(character);
            // Set off before the listeners are swapped. An old listener left on a pooled toggle
            // acts only on turning on, so this cannot select anything.
            toggle.isOn = false;
            toggle.transform.SetParent(Content, false);
            characterToggles.Add(toggle);
            // Pooled toggles keep the listeners from their earlier use, so those are cleared
            // before this character's listener is added.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(isOn =>
            {
                if (isOn)
                {
                    SelectCharacter(character);
                }
            });

        }
    }

    void ClearCharacterToggle()
    {
        // Walks backwards and recycles every child of Content, not only those in characterToggles,
        // then detaches them all so the new toggles start at child index 0.
        for (int i = Content.childCount - 1; i >= 0; i--)
        {
            ObjectPool.GetInstance().RecycleObj(Content.GetChild(i).gameObject, "CharacterToggle");
        }

        Content.DetachChildren();

        characterToggles.Clear();
    }

    public void SetRedPoint()
    {
        for (int i = 0; i < characterToggles.Count; i++)
        {
            // Any one of four red-point ids for row i shows the dot. For example, with
            // ROLE_INDEX_INTERVAL set to 20, row 1 checks 23, 29, 32 and 34.
            bool isShow =
                RexMapper.Global.Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * i + 3) ||
                RexMapper.Global.Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * i + 9) ||
               RexMapper.Global.Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * i + 12) ||
               RexMapper.Global.Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * i + 14);

            UIHelper.SetBtnRedPoint(characterToggles[i].GetComponent<RectTransform>(), isShow, new Vector2(-15, -15));
        }
    }

    public bool SelectCharacter(PlayerCharacterItem characterItem)
    {
        // This check stops recursion. UpdateToggles turns the matching toggle on, that toggle's
        // listener calls back here with the same item, and this early return ends the call without
        // a second callback.
        if (selectPlayerCharacterItem == characterItem)
        {
            return hasSelect;
        }

        // Stored before UpdateToggles so the re-entrant call sees it. An item that no toggle holds
        // is still stored, which leaves hasSelect false and skips the callback.
        this.selectPlayerCharacterItem = characterItem;

        UpdateToggles();
        if (this.hasSelect && this.OnSelectCallback != null)
        {
            this.OnSelectCallback(characterItem);
        }
        return this.hasSelect;
    }

    private void UpdateToggles()
    {


        hasSelect = false;
        foreach (CharacterToggle toggle in this.characterToggles)
        {
            toggle.isOn = toggle.RoleData == this.selectPlayerCharacterItem;
            if (toggle.isOn)
            {
                hasSelect = true;
            }
        }
    }

    private void Update()
    {
        OnChangerIsOn();

        var rect = this.GetComponent<RectTransform>();
        if (isOn)
        {
            var width = rect.sizeDelta.x;
            // Height is Show's height, plus how far Content sits below it, plus Content's own
            // height. For example, Show 80 high, Content.anchoredPosition.y -80 and Content 300
            // high give 80 + 80 + 300 = 460.
            var height = Show.GetComponent<RectTransform>().sizeDelta.y - Content.anchoredPosition.y + Content.sizeDelta.y;
            rect.sizeDelta = new Vector2(width, height);
        }
        else
        {
            rect.sizeDelta = Hide.GetComponent<RectTransform>().sizeDelta;
        }



    }
}
