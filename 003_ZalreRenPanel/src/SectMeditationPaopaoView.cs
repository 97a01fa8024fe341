/*
 * Spawns meditation bubbles one at a time. UpdateDisplay cancels any pending spawn, clears old
 * bubbles, runs the controller's Init and starts the first spawn coroutine. Each coroutine finds a
 * spot far enough from the existing bubbles, creates a bubble whose clicks feed AddProgress and
 * then schedules the next spawn after SpaceTime milliseconds. This repeats until CreatreInfo
 * returns null. CurrActiveTween always holds the latest scheduled spawn, so a restart can cancel
 * it.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SectMeditationPaopaoView : ViewBehaviour<SectMeditationPaopaoContrl>
{
    public GameObject MeditationPaopaoObj;

    Tween CurrActiveTween;
    List<GameObject> Paopaos = new List<GameObject>();

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (CurrActiveTween != null)
        {
            CurrActiveTween.Kill(false);
        }
        ClearDisplay();
        gameObject.SetActive(true);
        DisplayedData.Init();
        var timeData = DisplayedData.CreatreInfo();
        if (timeData == null)
        {
            ClearDisplay();
            return;
        }
        // A zero delay still starts the coroutine through a tween that CurrActiveTween can kill.
        CurrActiveTween = DOVirtual.DelayedCall(0, () =>
         {
             StartCoroutine(CreateObj(timeData.TotalTime));
         });
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        // Stops any position search still running before the bubbles are destroyed.
        StopAllCoroutines();
        for (var i = Paopaos.Count - 1; i >= 0; i--)
        {
            Destroy(Paopaos[i]);
        }
        Paopaos.Clear();
        // The view hides only when no controller is set.
        if (DisplayedData == null)
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator CreateObj(int TotalTime)
    {
        int U = DisplayedData.Info.CreatreArea.U;
        int V = DisplayedData.Info.CreatreArea.V;
        Vector2 tmp = new Vector2();
        do
        {
            // With integer bounds and an exclusive maximum, U = 800 gives x from -400 to 399; y is
            // shifted up by 100.
            tmp.Set(Random.Range(U / 2 - U, U / 2), Random.Range(V / 2 - V, V / 2) + 100);
            // Each attempt waits a frame, so a crowded area retries over frames instead of
            // blocking; without a free spot it keeps retrying.
            yield return null;
        } while (isInLimitPos(tmp));
        var tmpObj = GameObject.Instantiate(MeditationPaopaoObj, transform, false);
        tmpObj.transform.localPosition = new Vector3(tmp.x, tmp.y);
        // Moved to the front of the siblings, so the new bubble draws behind earlier ones.
        tmpObj.transform.SetSiblingIndex(0);
        Paopaos.Add(tmpObj);
        tmpObj.GetComponent<MeditationPaopao>().SetData(new MeditationPaopaoVO()
        {
            TotalTime = TotalTime,
            ClickCall = (int num) =>
            {
                DisplayedData.AddProgress(num);
            }
        });

        var timeData = DisplayedData.CreatreInfo();
        if (timeData != null)
        {
            CurrActiveTween = DOVirtual.DelayedCall(timeData.SpaceTime / 1000f, () =>
            {
                StartCoroutine(CreateObj(timeData.TotalTime));
            });
        }
    }

    /// <summary>
    /// Hidden bubbles still count, because Paopaos is emptied only in ClearDisplay.
    /// </summary>
    bool isInLimitPos(Vector2 pos)
    {
        for (var i = 0; i < Paopaos.Count; i++)
        {
            if (Vector2.Distance(pos, Paopaos[i].transform.localPosition) < DisplayedData.Info.LimitDistance)
            {
                return true;
            }
        }
        return false;
    }
}
