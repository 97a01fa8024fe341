using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.ViewModels;

/// <summary>
/// Full-screen view effects of one effect layer (UIManager's TopEffCenter or BottomEffCenter). Each
/// effect is a child object named after its ViewEffType; PlayEff shows it (restarting it when it is
/// on already), with the optional mask behind it, and calls back once it has played for EffTime
/// seconds. The effect stays on until EffEnd turns it off; the mask goes off with the last effect.
/// </summary>
public class ViewEffContrl : MonoBehaviour
{
    /// <summary>
    /// Blocks the screen behind the effects while hasMask effects play.
    /// </summary>
    public GameObject Mask;

    /// <summary>
    /// Seconds an effect plays before its callback runs.
    /// </summary>
    public float EffTime = 1f;

    readonly Dictionary<ViewEffType, bool> _masked = new Dictionary<ViewEffType, bool>();

    public void PlayEff(ViewEffType effType, bool hasMask = false, Action callback = null)
    {
        var eff = GetEff(effType);
        if (eff != null)
        {
            eff.SetActive(false);
            eff.SetActive(true);
        }
        _masked[effType] = hasMask;
        UpdateMask();
        if (callback != null)
        {
            StartCoroutine(CallAfter(EffTime, callback));
        }
    }

    public void EffEnd(ViewEffType effType)
    {
        var eff = GetEff(effType);
        if (eff != null)
        {
            eff.SetActive(false);
        }
        _masked.Remove(effType);
        UpdateMask();
    }

    GameObject GetEff(ViewEffType effType)
    {
        var child = transform.Find(effType.ToString());
        return child != null ? child.gameObject : null;
    }

    void UpdateMask()
    {
        if (Mask != null)
        {
            bool show = false;
            foreach (var masked in _masked.Values)
            {
                show |= masked;
            }
            Mask.SetActive(show);
        }
    }

    IEnumerator CallAfter(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        callback();
    }
}
