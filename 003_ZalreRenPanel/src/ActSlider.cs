/*
 * Maps a current step out of a maximum onto a Slider value between MinR and MaxR, and places one
 * pooled slot marker per step (0 through max) at a matching rotation. It also swaps the title
 * background, title text and fill sprite by level. SetValue caches the Slider on first use and
 * takes slots from the object pool when there are too few. It then walks the children backwards,
 * recycling any beyond the needed count and rotating the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;

public class ActSlider : MonoBehaviour
{
    public GameObject SlotObj;
    public RectTransform SlotLayer;
    public Image FillImage;
    public Sprite[] TacticsSliderLvSprites;
    public Text TacticsTitleTxt;
    public Image TacticsTitleBg;
    public Sprite[] TacticsTitleBgSprites;


    public int MinR;
    public int MaxR;

    private Slider _slider;

    public void SetValue(int cur, int max)
    {
        if (_slider == null)
        {
            _slider = this.GetComponent<Slider>();
        }

        float all = MaxR - MinR;
        float once = MaxR;
        if (max != 0)
        {
            // Each step's share of the MinR..MaxR range. For example, MinR=10, MaxR=90, max=4
            // gives all=80 and once=20, so cur=2 sets the value to 50.
            once = all / (max);
            _slider.value = cur * once + MinR;
        }
        else
        {
            _slider.value = MaxR;
        }

        var l = new List<float>();
        for (int i = 0; i <= max; i++)
        {
            // Continuing the example, the angles are 90-10-20*i: 80, 60, 40, 20, 0. When max is 0
            // there is a single slot, and once stays MaxR, so its angle is 90-MinR-MaxR.
            l.Add(90 - MinR - once * (max == 0 ? 1 : i));
        }

        var count = SlotLayer.childCount;
        if (count < l.Count)
        {
            for (int i = 0; i < l.Count - count; i++)
            {
                ObjectPool.Instance.GetObj("ActSliderSlotObj", SlotObj).transform.SetParent(SlotLayer, false);
            }
        }
        count = SlotLayer.childCount;
        // Goes from the last child down so that removing children at the end cannot shift indexes
        // still to be visited.
        for (int i = count - 1; i >= 0; i--)
        {
            if (i >= l.Count)
            {
                ObjectPool.Instance.RecycleObj(SlotLayer.GetChild(i).gameObject, "ActSliderSlotObj");
            }
            else
            {
                SlotLayer.GetChild(i).eulerAngles = new Vector3(0, 0, l[i]);
            }
        }
    }

    public void SetLv(TacticsInfo lvInfo, int lv)
    {
        // lv is 1-based and is clamped to the last sprite. With 3 sprites, lv 2 uses index 1 and
        // lv 5 uses index 2.
        var lvBgIndex = lv >= TacticsTitleBgSprites.Length + 1 ? TacticsTitleBgSprites.Length - 1 : lv - 1;
        TacticsTitleBg.sprite = TacticsTitleBgSprites[lvBgIndex];

        TacticsTitleTxt.text = lvInfo.LvTitle;

        // SliderImgLv is used as a 0-based index, clamped to the last sprite.
        var imgIndex = lvInfo.SliderImgLv >= TacticsSliderLvSprites.Length ? TacticsSliderLvSprites.Length - 1 : lvInfo.SliderImgLv;
        FillImage.sprite = TacticsSliderLvSprites[imgIndex];
    }

    /// <summary>
    /// Returns every remaining slot to the pool under the same key used to take it.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = SlotLayer.childCount - 1; i >= 0; i--)
        {
            if (SlotLayer.GetChild(i).gameObject != null)
            {
                ObjectPool.Instance.RecycleObj(SlotLayer.GetChild(i).gameObject, "ActSliderSlotObj");
            }
        }
    }
}
