/*
 * Runs a compass puzzle for one logbook entry: the player turns two dials by dragging and drops an
 * element onto the compass. UpdateState marks the entry active only when the chosen element
 * matches the configured one and the dials bring CheckPos within 0.5 units of Pos. It then
 * refreshes the tip view and picks a hint message by that distance. An entry that is already
 * active when shown gets its solved angle and element and ignores further drags.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using UnityEngine.EventSystems;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.ViewModels;
using Melvitor;

public class MonsterLogbookCompassView : ViewBehaviour<PlayerMonsterLogbookItem>, IDragHandler
{
    public RectTransform BgCompass;
    public RectTransform WorldCompass;
    public RectTransform WordPosCompass;
    public RectTransform Pos;
    public RectTransform CheckPos;
    public Image SelectImg;
    public GameObject EffObj;

    public Image IconImg;
    /// <summary>
    /// Step on a 12-step dial at 30 degrees per step, set from the entry's PosTimeIndex in
    /// UpdateDisplay.
    /// </summary>
    [Range(0, 11)]
    public int TimeInt;
    public RectTransform DragImgRect;
    /// <summary>
    /// 0-风 1-火 2-水 3-地
    /// </summary>
    public Image EleImage;
    public MonsterLogbookCompassTipView TipView;
    public Text StateTipTxt;

    private int eleType;  // 玩家选中的属性
    private bool isCanDrag = true;

    public void Init()
    {
        // Returns both dials to zero and clears the element; for active data with a different
        // element, SetEle drops the -1.
        BgCompass.localEulerAngles = new Vector3(0, 0, 0);
        WorldCompass.localEulerAngles = new Vector3(0, 0, 0);
        SetEle(-1);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var info = DisplayedData.GetInfoObject();
        if (info == null)
        {
            ClearDisplay();
            return;
        }

        TextureLoadHelper.SetSprite(IconImg, info.Icon);
        TipView.SetData(DisplayedData);
        TimeInt = info.PosList[DisplayedData.PosIndex].PosTimeIndex;
        SetTime();
        if (DisplayedData.IsActive)
        {
            // Solved angle: for TimeInt 3, both dials turn to 3 * 30 - 30 = 60 degrees.
            BgCompass.localEulerAngles = new Vector3(0, 0, TimeInt * 30 - 30);
            WorldCompass.localEulerAngles = new Vector3(0, 0, TimeInt * 30 - 30);
            SetEle(info.EleType);
            isCanDrag = false;
        }
        else
        {
            isCanDrag = true;
        }

    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        TipView.ClearDisplay();
    }

    public void SetTime()
    {
        // This dial turns the opposite way, so TimeInt 3 gives -90 degrees.
        WordPosCompass.localEulerAngles = new Vector3(0, 0, -TimeInt * 30);
    }

    /// <summary>
    /// 判断是否选中了属性
    /// </summary>
    public bool CheckSetEle()
    {
        // True when the dragged icon is within 3 world units of the compass centre.
        return Vector3.Distance(transform.position, DragImgRect.position) <= 3;
    }

    public void SetEle(int ele)
    {
        var info = DisplayedData?.GetInfoObject();
        // Once an entry is active, only its configured element is accepted, so dropping a
        // different element leaves it unchanged.
        if (info != null && DisplayedData.IsActive && ele != info.EleType)
        {
            return; 
        }
        eleType = ele;
        // Sprite names count from one, so element 0 loads "DMZLP_FS1" and the cleared value -1
        // loads "DMZLP_FS0".
        TextureLoadHelper.SetSprite(EleImage, "DMZLP_FS" + (1 + eleType));
        UpdateState();
    }

    private bool checkTrueEle()
    {
        return DisplayedData?.GetInfoObject() != null && eleType == DisplayedData.GetInfoObject().EleType;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Rotation is refused only for an entry that was already active when displayed. If the
        // entry became active during this drag, isCanDrag is still true, so the dials can be
        // turned away again, and that clears IsActive.
        if (!isCanDrag && DisplayedData.IsActive)
        {
            return;
        }

        SetDraggedRotation(eventData);
    }

    private void SetDraggedRotation(PointerEventData eventData)
    {
        // pos1 is the screen vector between the pointer and the compass centre, and pos2 is that
        // vector shifted by this frame's pointer movement; both dials turn by the angle between
        // them.
        var pos1 = RectTransformUtility.WorldToScreenPoint(eventData.pressEventCamera, transform.position) - eventData.position;
        var pos2 = pos1 - eventData.delta;

        BgCompass.rotation *= Quaternion.FromToRotation(pos1, pos2);
        WorldCompass.rotation *= Quaternion.FromToRotation(pos1, pos2);
        UpdateState();
    }

    private void UpdateState()
    {
        float dis = Vector3.Distance(CheckPos.position, Pos.position);
        if (checkTrueEle() && dis <= 0.5f)
        {
            SelectImg.color = Color.white;
            EffObj.SetActive(true);
            if (DisplayedData != null)
                DisplayedData.IsActive = true;
        }
        else
        {
            SelectImg.color = Color.clear;
            EffObj.SetActive(false);
            if (DisplayedData != null)
                DisplayedData.IsActive = false;
        }

        TipView.SetData(DisplayedData);

        var msg = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Desc_StateTip01");
        // With no element chosen (eleType below 0), tip 01 stays. Otherwise a wrong element or a
        // distance over 10 gives tip 02, 0.5 or less gives tip 04, 4 or less gives tip 03, and a
        // correct element between 4 and 10 keeps tip 01.
        if (eleType >= 0)
        {
            if (!checkTrueEle() || dis > 10)
            {
                msg = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Desc_StateTip02");
            }
            else if (dis <= 0.5f)
            {
                msg = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Desc_StateTip04");
                DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Desc_StateTip05");
            }
            else if (dis <= 4)
            {
                msg = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Desc_StateTip03");
            }
        }

        // If the config entry is missing, the previous hint text stays.
        if (msg != null)
            StateTipTxt.text = msg.Desc;
    }

}
