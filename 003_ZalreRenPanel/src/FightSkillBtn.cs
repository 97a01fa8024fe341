/*
 * Displays one skill button bound to a SkillInfo. It shows the skill icon and an AP figure, which
 * is the skill's ActPoint plus an extra cost set through SetApCost. It can swap in a gray material
 * and toggle the button. PlayComboBar fills ComboBar across the skill's combo success window, but
 * only if one of the given skill ids is among the skill's ComboSkills. Any redisplay, mismatch or
 * finish resets the bar to empty via OnKillPlay.
 */
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class FightSkillBtn : ViewBehaviour<SkillInfo>
{
    public Button btn;
    
    public Image SkilIcon;
    public Image PointBg;
    public Text PointTx;
    public Image ComboBar;

    [Header("灰度材质")]
    public Material GrayMaterial;

    /// <summary>
    /// This value is added to DisplayedData.ActPoint in the point text, so it must be set before
    /// UpdateDisplay runs.
    /// </summary>
    private int _ApCost;

    private Sequence sequence;

    private bool IsInit;

    private void Init()
    {
        if (IsInit)
        {
            return;
        }

        IsInit = true;
    }

   

    public void SetApCost(int ap)
    {
        _ApCost = ap;
    }

    public override void SetData(SkillInfo displayedData)
    {
        Init();
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // For example, ActPoint 2 with _ApCost 1 shows "3".
        PointTx.text = (DisplayedData.ActPoint + _ApCost).ToString();
        TextureLoadHelper.SetSprite(SkilIcon, DisplayedData.Icon);
        OnKillPlay();
    }

    public void SetEnabled(bool isEnabled)
    {
        btn.enabled = isEnabled;
    }

    /// <summary>
    /// This property and SetEnabled write the same Button.enabled flag.
    /// </summary>
    public bool BtnEnabled
    {
        get { return btn.enabled; }
        set { btn.enabled = value; }
    }

    public void SetGray(bool isGray)
    {
        if (isGray)
        {
            SkilIcon.material = GrayMaterial;
        }
        else
        {
            // A null material makes the Image fall back to its default material.
            SkilIcon.material = null;
        }
    }

    public void PlayComboBar(List<string> SkillIds)
    {
        // Missing data or no matching combo skill stops any running bar and leaves it empty.
        if (DisplayedData == null || !IsContainsSkill(SkillIds))
        {
            OnKillPlay();
            return;
        }

        OnKillPlay();
        sequence = DOTween.Sequence();
        // The sequence id is the skill's Id.
        sequence.SetId(DisplayedData.Id);
        ComboBar.fillAmount = 0;
        // The bar stays at 0 for Minm ms, then fills to 1 over Maxm − Minm ms. For example, Minm
        // 300 and Maxm 800 give 0.3s empty, then a 0.5s fill.
        sequence.Append(ComboBar.DOFillAmount(0, DisplayedData.SkillComboTimeSucc.Minm / 1000f));
        sequence.Append(ComboBar.DOFillAmount(1, (DisplayedData.SkillComboTimeSucc.Maxm - DisplayedData.SkillComboTimeSucc.Minm) / 1000f));
        sequence.OnComplete(() =>
        {
            OnKillPlay();
        });
    }

    private bool IsContainsSkill(List<string> SkillIds)
    {
        if (DisplayedData == null) return false;
        
        // Returns true as soon as any of this skill's ComboSkills appears in SkillIds.
        foreach (var id in DisplayedData.ComboSkills)
        {
            if (SkillIds.Contains(id))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Kills the combo sequence and any tween on the bar, and empties the bar.
    /// </summary>
    public void OnKillPlay()
    {
        if (sequence != null)
        {
            sequence.Kill();
        }
        ComboBar.fillAmount = 0;
        DOTween.Kill(ComboBar);
    }
}
