/*
 * Dresses one character skeleton with body-part attachments copied from template skeletons.
 * SetData stores the shape data, the template pool and the BM flag, then clears the init flag. The
 * next Update with the object active walks every location type. For each part, it reads the
 * matching attachment from the template's default skin and hands it to the SpineChangeSkin on the
 * same object. RecycleSpine passes the object back to SpineFactory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class CharacterSpineInfo : MonoBehaviour
{
    RoleShapeInfo _info;
    public RoleShapeInfo RoleShape { get { return _info; } }
    bool isBm = false;
    /// <summary>
    /// Template objects keyed by part name; BM templates are keyed by part name plus "_BM".
    /// </summary>
    Dictionary<string, GameObject> TemplateSpinePool;
    bool isInited = false;
    int refreshTimes = 0;
    const int refreshTimes_max = 5;
    public void SetData(RoleShapeInfo info, Dictionary<string, GameObject> templateSpinePool,bool isBm =false)
    {
        // Clearing the flag makes the next active Update reapply every part with the new data.
        isInited = false;
        this._info = info;
        this.isBm = isBm;
        TemplateSpinePool = templateSpinePool;
        refreshTimes = 0;
    }
    public void RecycleSpine()
    {
        SpineFactory.Instance.RecycleSpine(_info, this.gameObject, isBm);
    }

    private void Update()
    {
        if (isInited == false && this.gameObject.activeInHierarchy == true)
        {
            // The flag is set before the null check, so missing data is tried once per SetData
            // rather than every frame.
            isInited = true;
            if (_info == null)
            {
                return;
            }
            SpineChangeSkin skinChange = this.GetComponent<SpineChangeSkin>();
            if (isBm == false)
            {
                foreach (var type in EnumsNET.Enums.GetValues<RoleShapeLocationType>())
                {
                    // A part applies only when it is not Default, its name is non-empty and the
                    // pool holds its template. For example, with Default "base" and type T naming
                    // part "p", pool["p"] supplies the attachment, which is stored as "base_T" in
                    // slot "T".
                    if (type != RoleShapeLocationType.Default && _info.GetByType(type).Length > 0 &&
                        TemplateSpinePool.ContainsKey(_info.GetByType(type)))
                    {
                        SpineSkinDate spineSkinInfo = new SpineSkinDate
                        {
                            slotName = type.ToString(),
                            attachmentName = _info.Default + "_" + type,
                            spineAnim = TemplateSpinePool[_info.GetByType(type)].GetComponent<Spine.Unity.SkeletonAnimation>(),
                            spineAnimAttachmentName = RoleShapeHelper.GetIconName(_info, type)
                        };
                        //###.将动画的部位附件 替换到 原始图的动画的部位中
                        var target = spineSkinInfo.spineAnim.skeleton.Data.FindSlot(spineSkinInfo.slotName);
                        // The slot is looked up on the template's skeleton, and its index is used
                        // only to read the template's default skin. ChangeShin resolves the slot
                        // again by name on this skeleton.
                        if (target != null)
                        {
                            var slotIndex = target.Index;
                            var attachment = spineSkinInfo.spineAnim.SkeletonDataAsset.GetSkeletonData(true)
                                .FindSkin("default").GetAttachment(slotIndex, spineSkinInfo.spineAnimAttachmentName);
                            skinChange.ChangeShin(spineSkinInfo.slotName, spineSkinInfo.attachmentName, attachment);
                        }
                        else
                        {
                            // A template without a slot of that name is skipped with a warning;
                            // the other parts still apply.
                            LogHelperClient.LogWarning("找不到:" + _info.GetByType(type) + "的" + type);
                        }
                    }
                }
            }
            else
            {
                foreach (var type in EnumsNET.Enums.GetValues<RoleShapeLocationType>())
                {
                    // Same steps as above, but "_BM" is added. Part "p" for type T uses
                    // pool["p_BM"], reads "p_BM_T" and stores it as "base_BM_T".
                    if (type != RoleShapeLocationType.Default && _info.GetByType(type).Length > 0 &&
                        TemplateSpinePool.ContainsKey(_info.GetByType(type) + "_BM"))
                    {
                        SpineSkinDate spineSkinInfo = new SpineSkinDate
                        {
                            slotName = type.ToString(),
                            attachmentName = _info.Default + "_BM_" + type,
                            spineAnim = TemplateSpinePool[_info.GetByType(type) + "_BM"].GetComponent<Spine.Unity.SkeletonAnimation>(),
                            spineAnimAttachmentName = _info.GetByType(type) + "_BM_" + type
                        };
                        //###.将动画的部位附件 替换到 原始图的动画的部位中
                        var target = spineSkinInfo.spineAnim.skeleton.Data.FindSlot(spineSkinInfo.slotName);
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
        }
    }
    /// <summary>
    /// After 5 seconds, counts a refresh and clears isInited, so the next active Update dresses the
    /// skeleton again.
    /// </summary>
    IEnumerator Refresh()
    {
        yield return new WaitForSeconds(5);
        refreshTimes++;
        isInited = false;
    }
}
