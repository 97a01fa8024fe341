/*
 * Drags a ghost copy of an element icon over the compass; dropping it where CheckSetEle succeeds
 * sets that element on the compass. Start caches this icon's Image and the ghost's RectTransform,
 * so it has to run before any drag event arrives.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MonsterLogbookCompassToolObj : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 0-风 1-火 2-水 3-地
    /// </summary>
    public int EleType;
    public MonsterLogbookCompassView Compass;

    private Image m_img;
    public Image DragShowImg;
    private RectTransform m_rt;

    // Start is called before the first frame update
    void Start()
    {
        m_img = GetComponent<Image>();
        m_rt = DragShowImg.gameObject.GetComponent<RectTransform>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        DragShowImg.sprite = m_img.sprite;
        DragShowImg.transform.position = this.transform.position;
        // The ghost's colour is made visible again through SetDraggedPosition, because OnEndDrag
        // left it fully transparent.
        SetDraggedPosition(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
        DragShowImg.color = Color.clear;
        // The drop is accepted by the same test that tints the ghost during the drag.
        if (Compass.CheckSetEle())
        {
            Compass.SetEle(EleType);
        }
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out Vector3 globalMousePos))
        {
            m_rt.position = globalMousePos;
        }

        if (Compass.CheckSetEle())
        {
            DragShowImg.color = Color.white;
        }
        else
        {
            // Half-transparent white means a release here would not set the element.
            DragShowImg.color = new Color(1,1,1, 0.5f);
        }
    }
}
