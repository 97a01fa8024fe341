/*
 * Shows a player character by fetching its main and BM skeletons from SpineFactory, built from the
 * displayed item's avatar data and parented under this transform. Passing null to SetData clears
 * the display. Otherwise UpdateDisplay recycles the current children and then builds new ones,
 * standing and facing down.
 */
using System.Collections;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class PlayerCharacterSpine : CharacterSpineBase
{
    PlayerCharacterItem _displayedData;

    public PlayerCharacterItem DisplayedData { get => _displayedData; private set => _displayedData = value; }

    //更新显示数据
    public void SetData(PlayerCharacterItem displayedData)
    {
        DisplayedData = displayedData;
        if (displayedData != null)
        {
            UpdateDisplay();
        }
        else
        {
            ClearDisplay();
        }
    }

    //根据数据更新显示
    public void UpdateDisplay()
    {
        // Runs before the factory calls, so the stored references never point at recycled objects.
        ClearDisplay();
        spine = SpineFactory.Instance.GetCharacterSpine(DisplayedData.RoleShapeAvatar, this.transform)?.GetComponent<Spine.Unity.SkeletonAnimation>();
        spine_bm = SpineFactory.Instance.GetCharacterSpineBm(DisplayedData.RoleShapeBmAvatar, this.transform)?.GetComponent<Spine.Unity.SkeletonAnimation>();
        spine?.gameObject.SetActive(true);
        spine_bm?.gameObject.SetActive(true);
        // Speed 0 selects stand after the base class's 0.1 s delay. Direction down leaves the main
        // skeleton visible and the BM one hidden.
        SetSpeed(0);
        SetDir(Vector3Int.down);
    }

    public void ClearDisplay()
    {
        spine = null;
        spine_bm = null;
        // Walks children from last to first so indices stay valid if recycling detaches a child.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform obj = transform.GetChild(i);
            obj.GetComponent<PlayerCharacterSpineInfo>()?.RecycleSpine();
            obj.GetComponent<PlayerCharacterSpineBmInfo>()?.RecycleSpine();
        }
    }

    void CheckSpine()
    {
        int childCount = transform.childCount;
        bool isSuccsss = true;
        for (int i = childCount - 1; i >= 0; i--)
        {
            PlayerCharacterSpineInfo info = (transform.GetChild(i).GetComponent<PlayerCharacterSpineInfo>());
            // A child is valid when either info component on it has shape data. The first child
            // with neither ends the scan and schedules a rebuild.
            if (info == null || info.RoleShape == null)
            {
                PlayerCharacterSpineBmInfo infoBm = (transform.GetChild(i).GetComponent<PlayerCharacterSpineBmInfo>());
                if (infoBm == null || infoBm.RoleShape == null)
                {
                    isSuccsss = false;
                    break;
                }
            }
        }

        if (isSuccsss == false)
        {
            StartCoroutine("RefreshSpine");
        }
    }
    IEnumerator RefreshSpine()
    {
        // Yielding a plain number waits one frame before rebuilding.
        yield return 10;
        UpdateDisplay();
    }
}
