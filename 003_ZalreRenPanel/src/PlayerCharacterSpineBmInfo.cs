/*
 * Dresses a BM skeleton with parts taken from BM templates. After SetData, the next Update with
 * the object active copies each named part's attachment from its template's default skin into this
 * object's SpineChangeSkin. Refresh coroutines clear the init flag 5 seconds after they start.
 * Update keeps starting them while fewer than six have completed, so the parts are reapplied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class PlayerCharacterSpineBmInfo : MonoBehaviour
{
    RoleShapeBmAvatarInfo _info;
    public RoleShapeBmAvatarInfo RoleShape { get { return _info; } }

    Dictionary<string, GameObject> TemplateSpinePool;
    bool isInited = false;
    int refreshTimes = 0;
    const int refreshTimes_max = 6;
    public void SetData(RoleShapeBmAvatarInfo info, Dictionary<string, GameObject> templateSpinePool)
    {
        // Resets the flag and counter so new data is applied on the next active frame, with a
        // fresh round of refreshes.
        isInited = false;
        this._info = info;
        TemplateSpinePool = templateSpinePool;
        refreshTimes = 0;
    }
    public void RecycleSpine()
    {
        SpineFactory.Instance.RecycleSpine(_info, this.gameObject);
    }
    private void Update()
    {
        if (isInited == false && this.gameObject.activeInHierarchy == true)
        {
            // Set before the null check, so missing data does not retry every frame. That early
            // return also skips the refresh check below for this frame.
            isInited = true;
            if (_info == null)
            {
                return;
            }
            SpineChangeSkin skinChange = this.GetComponent<SpineChangeSkin>();

            foreach (var type in EnumsNET.Enums.GetValues<RoleShapeBmAvatarLocationType>())
            {
                // Skips None and empty part names, and needs a template under part + "_BM". For
                // example, part "p" for type T reads "p_T" from pool["p_BM"] and stores it as
                // Default + "_T" in slot "T".
                if (type != RoleShapeBmAvatarLocationType.None && _info.GetByType(type).Length > 0 && TemplateSpinePool.ContainsKey(_info.GetByType(type) + "_BM"))
                {
                    SpineSkinDate spineSkinInfo = new SpineSkinDate
                    {
                        slotName = type.ToString(),
                        attachmentName = _info.Default + "_" + type,
                        spineAnim = TemplateSpinePool[_info.GetByType(type) + "_BM"].GetComponent<Spine.Unity.SkeletonAnimation>(),
                        spineAnimAttachmentName = _info.GetByType(type) + "_" + type
                    };
                    //###.将动画的部位附件 替换到 原始图的动画的部位中

                    var target = spineSkinInfo.spineAnim.skeleton.Data.FindSlot(spineSkinInfo.slotName);
                    // The slot index comes from the template skeleton and is used only to read the
                    // template's default skin.
                    if (target != null)
                    {
                        var slotIndex = target.Index;
                        var attachment = spineSkinInfo.spineAnim.SkeletonDataAsset.GetSkeletonData(true)
                            .FindSkin("default").GetAttachment(slotIndex, spineSkinInfo.spineAnimAttachmentName);
                        skinChange.ChangeShin(spineSkinInfo.slotName, spineSkinInfo.attachmentName, attachment);
                    }
                    else
                    {
                        LogHelperClient.LogWarning("找不到:" + _info.GetByType(type) + "的" + type);
                    }
                }
            }
        }
        // Sits outside the init block, so it runs on every active frame and starts another Refresh
        // each time until six refreshes have completed.
        if (refreshTimes < refreshTimes_max)
        {
            StartCoroutine("Refresh");
        }
    }
    IEnumerator Refresh()
    {
        yield return new WaitForSeconds(5);
        refreshTimes++;
        isInited = false;
    }
}
