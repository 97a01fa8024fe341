/*
 * Shows one battle unit as a head marker that can be placed directly or tweened to anchored
 * positions. UpdateDisplay loads either a shape icon or a plain head sprite and then calls
 * UpdateView. UpdateView mirrors the background and sets the pivot for the unit's side. It also
 * caches the RectTransform that SetPos and GotoPos write to, so UpdateView must run before any
 * positioning.
 */
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

public class FightHeadSpeed : ViewBehaviour<UnitProps>
{
    public RoleShapeIconView RoleShapeIcon;
    public RectTransform HeadView;
    public Image HeadIcon;
    public Image BgImg;

    public Image FinishImg;

    public Image SelectImg;

    public Sprite EnemyBg;
    public Sprite PlayerBg;

    RectTransform recttransform;

    bool _isFinish;
    public bool IsFinish
    {
        get{ return _isFinish; }
    }

    public override void SetData(UnitProps displayedData)
    {
        // New data for the same side and BattlePos only refreshes the layout. base.SetData is
        // skipped, so DisplayedData keeps the earlier object and the icon is not reloaded.
        if (DisplayedData != null && displayedData != null && displayedData.BattlePos == DisplayedData.BattlePos && displayedData.IsEnemy == DisplayedData.IsEnemy)
        {
            UpdateView();
            return;
        }

        base.SetData(displayedData);
    }

    void UpdateView()
    {
        // Enemy backgrounds are mirrored on x (scale -1), so they face the opposite way to player
        // ones.
        BgImg.transform.localScale = new Vector3(DisplayedData.IsEnemy ? -1 : 1, 1);
        BgImg.sprite = DisplayedData.IsEnemy ? EnemyBg : PlayerBg;
        recttransform = gameObject.GetComponent<RectTransform>();
        // The pivot sits near the right edge (0.85) for enemies and near the left edge (0.15) for
        // players, so an anchored position refers to that point of the marker.
        recttransform.pivot = DisplayedData.IsEnemy ? new Vector2(0.85f, 0.5f) : new Vector2(0.15f, 0.5f);
        SetSelectTarget(false);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        var dataman = Get<DataManager>();
        // The shape icon's flag is true only for a non-enemy unit whose RoleId equals the cached
        // Charater.Info value.
        RoleShapeIcon.SetMode(ShapeIconViewType.All, !DisplayedData.IsEnemy && DisplayedData.RoleId == dataman.dataCache.Data.Charater.Info);
        if (DisplayedData.Shape != null)
        {
            RoleShapeIcon.gameObject.SetActive(true);
            HeadIcon.gameObject.SetActive(false);
            RoleShapeIcon.SetData(DisplayedData.Shape);

        }
        else
        {
            RoleShapeIcon.gameObject.SetActive(false);
            HeadIcon.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(HeadIcon, DisplayedData.Icon);
        }


        UpdateView();
    }

    public void SetFinish()
    {
        _isFinish = true;
        // A finished unit's head grows from the start scale of 0.38 to 0.5 and shows the finish
        // overlay. SetStart reverses both.
        HeadView.localScale = new Vector3(0.5f, 0.5f);
        FinishImg.color = Color.white;
    }

    public void SetStart(Vector3 StartPos)
    {
        _isFinish = false;
        HeadView.localScale = new Vector3(0.38f, 0.38f);
        FinishImg.color = Color.clear;
        SetPos(StartPos);
    }
    public void SetStart()
    {
        _isFinish = false;
        HeadView.localScale = new Vector3(0.38f, 0.38f);
        FinishImg.color = Color.clear;
    }

    public void SetPos(Vector3 pos)
    {
        // anchoredPosition is a Vector2, so pos.z is dropped.
        recttransform.anchoredPosition = pos;
    }
    public void GotoPos(Vector3 pos, float dt)
    {
        // Any running tween on this RectTransform is killed first so the new move does not compete
        // with an earlier one. DOAnchorPos also ignores z.
        recttransform.DOKill();
        recttransform.DOAnchorPos(pos, dt);
    }

    public void SetSelectTarget(bool isTarget)
    {
        SelectImg.color = isTarget ? Color.white : Color.clear;
    }
}
