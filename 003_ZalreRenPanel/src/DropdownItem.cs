/*
 * A toggle entry whose label turns a dark tint while the pointer is over it and back to white when
 * it leaves, after the base toggle has handled the event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropdownItem : Toggle
{
    public Text LabTx;

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        LabTx.color = new Color32(64, 72, 89, 255);
    }
    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        LabTx.color = new Color32(255, 255, 255, 255);
    }
}
