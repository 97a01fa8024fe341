/*
 * Runs one pooled floating popup. SetData shows rising text, SetBgImg loads a sprite and then
 * slides it in, and SetBgImgAndTx shows both. Every entry point resets RemoveCd to 3 and sets
 * IsPlay true. IsPlay is cleared only when the sequence completes, and the same completion resets
 * colors and position for reuse.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;

public class FloatingText: ViewBehaviour
{
    /// <summary>
    /// Seconds left before FloatingTextManage recycles this object. The manager counts it down each
    /// frame.
    /// </summary>
    public float RemoveCd = 3;
    
    public Text valueTx;
    public Image bgImg;
    public RectTransform moveObj;

    public bool IsPlay => _isPlay;

    private bool _isPlay;
    

    public void SetData(string value, Vector3 pos)
    {
        _isPlay = true;
        RemoveCd = 3;
        
        valueTx.text = StringHelper.GetRyanTextLine(value);
        
        play(pos);
    }

    private void play(Vector3 pos)
    {
        transform.position = (pos);
        
        gameObject.SetActive(true);
        // Killing the earlier tweens lets a reused instance restart cleanly instead of mixing with
        // an unfinished run.
        DOTween.Kill(moveObj);
        DOTween.Kill(valueTx);
        DOTween.Kill(bgImg);

        var seq = DOTween.Sequence();
        var canvasGroup = moveObj.GetComponent<CanvasGroup>();
        
        seq.SetId(valueTx.text + "9527");
        
        // Timeline: an instant reset to the origin with white text and a black background, a
        // 150-unit rise over 0.7s, a 0.3s fade of both, then a 1s tween from clear to clear that
        // acts as a pause. That totals 2s, under the 3s RemoveCd.
        seq.Append(moveObj.DOLocalMove(new Vector2(0, 0), 0));
        seq.Join(valueTx.DOColor(Color.white, 0));
        seq.Join(bgImg.DOColor(Color.black, 0));
        seq.Append(moveObj.DOLocalMove(new Vector2(0, 150), 0.7f));
        seq.Append(valueTx.DOColor(Color.clear, 0.3f));
        seq.Join(bgImg.DOColor(Color.clear, 0.3f));
        seq.Append(bgImg.DOColor(Color.clear, 1f));

        // Restores the default position and colors so the next run starts from the same state.
        seq.OnComplete(() =>
        {
            gameObject.SetActive(false);
            moveObj.localPosition = Vector3.zero;
            bgImg.color = Color.black;
            valueTx.color = Color.white;
            
            _isPlay = false;
        });

        seq.SetAutoKill(true);
    }

    public void SetBgImg(string Name, Vector3 pos)
    {
        RemoveCd = 3;

        // The text is hidden for an image-only popup. SetBgImgAndTx turns it back on afterwards.
        valueTx.gameObject.SetActive(false);
        
        ResHelper.GetFightFloatImgResPath(Name, (Result) =>
        {
            bgImg.sprite = Result;
            bgImg.SetNativeSize();
            // The slide starts only after the sprite callback runs, so the native size comes from
            // the loaded sprite.
            play2(pos);
        });
        _isPlay = true;

    }
    
    public void SetBgImgAndTx(string Msg, string img, Vector3 pos)
    {
        _isPlay = true;
        RemoveCd = 3;
        
        valueTx.text = StringHelper.GetRyanTextLine(Msg);

        SetBgImg(img,pos);
        // This must follow SetBgImg, because SetBgImg hides the text.
        valueTx.gameObject.SetActive(true);
    }
    private void play2(Vector3 pos)
    {
        transform.position = (pos);
        
        gameObject.SetActive(true);
        DOTween.Kill(moveObj);
        DOTween.Kill(valueTx);
        DOTween.Kill(bgImg);

        var seq = DOTween.Sequence();
        var canvasGroup = moveObj.GetComponent<CanvasGroup>();
        
        seq.SetId(valueTx.text + "9527");

        // Starts 240 units to the right and slides to the origin over 0.7s. It then holds 0.4s by
        // moving to the same point, fades over 0.3s and waits 1s, for a total of 2.4s.
        seq.Append(moveObj.DOLocalMove(new Vector2(240, 0), 0));
        seq.Join(valueTx.DOColor(Color.white, 0));
        seq.Join(bgImg.DOColor(Color.black, 0));
        seq.Append(moveObj.DOLocalMove(new Vector2(0, 0), 0.7f));
        seq.Append(moveObj.DOLocalMove(new Vector2(0, 0), 0.4f));
        seq.Append(valueTx.DOColor(Color.clear, 0.3f));
        seq.Join(bgImg.DOColor(Color.clear, 0.3f));
        seq.Append(bgImg.DOColor(Color.clear, 1f));


        seq.OnComplete(() =>
        {
            gameObject.SetActive(false);
            moveObj.localPosition = Vector3.zero;
            bgImg.color = Color.black;
            valueTx.color = Color.white;

            _isPlay = false;
        });

        seq.SetAutoKill(true);
    }
}
