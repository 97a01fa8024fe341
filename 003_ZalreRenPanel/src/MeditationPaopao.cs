/*
 * A timing bubble: its icon fades in, then its ring fades in and shrinks toward a quarter of its
 * size over TotalTime milliseconds. A click, or the shrink finishing, grades the ring's scale at
 * that moment against configured ranges, reports the matching reward through ClickCall and hides
 * the bubble.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;

public class MeditationPaopao : ViewBehaviour<MeditationPaopaoVO>
{
    public Image IconImg;
    public Image CircleImg;
    protected override void Awake()
    {
        base.Awake();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickEnd());
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // Killing by target also cancels the delayed calls below, because they are tagged with
        // SetTarget(CircleImg); the scale tween targets the transform and is not killed here.
        IconImg.DOKill(false);
        CircleImg.DOKill(false);
        IconImg.color = new Color(1f, 1f, 1f, 0f);
        CircleImg.transform.DOScale(1f, 0.1f);
        CircleImg.color = new Color(1f, 1f, 1f, 0f);

        IconImg.DOFade(1f, 1);
        DOVirtual.DelayedCall(1f, () =>
         {
             CircleImg.DOFade(1f, 1.5f);
         }).SetTarget(CircleImg);
        DOVirtual.DelayedCall(1.5f, () =>
        {
            // TotalTime is in milliseconds, so 3000 gives a 3 second shrink; when nobody clicks,
            // OnComplete grades the final 0.25 scale.
            CircleImg.transform.DOScale(0.25f, DisplayedData.TotalTime / 1000f).OnComplete(() =>
            {
                OnClickEnd();
            });
        }).SetTarget(CircleImg);
    }

    void OnClickEnd()
    {
        CircleImg.DOKill(false);
        CircleImg.transform.DOKill(false);
        var Info = GameConfigInfo.Default.MeditationPaopao;
        // Scale goes onto a 0–10000 scale to match the config ranges, e.g. 0.5 gives 5000; Great
        // is tested first, so an overlap of the ranges counts as Great.
        var scale = CircleImg.transform.localScale.x * 10000;
        if (DisplayedData.ClickCall != null)
        {
            if (scale <= Info.GreatRange.Max && scale >= Info.GreatRange.Min)
            {
                DisplayedData.ClickCall(Info.Reward.Great);
            }
            else if (scale <= Info.GoodRange.Max && scale >= Info.GoodRange.Min)
            {
                DisplayedData.ClickCall(Info.Reward.Good);
            }
            else
            {
                DisplayedData.ClickCall(Info.Reward.Bad);
            }
        }
        // The bubble hides even when ClickCall is null.
        gameObject.SetActive(false);
    }
}

public class MeditationPaopaoVO
{
    public int TotalTime;
    public System.Action<int> ClickCall;
}
