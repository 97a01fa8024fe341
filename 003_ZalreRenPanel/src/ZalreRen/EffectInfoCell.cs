/*
 * Displays one refining effect together with the element it requires. A row of element icons shows
 * one icon per required point, up to the slot count, each lit or greyed by whether the available
 * amount covers it. The effect name is coloured once ElementValue reaches the requirement, and
 * labels are padded with spaces to a minimum width. SetAdvanceElementValue previews a higher value
 * by making the newly covered icons blink in a coroutine and attaching a pooled line effect;
 * ResetAdvanceElementValue and StopAdvanceAction undo it. RegMsg wires press-and-hold on mainObj
 * to a tip panel and DataManager touch flags, and RemoveMgs unhooks it.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen
{
    public class EffectInfoCell : ViewBehaviour<EffectInfoData>
    {
        //石属性
        public Image[] iconsImg;
        /// <summary>
        /// Matches iconsImg and iconObjs by index. Each slot has a normal and a grey image, and
        /// only one of the two is shown at a time.
        /// </summary>
        public Image[] iconsImg_gray;
        public GameObject[] iconObjs;
        public GameObject mainObj;
        public Text descTx;
        public Text linTx;

        public GameObject PropertiesTips;//炼诀词条长按显示
        public Text TipTx;
        [Header("变灰材质")]
        public Material Gray;

        GameObject LineEffect;

        /// <summary>
        /// Rich-text colour wrapper used for the name once the requirement is met.
        /// </summary>
        private string colorstr = "<color=#F2EBDE>{0}</color>";

        /// <summary>
        /// AddTextSpace pads labels narrower than this many units with spaces.
        /// </summary>
        private float MinWidth = 200;
        /// <summary>
        /// Prefix placed before the effect name. It is set with SetDesc before the display is
        /// updated.
        /// </summary>
        private string _desc = "";
        void Start()
        {
            Init();
        }
        private bool isInit;

        /// <summary>
        /// Runs once, from Start or from the first SetData, whichever comes first, so data can be
        /// set before Start has run.
        /// </summary>
        void Init()
        {
            if (isInit == true)
            {
                return;
            }
            foreach (Image item in iconsImg)
            {
                item.gameObject.SetActive(false);
            }
            foreach (GameObject effectObj in iconObjs)
            {
                effectObj.SetActive(false);
            }
            linTx.color = Color.green;
            isInit = true;
        }

        public void SetDesc(string desc)
        {
            _desc = desc;
        }

        public override void SetData(EffectInfoData displayedData)
        {
            Init();
            // The hold tip is closed whenever new data arrives.
            PropertiesTips.gameObject.SetActive(false);
            base.SetData(displayedData);
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            var elementItem = DisplayedData.GetEffectElement();
            // Icon i stays lit while i is below the type's total in AllElement minus this value.
            int lastValue = DisplayedData.GetLastElementItemByValue(elementItem.Type);
            AllElementValue allElementValue = DisplayedData.AllElement;
            for (int i = 0; i < iconsImg.Length; i++)
            {
                // All slots are reset first, so slots beyond the new requirement stay hidden.
                iconsImg[i].gameObject.SetActive(false);
                iconsImg_gray[i].gameObject.SetActive(false);
                iconObjs[i].SetActive(false);
            }
            {
                // Example: a requirement of 4, five slots, a total of 5 and a subtracted value of
                // 2 leave 3 available. Icons 0–2 are lit, icon 3 is grey and slot 4 stays hidden.
                int count = Mathf.Min(iconObjs.Length, elementItem.Value);
                for (int i = 0; i < count; i++)
                {
                    iconObjs[i].SetActive(true);
                    int index = i;
                    var type = elementItem.Type;
                    string path = ItemVO.GetElementIconPath(type);
                    TextureLoadHelper.SetSprite(iconsImg[index], path);
                    // Both sprites are loaded so SetImageGray only has to switch which image is
                    // active.
                    TextureLoadHelper.SetSprite(iconsImg_gray[index], path + "_gray");
                    SetImageGray(index, (allElementValue.GetValue(type) - lastValue) <= i);
                }
            }
            if (DisplayedData.ElementValue >= elementItem.Value)//当石头能提供灵力值，变色
            {
                descTx.text = string.Format(colorstr, _desc + DisplayedData.EffectInfo.Name);
            }
            else
            {
                descTx.text = _desc + DisplayedData.EffectInfo.Name;
            }
            
            // The underline text is built from descTx before descTx is padded. It is cleared when
            // the effect has no description.
            if (string.IsNullOrEmpty(DisplayedData.EffectInfo.Desc) == false)
            {
                linTx.SetTextUnderLine(descTx);
            }
            else
            {
                linTx.text = "";
            }
            // Padding is applied after the colour tag is added, so the spaces sit outside the tag.
            AddTextSpace(descTx);
            if (string.IsNullOrEmpty(DisplayedData.EffectInfo.Desc) == false)
            {
                AddTextSpace(linTx);
            }
            
            TipTx.text = DisplayedData.EffectInfo.Desc;
        }

        private void AddTextSpace(Text tx)
        {
            // Adds one space per 5 units of missing width, with the text in the middle. Example: a
            // width of 150 leaves 50, giving 10 spaces with the text after the fifth. A width of
            // 197 gives 0 spaces, and the text is unchanged.
            if (tx.preferredWidth < MinWidth)
            {
                var distance = MinWidth - tx.preferredWidth;
                int spaceCount = (int)distance / 5;
                if (spaceCount == 0)
                {
                    return;
                }

                int halfCounut = spaceCount / 2;
                string spaceStr = "";
                for (int i = 0; i < spaceCount; i++)
                {
                    if (i == halfCounut)
                    {
                        spaceStr += tx.text;
                    }
                    spaceStr += " ";
                }
                tx.text = spaceStr;
            }
        }

        /// <summary>
        /// Greys one image by swapping in the Gray material, or clears the material to restore it.
        /// A null image is ignored.
        /// </summary>
        public void SetImageGray(Image img, bool isGray)
        {
            if (img == null)
            {
                return;
            }

            if (isGray == true)
            {
                img.material = Gray;
            }
            else
            {
                img.material = null;
            }
        }

        /// <summary>
        /// Shows exactly one image of the slot's pair: the grey one when isGray is true, the normal
        /// one otherwise.
        /// </summary>
        public void SetImageGray(int index, bool isGray)
        {
            iconsImg[index].gameObject.SetActive(isGray == false);
            iconsImg_gray[index].gameObject.SetActive(isGray == true);
        }

        /// <summary>
        /// Icons currently blinking and their slot indices. SetAdvanceElementValue fills these
        /// lists and StopAdvanceAction clears them.
        /// </summary>
        List<Image> actIcons = new List<Image>();
        List<int> actIconIndexs = new List<int>();

        /// <summary>
        /// 进阶后的属性
        /// </summary>
        public void SetAdvanceElementValue(int v)
        {
            var elementItem = DisplayedData.GetEffectElement();
            int lastValue = DisplayedData.GetLastElementItemByValue(elementItem.Type);
            AllElementValue allElementValue = DisplayedData.AllElement;
            var type = elementItem.Type;
            // v is compared with the same available amount UpdateDisplay uses, and slots with
            // value <= i < v become lit and blink. Example: available 2, v 4 and a requirement of
            // 5 make icons 2 and 3 blink, while icon 4 stays grey.
            int value = allElementValue.GetValue(type) - lastValue;
            // Any earlier preview is stopped first, so its icons are not left in the blink lists.
            StopAdvanceAction();
            for (int i = 0; i < Mathf.Min(iconObjs.Length, elementItem.Value); i++)
            {
                if (value <= i && v > i)
                {
                    _isAdvanceAction = true;
                    actIcons.Add(iconsImg[i]);
                    actIconIndexs.Add(i);
                    SetImageGray(i, false);
                }
                else
                {
                    SetImageGray(i, (value <= i));
                }
            }
            if (actIcons.Count > 0)
            {
                // Deferred through QueuedAction, which then lights the slots again and starts the
                // blink coroutine by name, the form that StopCoroutine(string) can stop.
                QueuedAction.Do(() =>
                {
                    for (int j = 0; j < actIconIndexs.Count; j++)
                    {
                        SetImageGray(actIconIndexs[j], false);
                    }
                    StartCoroutine("SetAdvanceAction");
                });

                // Only one line effect is requested, parented to the description text. When
                // nothing is newly lit, any existing effect goes back to the pool.
                if (LineEffect == null)
                {
                    ObjectPool.Instance.GetObj("LZ_JHSX",
                           (GameObject obj) =>
                           {
                               if (obj != null)
                               {
                                   LineEffect = obj;
                               }
                           }, descTx.transform);
                }
            }
            else
            {
                if (LineEffect != null)
                {
                    ObjectPool.Instance.RecycleObj(LineEffect);
                    LineEffect = null;
                }
            }
        }

        public void ResetAdvanceElementValue()
        {
            if (LineEffect != null)
            {
                ObjectPool.Instance.RecycleObj(LineEffect);
                LineEffect = null;
            }
            // The previewed slots are greyed again before StopAdvanceAction clears the index list
            // they are read from.
            for (int i = 0; i < actIconIndexs.Count; i++)
            {
                SetImageGray(actIconIndexs[i], true);
            }
            StopAdvanceAction();
        }

        bool _isAdvanceAction = false;

        private IEnumerator SetAdvanceAction()
        {
            // Flips each blinking icon between white and fully transparent every 0.35 seconds
            // until _isAdvanceAction is cleared. The do-while makes at least one flip.
            do
            {
                for (int i = 0; i < actIcons.Count; i++)
                {
                    Image icon = actIcons[i];
                    if (icon.color == Color.white)
                    {
                        icon.color = Color.clear;
                    }
                    else
                    {
                        icon.color = Color.white;
                    }
                }
                yield return new WaitForSeconds(0.35f);
            }
            while (_isAdvanceAction);
            yield return null;
        }

        public void StopAdvanceAction()
        {
            actIcons.Clear();
            actIconIndexs.Clear();
            StopCoroutine("SetAdvanceAction");
            // Icons may have been left transparent mid-blink, so all of them are reset to white.
            foreach (var item in iconsImg)
            {
                item.color = Color.white;
            }
            _isAdvanceAction = false;
        }

        private void OnHoldPeculiaritiesObj(GameObject obj)
        {
            // Effects without a description show no tip and leave the touch flags untouched.
            if (string.IsNullOrEmpty(DisplayedData.EffectInfo.Desc))
            {
                return;
            }
            PropertiesTips.gameObject.SetActive(true);
            Get<DataManager>().IsTouchHold = true;
            Get<DataManager>().IsTouchRefineObj = true;
        }

        private void OnUpPeculiaritiesObj(GameObject obj)
        {
            PropertiesTips.gameObject.SetActive(false);
            // Only IsTouchHold is cleared on release; IsTouchRefineObj stays set.
            Get<DataManager>().IsTouchHold = false;
        }
        public void RegMsg()
        {
            var trigger = EventTriggerListener.Get(mainObj);
            trigger.onDown += OnHoldPeculiaritiesObj;
            trigger.onUp += OnUpPeculiaritiesObj;
            // Adds an undo handle to Listeners, so RemoveMgs removes both handlers from the
            // trigger.
            Listeners += new Melvitor.Rex.ActionHandle(() => { trigger.onDown -= OnHoldPeculiaritiesObj; trigger.onUp -= OnUpPeculiaritiesObj; });
        }
        public void RemoveMgs()
        {
            Listeners?.Dispose();
        }
    }
}
