// Stand-in for Unity's UnityEngine.EventSystems: UIBehaviour, EventSystem, event data, handler interfaces,
// EventTrigger and ExecuteEvents (used by the console screen to click objects as a pointer would).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnRectTransformDimensionsChange() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    /// <summary>
    /// IDropHandler, IScrollHandler, IUpdateSelectedHandler, ISubmitHandler, ICancelHandler,
    /// IMoveHandler and IInitializePotentialDragHandler declare no methods in this stub. In Unity,
    /// each of these declares its handler method, such as OnDrop or OnScroll. ExecuteEvents here
    /// also offers no functor for them, so EventTrigger entries of those types are never reached
    /// through ExecuteEvents.
    /// </summary>
    public interface IInitializePotentialDragHandler : IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { }
    public interface IScrollHandler : IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { }
    public interface ISubmitHandler : IEventSystemHandler { }
    public interface ICancelHandler : IEventSystemHandler { }
    public interface IMoveHandler : IEventSystemHandler { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }
        readonly EventSystem eventSystem;
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerClick { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public InputButton button { get; set; }
        /// <summary>
        /// This is always null in this stub, whereas in Unity it is the event camera of the
        /// raycaster behind the press raycast.
        /// </summary>
        public Camera pressEventCamera => null;
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem current_;
        GameObject selected;
        /// <summary>The active EventSystem; one is created on demand (the console screen needs it to send pointer events).</summary>
        public static EventSystem current
        {
            get
            {
                // Unity's getter only returns the active EventSystem and gives null when none
                // exists. This stub instead creates one on first read and keeps it across scene
                // loads with DontDestroyOnLoad. It skips that while Prefabs.CreatingAssets is set,
                // and then returns whatever current_ holds, which may be null.
                if (!current_ && !Prefabs.CreatingAssets) { var go = new GameObject("EventSystem"); DontDestroyOnLoad(go); current_ = go.AddComponent<EventSystem>(); }
                return current_;
            }
            set => current_ = value;
        }
        /// <summary>The current EventSystem if one exists (never creates one).</summary>
        internal static EventSystem Existing => current_ ? current_ : null;
        protected override void OnEnable() { if (!current_) current_ = this; }
        public GameObject currentSelectedGameObject => selected;
        public void SetSelectedGameObject(GameObject go) => SetSelectedGameObject(go, new BaseEventData(this));
        /// <summary>
        /// Unlike Unity, there is no guard against a select or deselect handler calling this again
        /// while a change is under way. Unity refuses such a nested call and logs an error, while
        /// here the nested call simply runs.
        /// </summary>
        public void SetSelectedGameObject(GameObject go, BaseEventData data)
        {
            if (selected == go) return;
            ExecuteEvents.Execute(selected, data, ExecuteEvents.deselectHandler);
            selected = go;
            ExecuteEvents.Execute(selected, data, ExecuteEvents.selectHandler);
        }
        /// <summary>There is no pointer in the stand-in player.</summary>
        public bool IsPointerOverGameObject() => false;
    }

    public enum EventTriggerType
    {
        PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7,
        UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16
    }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler,
        IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        [SerializeField] List<Entry> m_Delegates;
        public List<Entry> triggers { get => m_Delegates ??= new List<Entry>(); set => m_Delegates = value; }

        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == id) e.callback?.Invoke(data);
        }
        public virtual void OnPointerEnter(PointerEventData d) => Execute(EventTriggerType.PointerEnter, d);
        public virtual void OnPointerExit(PointerEventData d) => Execute(EventTriggerType.PointerExit, d);
        public virtual void OnDrag(PointerEventData d) => Execute(EventTriggerType.Drag, d);
        public virtual void OnPointerDown(PointerEventData d) => Execute(EventTriggerType.PointerDown, d);
        public virtual void OnPointerUp(PointerEventData d) => Execute(EventTriggerType.PointerUp, d);
        public virtual void OnPointerClick(PointerEventData d) => Execute(EventTriggerType.PointerClick, d);
        public virtual void OnSelect(BaseEventData d) => Execute(EventTriggerType.Select, d);
        public virtual void OnDeselect(BaseEventData d) => Execute(EventTriggerType.Deselect, d);
        public virtual void OnUpdateSelected(BaseEventData d) => Execute(EventTriggerType.UpdateSelected, d);
        public virtual void OnBeginDrag(PointerEventData d) => Execute(EventTriggerType.BeginDrag, d);
        public virtual void OnEndDrag(PointerEventData d) => Execute(EventTriggerType.EndDrag, d);
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        static T D<T>(BaseEventData d) where T : BaseEventData => d as T;
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => (h, d) => h.OnPointerEnter(D<PointerEventData>(d));
        public static EventFunction<IPointerExitHandler> pointerExitHandler => (h, d) => h.OnPointerExit(D<PointerEventData>(d));
        public static EventFunction<IPointerDownHandler> pointerDownHandler => (h, d) => h.OnPointerDown(D<PointerEventData>(d));
        public static EventFunction<IPointerUpHandler> pointerUpHandler => (h, d) => h.OnPointerUp(D<PointerEventData>(d));
        public static EventFunction<IPointerClickHandler> pointerClickHandler => (h, d) => h.OnPointerClick(D<PointerEventData>(d));
        public static EventFunction<IBeginDragHandler> beginDragHandler => (h, d) => h.OnBeginDrag(D<PointerEventData>(d));
        public static EventFunction<IDragHandler> dragHandler => (h, d) => h.OnDrag(D<PointerEventData>(d));
        public static EventFunction<IEndDragHandler> endDragHandler => (h, d) => h.OnEndDrag(D<PointerEventData>(d));
        public static EventFunction<ISelectHandler> selectHandler => (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler => (h, d) => h.OnDeselect(d);

        static bool Valid<T>(Component c) => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled);

        /// <summary>Calls the handler on every active, enabled component of target implementing T. Returns whether any did.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool any = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!Valid<T>(c)) continue;
                any = true;
                try { functor((T)(object)c, eventData); } catch (Exception e) { Debug.LogException(e); }
            }
            return any;
        }

        /// <summary>Walks up from root to the first object with a handler for T, executes it there and returns that object.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            if (go == null) return false;
            foreach (var c in go.GetComponents<Component>()) if (Valid<T>(c)) return true;
            return false;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }
}
