/*
 * Shows a sliding notice whenever talent points are gained. AddListeners subscribes SetTalent to
 * UpdateRefineTalent and resets the view; RemoveListeners disposes the subscriptions and resets
 * again. SetTalent writes the bag's current talent point count and the gained amount, activates
 * the object, and queues the ShowAction coroutine. ShowAction slides Obj to x = -120 over 0.5 s,
 * holds for 3 s, and slides it back to 120. ResetView snaps Obj back to 120 and deactivates the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;

public class TalentTips : RexBehaviour
{
    public Text CurTalent;
    public Text GetTalent;
    public GameObject Obj;

    private bool isInit;
    private Vector3 InitPos;
    
    public void AddListeners()
    {
        Listeners +=
            Rexes.UpdateRefineTalent
                .AsRexListener().Subscribe(SetTalent);
        ResetView();
    }
    
    public void RemoveListeners()
    {
        if (Listeners != null)
        {
            Listeners.Dispose();
        }

        ResetView();
    }

    private DataManager _data;
    /// <summary>
    /// Looks up the DataManager on first use and caches it.
    /// </summary>
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = this.Get<DataManager>();
            }
            return _data;
        }
    }

    private void Start()
    {
        Init();
    }
    
    private void Init()
    {
        if (isInit)
        {
            return;
        }
        // Only the first call records the starting local position; isInit blocks later calls.
        InitPos = gameObject.transform.localPosition;
        isInit = true;
    }
    
    void SetTalent(int p)
    {
    
        // The current total is read from the bag; p is only the amount just gained.
        CurTalent.text = Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint").ToString();
        GetTalent.text = p.ToString();
        // The coroutine only runs while the object is active in the hierarchy, so the object is
        // switched on first; if a parent is inactive, the texts update but nothing slides in.
        gameObject.SetActive(true);
        if (gameObject.activeInHierarchy)
        {
            Melvitor.QueuedAction.Do(() =>
            {
                // Queued through QueuedAction, and the coroutine is started by its method name.
                StartCoroutine("ShowAction");
            });
        }
    }

    IEnumerator ShowAction()
    {
        gameObject.SetActive(true);
        // A zero-duration scale tween snaps Obj to full size.
        Obj.transform.DOScale(1, 0f).SetAutoKill();
        yield return null;
        Obj.transform.DOLocalMoveX(-120, 0.5f).SetAutoKill();
        yield return new WaitForSeconds(3f);
        // After sliding back the object stays active; only ResetView deactivates it.
        Obj.transform.DOLocalMoveX(120, 0.5f).SetAutoKill();
        yield return null;
    }

    public void ResetView()
    {
        // Zero duration snaps Obj off to x = 120 with no visible slide.
        Obj.transform.DOLocalMoveX(120, 0f).SetAutoKill();
        gameObject.SetActive(false);
    }
}
