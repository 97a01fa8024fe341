/*
 * Plays a character event as a timed sequence: it loads a portrait, reveals description lines one
 * by one while a slider fills, then shows an ending text. Open resets the ending and slider,
 * stores the event, callback and ending index, and starts PlayEvent. PlayEvent tags every tween
 * and delayed call with this panel as id. Close kills everything under that id, so pending reveals
 * stop, and then runs the stored callback. The button only closes.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.ViewModels;

public class CharactDialogEventPanel : BasePanel
{
    public static string Name = "Panel_CharactDialogEvent";
    public  Image CharacterIcon;

    public  Slider EventSlider;
    public  GameObject EndObj;
    public  HyperlinkText EndTxt;
    public  HyperlinkText DescTxt;

    public  Button Btn;

    private System.Action CallBack;
    CharactEventInfo eventObj;
    private int endIndex = 0;

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            Close();
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);

        // Without event data there is nothing to play, so the panel closes right after base.Open.
        if (openParam == null || openParam.CharactEventInfo == null)
        {
            Close();
            return;
        }

        EndObj.SetActive(false);
        EventSlider.value = 0;

        eventObj = openParam.CharactEventInfo;
        CallBack = openParam.callBack;
        endIndex = openParam.index;

        // An empty icon path falls back to a fixed sprite name.
        if (eventObj.Icon.Length > 0)
        {
            ResHelper.LoadAssetAsyncSprite(eventObj.Icon, (o) => { CharacterIcon.sprite = o; });
        }
        else
        {
            ResHelper.LoadAssetAsyncSprite("npc_015", (o) => { CharacterIcon.sprite = o; });
        }

        PlayEvent();
    }

    /// <summary>
    /// Each line is scheduled at the sum of the earlier lines' Millisecond values. For example,
    /// 1000 ms and 2500 ms put the reveals at 0 s and 1 s and the ending at 3.5 s.
    /// </summary>
    void PlayEvent()
    {
        string str = "";

        float time = 0;

        for (int i = 0; i < eventObj.DescList.Count; i++)
        {
            var info=eventObj.DescList[i];
            DOVirtual.DelayedCall(time, () =>
            {
                // Every closure shares the one local str, so each reveal appends to the text built
                // so far. Literal "\n" escape sequences in the data become real line breaks.
                str += (info.Desc + "\n");
                DescTxt.text = str;
                DescTxt.text = DescTxt.text.Replace("\\n", "\n");
            }).SetId(this);

            time += info.Millisecond / 1000f;
        }

        // The slider's max and its tween duration both equal the total time, so it reaches full
        // exactly when the ending appears.
        EventSlider.maxValue = time;
        EventSlider.DOValue(time, time).SetId(this);
        
        DOVirtual.DelayedCall(time, () =>
        {
            EndObj.SetActive(true);
            // endIndex comes straight from the open parameter and must be a valid index into
            // EndDescList.
            EndTxt.text = eventObj.EndDescList[endIndex].Desc;
            EndTxt.text = EndTxt.text.Replace("\\n", "\n");
        }).SetId(this);
    }

    public override void Close()
    {
        base.Close();
        // Pending reveals are killed before the callback runs, so none fires on a closed panel.
        DOTween.Kill(this);
        if (CallBack != null)
        {
           CallBack.Invoke();
        }
    }
}
