/*
 * Grays an Image and every Image under it by assigning the Gray material. Setting the material
 * back to null restores them, since each Image then uses its default material.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageGray : MonoBehaviour
{
    public Image img;
    [Header("指定图片(包含指节点下的Image")]
    Image[] imgChilds;
    [Header("灰度材质")]
    public Material Gray;

    void Start()
    {
        if (img == null)
        {
            TryGetComponent<Image>(out img);
        }

        if (img != null)
        {
            imgChilds = img.GetComponentsInChildren<Image>();
        }
    }

    /// <summary>
    /// 置灰图片
    /// </summary>
    /// <param name="isGray">If set to <c>true</c> is gray.</param>
    public void SetGray(bool isGray)
    {
        // Finds img and collects its children again on every call, so SetGray works even before
        // Start has run and picks up Images added since then. The collected list includes img
        // itself.
        if (img == null)
        {
            TryGetComponent<Image>(out img);
        }

        if (img != null)
        {
            imgChilds = img.GetComponentsInChildren<Image>();
        }

        if (imgChilds != null)
        {
            for (int i = 0; i < imgChilds.Length; i++)
            {
                SetImageGray(imgChilds[i], isGray);
            }
        }
    }


    void SetImageGray(Image img, bool isGray)
    {
        if (img == null)
        {
            return;
        }
        img.material = isGray ? Gray : null;
    }
}
