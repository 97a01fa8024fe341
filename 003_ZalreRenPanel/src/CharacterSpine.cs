/*
 * Shows a character's Spine skeletons as children of this transform, built from a RoleShapeInfo
 * and a sex index. SetData stores both values and then either rebuilds or clears the display.
 * UpdateDisplay clears old children, asks SpineFactory for a main and a "bm" skeleton, activates
 * them, and resets speed and facing. CheckSpine then inspects the children and, if any is
 * incomplete, retries the rebuild on a later frame.
 */
using System.Collections;
using ZalreRen.Models.CoreModels;
using UnityEngine;

/// <summary>
/// 角色Spine
/// </summary>
public class CharacterSpine : CharacterSpineBase
{
    RoleShapeInfo _displayedData;//展示数据

    public RoleShapeInfo DisplayedData
    {
        get => _displayedData;
        private set => _displayedData = value;
    }

    protected int sexIndex = 0;

    /// <summary>
    /// sexIndex and DisplayedData are stored before UpdateDisplay runs because UpdateDisplay reads
    /// both.
    /// </summary>
    public void SetData(RoleShapeInfo displayedData,int sex = 0)
    {
        sexIndex = sex;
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

    public void UpdateDisplay()
    {
        ClearDisplay();
        spine = SpineFactory.Instance.GetCharacterSpine(DisplayedData, transform, sexIndex)?.GetComponent<Spine.Unity.SkeletonAnimation>();

        spine_bm = SpineFactory.Instance.GetCharacterSpineBm(DisplayedData, transform, sexIndex)?.GetComponent<Spine.Unity.SkeletonAnimation>();

        spine?.gameObject.SetActive(true);
        spine_bm?.gameObject.SetActive(true);

        SetSpeed(0);
        SetDir(Vector3Int.down);
        CheckSpine();
    }

    /// <summary>
    /// 清空展示
    /// </summary>
    public void ClearDisplay()
    {
        spine = null;
        spine_bm = null;
        // Walks children from last to first so indices stay valid if recycling detaches a child;
        // children without CharacterSpineInfo are destroyed instead.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            CharacterSpineInfo csi = transform.GetChild(i).GetComponent<CharacterSpineInfo>();
            if (csi != null)
            {
                csi.RecycleSpine();
            }
            else
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }

        SetDir(Vector3Int.zero);
    }
    void CheckSpine()
    {
        int childCount = transform.childCount;
        bool isError = true;
        for (int i = childCount - 1; i >= 0; i--)
        {
            CharacterSpineInfo csi = transform.GetChild(i).GetComponent<CharacterSpineInfo>();
            // A child with no CharacterSpineInfo, or with a null RoleShape, counts as incomplete;
            // the retry starts only then and only while the object is active in the hierarchy,
            // since Unity cannot start a coroutine on an inactive object.
            if (csi == null || csi.RoleShape == null)
            {
                isError = false;
                break;
            }
        }
        if (!isError && gameObject.activeInHierarchy)
        {
            StartCoroutine("RefreshSpine");
        }
    }

    IEnumerator RefreshSpine()
    {
        // Yielding a plain int waits one frame, not ten; UpdateDisplay then calls CheckSpine
        // again, so retries repeat frame by frame until every child is complete.
        yield return 10;
        UpdateDisplay();
    }
}
