/*
 * Swaps individual attachments on this object's Spine skeleton at runtime. Init copies the current
 * skin into a working "Equips" skin. Each ChangeShin stores an attachment there, applies it, then
 * repacks default and equips attachments into one generated atlas texture and material. Init runs
 * from Start or from the first ChangeShin, whichever comes first.
 */
using UnityEngine;
using Spine;
using Spine.Unity.AttachmentTools;
using Spine.Unity;
using System;
using ZalreRen.ClientHelper;

public class SpineChangeSkin : MonoBehaviour
{
    private bool applyPma = true; //>.预乘Alpha

    private SkeletonAnimation skeletonAnimation;
    private SkeletonDataAsset skeletonDataAsset;
    private Material sourceMaterial;
    private SkeletonData skeletonData;

    //## 存储的数据
    [SpineSkin]
    private string templateSkinName;
    /// <summary>
    /// Holds the template skin's attachments plus every swapped one. It keeps the unpacked
    /// attachments while the skeleton shows the repacked copy.
    /// </summary>
    private Skin equipsSkin;
    private Skin collectedSkin;
    private Material runtimeMaterial;
    private Texture2D runtimeAtlas;

    //###.生成的时候，调用[Init]方法进行初始化
    void Start()
    {
        if (skeletonData == null) Init();
    }

    public void Init()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonDataAsset = skeletonAnimation.SkeletonDataAsset;
        // Only the first atlas asset's material is used as the source for cloned and repacked
        // attachments.
        sourceMaterial = skeletonDataAsset.atlasAssets[0].PrimaryMaterial;
        skeletonData = skeletonAnimation.Skeleton.Data;

        ReSetSkin();
    }

    private void ReSetSkin()
    {
        var tSkin = skeletonAnimation.Skeleton.Skin;
        // With no active skin, the template name falls back to "default".
        if (tSkin == null)
            templateSkinName = "default";
        else
            templateSkinName = tSkin.Name;
        equipsSkin = new Skin("Equips");
        var skin = skeletonData.FindSkin(templateSkinName);
        if (skin != null)
        {
            equipsSkin.AddSkin(skin);
        }
        skeletonAnimation.Skeleton.Skin = equipsSkin;
        RefreshSkeletonAttachments();
    }

    public void ChangeShin(string slot, string attachmentName, Sprite sprite)
    {
        if (skeletonData == null) Init();
        var slotIndex = skeletonData.FindSlot(slot).Index;
        var attachment = GenerateAttachment(slotIndex, templateSkinName, attachmentName, sprite);
        ChangeShin(slot, attachmentName, attachment);
    }

    public void ChangeShin(string slot, string attachmentName, Attachment attachment)
    {
        // A null attachment, whether missing from a template or not cloned, leaves the skin
        // untouched.
        if (attachment == null)
        {
            return;
        }
        if (skeletonData == null)
        {
            Init();
        }
        var slotIndex = skeletonData.FindSlot(slot).Index;
        equipsSkin.SetAttachment(slotIndex, attachmentName, attachment);//###设置
        skeletonAnimation.Skeleton.SetSkin(equipsSkin);
        RefreshSkeletonAttachments();
        OptimizeSkin();
    }

    private Attachment GenerateAttachment(int slotIndex, string tSkinName, string attachmentName, Sprite sprite)
    {
        //从动画模型的默认皮肤中，克隆出一个附件attachmentName，克隆的时候，将精灵[sprite]替换上去
        var att = skeletonDataAsset.GetSkeletonData(true).FindSkin(tSkinName).GetAttachment(slotIndex, attachmentName);
        if (att == null)
        {
            LogHelperClient.LogError(string.Format("skin {0} slotIndex {1} attachmentName {2} ==》attachment=null", tSkinName, slotIndex, attachmentName));
            return null;
        }
        // Clones the template attachment with its region remapped to the sprite, using
        // premultiplied alpha when applyPma is set.
        return att.GetRemappedClone(sprite, sourceMaterial, premultiplyAlpha: applyPma);
    }

    /// <summary>
    /// 刷新骨骼附件
    /// </summary>
    private void RefreshSkeletonAttachments()
    {
        // Resets slots to their setup-pose attachments through the current skin, then reapplies
        // the current animation so its attachment keys take effect again.
        skeletonAnimation.Skeleton.SetSlotsToSetupPose();
        skeletonAnimation.AnimationState.Apply(skeletonAnimation.Skeleton);
    }
    public void OptimizeSkin()
    {
        try
        {
            //将当前皮肤附加到一个空白的皮肤中
            collectedSkin = collectedSkin ?? new Skin("Collected skin");
            collectedSkin.Clear();
            collectedSkin.AddSkin(skeletonAnimation.Skeleton.Data.DefaultSkin);
            // Equips is added after the default skin, so where both hold the same slot and name,
            // the equips attachment is kept.
            collectedSkin.AddSkin(equipsSkin);

            //清除掉之前老材质大图的销毁
            if (runtimeMaterial) Destroy(runtimeMaterial);
            if (runtimeAtlas) Destroy(runtimeAtlas);
            //重组一个[收集]好的皮肤[repackedSkin]
            var repackedSkin = collectedSkin.GetRepackedSkin("Repacked skin", sourceMaterial, out runtimeMaterial, out runtimeAtlas);
            collectedSkin.Clear();
            //将[repackedSkin]作为新的皮肤附加给动画
            skeletonAnimation.Skeleton.SetSkin(repackedSkin);
            RefreshSkeletonAttachments();
        }
        catch (Exception e)
        {
            // Failures are only logged; the skeleton keeps whichever skin was set last.
            LogHelperClient.LogError("OptimizeSkin 异常：" + e.Message);
        }
    }
}
