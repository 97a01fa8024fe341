/*
 * A floating toast that shows either an item icon with name and count, or plain text, then drifts
 * up and fades. Each SetData fills the content and calls Play. Play sizes the cell to its text,
 * moves it up 300 units over 2.5 seconds, then fades it out over 0.5 seconds. IsAction reports
 * true from Play until the fade ends, and the owning panel uses that to decide when to recycle the
 * cell.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

public class MsgCell : ViewBehaviour
{
    public Image icon;
    public Text msg;

    private bool isAct;

    private CanvasGroup _group;

    void Start()
    {
    }

    /// <summary>
    /// Looks up the CanvasGroup on first access and caches it.
    /// </summary>
    private CanvasGroup Group
    {
        get
        {
            if (_group == null)
            {
                _group = GetComponent<CanvasGroup>();
            }

            return _group;
        }
    }

    public void SetData(ItemTipsHandler tip)
    {
        PlayerInventoryItem item = tip.item;
        // A positive count on the tip overrides the item's own count.
        int count = tip.Count > 0 ? tip.Count : item.Count;
        icon.gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(icon, item.GetItemObject().ResourcePath, false);

        msg.text = item.GetItemObject().Name + "x" + count;
     
        Play();
    }

    public void SetData(string strMsg)
    {
        icon.gameObject.SetActive(false);
        msg.text = strMsg;
        Play();
    }


    private void Play()
    {
        isAct = true;
        ResetView();
        transform.localPosition = Vector3.zero;
        // Kills tweens left over from an earlier use of this pooled cell, so an old OnComplete
        // cannot clear isAct while the new toast runs.
        transform.DOKill();
        Group.DOKill();
        transform.DOLocalMoveY(300, 2.5f).OnComplete(() =>
        {
            Group.DOFade(0, 0.5f).OnComplete(() =>
            {
                isAct = false;
            });
        });
    }

    private void RecycleObj(GameObject cell)
    {
        cell.transform.SetParent(null);
        ObjectPool.GetInstance().RecycleObj(cell);
    }


    public bool IsAction()
    {
        return isAct;
    }

    private void ResetView()
    {
        transform.localPosition = Vector2.zero;
        transform.localScale = new Vector3(1, 1, 1);

        
        RectTransform tran = this.GetComponent<RectTransform>();

        // Reserves 50 units of width for the icon when it is shown.
        float iconValue = icon.gameObject.activeInHierarchy ? 50 : 0;
        
        //调整长宽
        float W = Mathf.Min(500, msg.preferredWidth + iconValue);
        // Width caps at 500, and height grows 50 per 500 units of content with a minimum of 50.
        // Content 1200 wide gives a width of 500 + 20 padding and a height of 120.
        float H = Mathf.Max(50, (float)((msg.preferredWidth + iconValue) / 500f) * 50f);
        tran.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, W + 20f);
        tran.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, H);

        RectTransform txttran = this.msg.GetComponent<RectTransform>();

        // Shifts the text right past the icon plus a 10-unit margin.
        txttran.offsetMin = new Vector2(iconValue + 10, 0);
        txttran.offsetMax = new Vector2(0, 0);

        // Restores full opacity after an earlier fade.
        Group.alpha = 1;
    }
}
