/*
 * Toggle that shows a character's shape through a child RoleShapeIconView and remembers the
 * character it was last given, exposed as RoleData. Awake looks the icon up among the children, so
 * SetData must come after Awake.
 */
using Cinemachine;
using DG.Tweening;
using EnumsNET;
using Spine.Unity;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;

public class CharacterToggle : Toggle
{ 

	public RoleShapeIconView RoleIcon;

    CharacterDynamicAttr getDynamicAttr(PlayerCharacterItem character)
    {
        CharacterBaseInfo baseInfo = character.GetInfoObject().BaseInfo;
        CharacterExInfo ex = character.GetInfoObject().ExInfo;
        switch (ex)
        {
            case MainPlayerExInfo m:
                {
                    if (baseInfo.DynamicAttr.Count > 0) return baseInfo.DynamicAttr[0];
                    else return new CharacterDynamicAttr();
                }
            case NpcCharacterExInfo n:
                {
                    return n.GetCurrCharacterDynamicAttr(baseInfo, 0);
                }
            case PartnerCharacterExInfo n:
                {
                    return n.GetCurrCharacterDynamicAttr(baseInfo, character.Lv);
                }
        }
        return null;
    }

    PlayerCharacterItem _data;
    public PlayerCharacterItem RoleData { get => _data; }
    protected override void Awake()
	{
		base.Awake();
		// Replaces any icon assigned in the inspector with the first one found on this object or
		// its children.
		RoleIcon = GetComponentInChildren<RoleShapeIconView>();
	}
	public void SetData(PlayerCharacterItem character)
	{
		RoleIcon.SetData(character.RoleShape);
        _data = character;  
	}
	/// <summary>
	/// Base Toggle click handling is not called, so a click can only switch the toggle on, never
	/// off.
	/// </summary>
	public override void OnPointerClick(PointerEventData eventData)
	{
		isOn = true;
	}
}
