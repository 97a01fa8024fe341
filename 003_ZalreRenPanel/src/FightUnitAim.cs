/*
 * Shows a pulsing target marker over one battle unit. A click calls SelectUnitCall with the unit's
 * BattlePos and IsEnemy. OnPlay shows the marker and starts looping scale pulses on the background
 * images, one after another. Hide kills every tween, including pending delayed starts, and hides
 * everything. Setting new data always hides the marker, so OnPlay has to be called after SetData.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using Melvitor.UnityRex;


public class FightUnitAim : ViewBehaviour<UnitProps>
{
    public List<Image> BgImgs;

    public Button btn;
    
    public float actTime = 1.1f;

    
    
    private OnSelectUnitCall selectUnitCall;

    public bool IsPlay => _isPlay;
    private bool _isPlay;

    public OnSelectUnitCall SelectUnitCall
    {
        get => selectUnitCall;
        set => selectUnitCall = value;
    }

    protected void Start()
    {
        Init();
    }

    private bool isInit = false;
    /// <summary>
    /// Runs once, from Start or SetData, whichever comes first. It subscribes the click and hides
    /// the images and the marker itself.
    /// </summary>
    private void Init()
    {
        if(isInit) return;

        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            // DisplayedData is read when the click happens, so the callback reports the unit bound
            // at that moment.
            selectUnitCall?.Invoke(DisplayedData.BattlePos, DisplayedData.IsEnemy);
        });
        
        foreach (var img in BgImgs)
        {
            img.gameObject.SetActive(false);
        }
        
        gameObject.SetActive(false);
        
        isInit = true;
    }

    public override void SetData(UnitProps displayedData)
    {
        Init();
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        Hide();
        
        gameObject.SetActive(false);
    }

    public void OnPlay()
    {
        // The _isPlay guard stops a second call from stacking more pulses until Hide clears it.
        if (_isPlay) return;
        gameObject.SetActive(true);
        ImgIndex = 0;
        // Three starts are scheduled at i × (1.3 / Count) seconds. With 3 images that is 0, 0.433
        // and 0.867s. SetTarget(this) lets Hide's Kill(this) cancel the ones still pending.
        for (var i = 0; i < 3; i++)
        {
            DOVirtual.DelayedCall(i * (1.3f / BgImgs.Count), () =>
            {
                // The image index comes from ImgIndex, which each call increments, not from i.
                // PlayImg ignores indexes past the list end.
                PlayImg(ImgIndex);
                ImgIndex += 1;
            }).SetTarget(this);
        }
        _isPlay = true;
    }

    private int ImgIndex;

    private void PlayImg(int index)
    {
        if (index >= BgImgs.Count)
        {
            return;
        }
        var end = DOTween.Sequence();
        // The loop repeats forever and targets the image transform, so Hide's per-image Kill stops
        // it.
        end.SetLoops(-1).SetTarget(BgImgs[index].transform);
        BgImgs[index].gameObject.SetActive(true);
        // The image snaps to scale 2, then shrinks to 0.7 over 1.3s, and this repeats.
        end.Append(BgImgs[index].transform.DOScale(2, 0).SetEase(Ease.Flash));
        end.Append(BgImgs[index].transform.DOScale(0.7f, 1.3f).SetEase(Ease.Flash));
    }

    public void Hide()
    {
        DOTween.Kill(this);
        foreach (var img in BgImgs)
        {
            DOTween.Kill(img.transform);
            img.gameObject.SetActive(false);
        }
        
        gameObject.SetActive(false);
        _isPlay = false;
    }
}
