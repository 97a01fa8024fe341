/*
 * Describes single attachment swaps and applies them to a SpineChangeSkin on the same GameObject
 * from key presses, one entry at a time or all at once.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
/// <summary>
/// One swap: the target slot name, the name the attachment gets on the target, and the source
/// skeleton plus the attachment name to copy from its "default" skin.
/// </summary>
public class SpineSkinDate
{
    public string slotName;
    public string attachmentName;
    public SkeletonAnimation spineAnim;
    public string spineAnimAttachmentName;
}
/// <summary>
/// Needs a SpineChangeSkin on its own GameObject; Start initializes it before any key is handled.
/// </summary>
public class SpineTest : MonoBehaviour
{
    
    public SpineSkinDate[] array;
    public Skin  skin;
    private SpineChangeSkin spineChangeSkin;
    /// <summary>
    /// Next entry for the A key; it wraps to 0 on reaching the array length, so with 3 entries the
    /// presses apply 0, 1, 2, 0.
    /// </summary>
    int index=0;
    private void Start()
    {
         spineChangeSkin = this.GetComponent<SpineChangeSkin>();
        spineChangeSkin.Init();
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // A missing or empty array makes the A key do nothing.
            if (array==null || array.Length<1)
            {
                return;
            }
            if (index>=array.Length)
            {
                index = 0;
            }
            var spineSkinData = array[index];
            
            index++;
            int slotIndex = spineSkinData.spineAnim.skeleton.Data.FindSlot(spineSkinData.slotName).Index;;
            var attachment = spineSkinData.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(slotIndex, spineSkinData.spineAnimAttachmentName);
            spineChangeSkin?.ChangeShin(spineSkinData.slotName, spineSkinData.attachmentName, attachment);

        }
        // The S key applies every entry at once; a slot name missing from the
        // source throws here.
        if (Input.GetKeyDown(KeyCode.S))
        {
            
            if (array == null)
            {
                return;
            }
            for (int i = 0; i < array.Length; i++)
            {
                var spineSkinData = array[i];
                int slotIndex = spineSkinData.spineAnim.skeleton.Data.FindSlot(spineSkinData.slotName).Index;
                var attachment = spineSkinData.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(slotIndex, spineSkinData.spineAnimAttachmentName);
                spineChangeSkin?.ChangeShin(spineSkinData.slotName, spineSkinData.attachmentName, attachment);

            }
        }
    }
    
}
