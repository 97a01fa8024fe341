/*
 * Turns Unity's EventTrigger callbacks into public delegate fields, each of which receives the
 * listener's own GameObject. Get finds or adds one listener per object, so callers attach handlers
 * by assigning fields such as onClick, and Remove destroys the listener. Pointer down and pointer
 * up drive a hold loop: if onHold is set when the pointer is pressed, a coroutine calls onHold
 * every frame until release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Event listener class. You should attach it to every object that has interactive controls that you want to have events for.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onHold;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
    public VoidDelegate onDrag;
    /// <summary>
    /// Returns the existing listener if there is one and otherwise adds it, so repeated calls share
    /// one component and its handlers.
    /// </summary>
    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    /// <summary>
    /// Same as the GameObject overload, but looks the component up through the Transform.
    /// </summary>
    static public EventTriggerListener Get(Transform transform)
    {
        EventTriggerListener listener = transform.GetComponent<EventTriggerListener>();
        if (listener == null)
            listener = transform.gameObject.AddComponent<EventTriggerListener>();
        return listener;
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the listener can still raise events
    /// during the rest of this frame.
    /// </summary>
    static public void Remove(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener != null)
            Destroy(listener);
    }
    static public void Remove(Transform transform)
    {
        EventTriggerListener listener = transform.GetComponent<EventTriggerListener>();
        if (listener != null)
            Destroy(listener);
    }

    #region
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) { onClick(gameObject); }
    }

    /// <summary>
    /// False only between a pointer down and the next pointer up while onHold is set; grow stops
    /// once this is true again.
    /// </summary>
    private bool isUp = true;
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) { onDown(gameObject); }

        // The hold loop starts only if onHold is assigned at the moment of the press.
        // StartCoroutine runs grow up to its first yield at once, so onHold also fires in this
        // same frame.
        if (onHold != null)
        {
            isUp = false;
            StartCoroutine(grow(gameObject));
        }
    }

    /// <summary>
    /// onDrag fires once per drag, when the drag begins, not on every drag movement.
    /// </summary>
    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (onDrag != null) { onDrag(gameObject); }
    }

    /// <summary>
    /// Checks isUp before each call, so onHold is not called again after release. The parameter
    /// hides the component's gameObject but receives the same object.
    /// </summary>
    IEnumerator grow(GameObject gameObject)
    {
        while (true)
        {
            if (isUp) break;

            onHold(gameObject);
            yield return null;
        }

    }


    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) { onEnter(gameObject); }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) { onExit(gameObject); }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) { onUp(gameObject); }

        // Mirrors OnPointerDown: isUp is set back only when onHold is set, and grow then ends on
        // its next frame.
        if (onHold != null)
        {
            isUp = true;
        }
    }



    /// <summary>
    /// Raises the select event.
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) { onSelect(gameObject); }
    }

    /// <summary>
    /// Raises the update select event.
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public override void OnUpdateSelected(BaseEventData eventData)
    {
        // The EventSystem calls this every frame while this object is selected, so onUpdateSelect
        // acts as a per-frame handler.
        if (onUpdateSelect != null) { onUpdateSelect(gameObject); }
    }
    #endregion
}
