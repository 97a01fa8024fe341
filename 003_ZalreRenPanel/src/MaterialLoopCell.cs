/*
 * Renders one material loop slot: up to three placed items laid out by count, a title, the unlock
 * element, a remove button, placement tips and several pooled one-second effects. SetData runs a
 * one-time Init (layout tables, button listeners, tip list) before passing the data to the base
 * view. UpdateDisplay redraws from DisplayedData and the shared DataManager. The remove button
 * sends a fetch request guarded by Data.RefineSendCd. On success it updates the shared data and
 * publishes the changes through Rexes. isPlayEffect records which requirements have already played
 * their activation effect.
 */
using Spine.Unity;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Refine;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.InventoryModels;
using Melvitor.Extensions.Unity;

public class MaterialLoopCell : Melvitor.UnityRex.ViewBehaviour<MaterialLoopData>
{
    public Image bg;
    public Button btn;
    public Text titleTx;
    public IndexedImage elementImg;
    public GameObject LockView;
    public Text elementValyeTx;
    public Image selectedImg;
    public Button removeBtn;
    public RefineItemView[] itemViews;
    public GameObject EleView;
    public GameObject BigLock;
    public Image NeetMt;
    [Header("灰度组件")]
    public ImageGray Gray;
    [Header("特效预设")]
    public List<GameObject> effectList;
    public RectTransform EffectLayer;
    public RectTransform BgEffectLayer;
    private GameObject HbEffect;
    private GameObject DzEffect;
    private GameObject XzEffect;
    private GameObject putEffect;
    [Header("激活提示")]
    public RectTransform BuffLayer;
    public RectTransform TipsLayer;
    public RectTransform EmptyTransform;
    public RectTransform MtTransform;
    public RectTransform EleTransform;
    public RectTransform QualityTransform;
    public RectTransform RealmTransform;

    public List<Text> TipTxList;
    List<RectTransform> TipsTransform = new List<RectTransform>();

    GameObject curEffect;
    /// <summary>
    /// Element type of the current background effect. -1 means none, so the next UpdateDisplay
    /// creates one; setting Name resets it to -1.
    /// </summary>
    int curEffectType = -1;

    /// <summary>
    /// One flag per NeedElementValue entry, or a single flag when that list is empty, marking that
    /// its activation effect has played. The list grows on demand.
    /// </summary>
    private List<bool> isPlayEffect = new List<bool>();
    /// <summary>
    /// Indexes into TipsTransform for the tips to show, in the order they are moved to TipsLayer.
    /// </summary>
    private List<int> putSort = new List<int>();

    bool _isMain;
    EventTrigger eventTigger;
    public bool IsMain
    {
        set
        {
            _isMain = value;
        }
    }
    public string Name
    {
        get
        {
            return base.name;
        }
        set
        {
            base.name = value;
            // Resetting the type makes the next UpdateDisplay recycle the old background effect
            // and fetch a new one.
            curEffectType = -1;
        }
    }

    private DataManager _data;
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = base.Get<DataManager>();
            }
            return _data;
        }
    }
    /// <summary>
    /// pos[n-1, i] is the anchored position of item i when n items are shown; scale[n-1] is the
    /// scale used for n items.
    /// </summary>
    Vector3[,] pos;
    Vector3[] scale;
    public OnClickCellDelegateByLoopInfo onClickCell;

    // Start is called before the first frame update
    void Start()
    {
    }

    bool isInit;
    void Init()
    {
        // SetData calls Init every time, so this guard keeps the listeners from being subscribed
        // more than once.
        if (isInit)
        {
            return;
        }
        pos = new Vector3[3, 3];
        pos[0, 0] = new Vector3(0, 0);
        pos[1, 0] = new Vector3(-28.7f, 0);
        pos[1, 1] = new Vector3(30.9f, 0);

        pos[2, 0] = new Vector3(-27.2f, -14.7f);
        pos[2, 1] = new Vector3(25.8f, -14.7f);
        pos[2, 2] = new Vector3(0.6f, 29.1f);

        scale = new Vector3[3];
        scale[0] = Vector3.one;
        scale[1] = new Vector3(0.6f, 0.6f, 1);
        scale[2] = new Vector3(0.5f, 0.5f, 1);
        for (int i = 0; i < itemViews.Length; i++)
        {
            itemViews[i].gameObject.SetActive(false);
            itemViews[i].SetShowQualityBg(false);
            itemViews[i].SetClick(false);
        }

        // A click shows the selection frame at once and passes this loop's data to onClickCell, if
        // one is set.
        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            selectedImg.gameObject.SetActive(true);
            if (onClickCell != null)
            {
                onClickCell(DisplayedData);
            }
        });

        Listeners += removeBtn.AsRexListener().Subscribe(_ =>
        {
            // RefineSendCd blocks a second fetch while one is pending. Both the success and error
            // callbacks clear it.
            if (Data.RefineSendCd)
            {
                TipMgr.ShowMsg("正在取回材料中");
                return;
            }
            Data.RefineSendCd = true;
            // On success the loop drops its materials and the shared data records the result and
            // the new material order. The cell then redraws and publishes the reward, if any, and
            // the fetched loop.
            Data.RefineData.FetchMaterial(DisplayedData.Loop, (Loop, Reward, AddMaterialLoopSort) =>
            {
                DisplayedData.RemoveMaterial();
                Data.FetchMaterialResult(DisplayedData.Loop);
                Data.MaterialSort = AddMaterialLoopSort;
                Data.isLastCompound = Data.IsRefineCompound();
                Data.isPutItem = false;
                UpdateDisplay();
                if (Reward != null)
                {
                    Rexes.UpdateRefineRewardInfo.Value = Reward;
                }
                Rexes.UpdateFetchRefineItem.Value = DisplayedData.Loop;
                Data.RefineSendCd = false;
            }, error =>
            {
                Data.RefineSendCd = false;
            });
        });

        // The order here matters, because SetTipView refers to these by index: 0 empty, 1
        // material, 2 element, 3 quality, 4 realm.
        TipsTransform.Add(EmptyTransform);
        TipsTransform.Add(MtTransform);
        TipsTransform.Add(EleTransform);
        TipsTransform.Add(QualityTransform);
        TipsTransform.Add(RealmTransform);

        // Every tip starts parked under BuffLayer.
        TipChangeLayer(BuffLayer);

        isInit = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void SetData(MaterialLoopData displayedData)
    {
        Init();
        base.SetData(displayedData);
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        List<ItemVO> itemList = DisplayedData.GetMaterialList();
        string removeLoop = "";
        // Only the loop whose id is first in Data.MaterialSort shows the remove button.
        if (Data.MaterialSort.Count > 0)
        {
            removeLoop = Data.MaterialSort[0];
        }
        removeBtn.gameObject.SetActive(DisplayedData.LoopInfo.Id.Equals(removeLoop));
        for (int i = 0; i < itemViews.Length; i++)
        {
            itemViews[i].gameObject.SetActive(false);
        }

        // With n placed items, item i goes to pos[n-1, i] at scale[n-1]. For example, two items
        // sit at (-28.7, 0) and (30.9, 0) at scale 0.6. Only up to three items fit these tables.
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemViews[i].SetData(itemList[i]);
                itemViews[i].gameObject.SetActive(true);
                itemViews[i].GetComponent<RectTransform>().anchoredPosition = pos[itemList.Count - 1, i];
                itemViews[i].GetComponent<RectTransform>().localScale = scale[itemList.Count - 1];
                itemViews[i].SetGray(false);

            }
        }
        else
        {
            // An empty loop shows its required item greyed out in the single-item position.
            var needItem = DisplayedData.GetNeedItem();
            itemViews[0].SetData(needItem);
            itemViews[0].gameObject.SetActive(true);
            itemViews[0].GetComponent<RectTransform>().anchoredPosition = pos[0, 0];
            itemViews[0].GetComponent<RectTransform>().localScale = scale[0];
            itemViews[0].SetGray(true);
        }
        string name = DisplayedData.LoopInfo.Name;
        if (string.IsNullOrEmpty(name))
        {
            // An empty loop name falls back to the required item's name.
            name = DisplayedData.GetNeedItem().Name;
        }
        titleTx.text = name;
        ElementItem unlockEle = DisplayedData.GetUnlockElement();
        elementImg.UpdateIndex((int)unlockEle.Type);
        elementValyeTx.text = unlockEle.Value + "";
        // The element badge is hidden when the unlock value is 0 or less.
        EleView.gameObject.SetActive(unlockEle.Value > 0);

        AllElementValue materialEle = DisplayedData.GetItemListElement();

        ElementItem needEle = null;

        // The last NeedElementValue entry sets the background effect type and the threshold; with
        // no entries, a default ElementItem(0) is used.
        if (DisplayedData.LoopInfo.NeedElementValue.Count > 0)
        {
            needEle = DisplayedData.LoopInfo.NeedElementValue[DisplayedData.LoopInfo.NeedElementValue.Count - 1];
        }
        else
        {
            needEle = new ElementItem(0);
        }

        int val = materialEle.GetValueEx(needEle.Type);
        // The background effect is swapped only when the element type changes: the old one goes
        // back to the pool before a new one is fetched.
        if (curEffectType != (int)needEle.Type)
        {
            if (curEffect != null)
            {
                ObjectPool.Instance.RecycleObj(curEffect);
            }
            curEffectType = (int)needEle.Type;
            curEffect = GetEleEffect(_isMain, needEle.Type);
        }

        if (val >= needEle.Value)
        {
            if (HbEffect == null)
            {
            }
        }
        else
        {
            // Below the threshold, any leftover activation effect is returned to the pool.
            if (HbEffect != null)
            {
                ObjectPool.Instance.RecycleObj(HbEffect);
                HbEffect = null;
            }
        }
        UpdateEffectPlayState();
    }
    bool isEnter;
    public void ShowEffectInfo()
    {
        isEnter = true;
        Vector3 pos = transform.localPosition;
        // Sends a LoopEffectInfo message with this loop and the cell's local position.
        // HideEffectInfo sends one with a null LoopData instead.
        Handle(new LoopEffectInfo() { LoopData = DisplayedData, X = pos.x, Y = pos.y });
    }

    public void HideEffectInfo()
    {
        isEnter = false;
        Handle(new LoopEffectInfo() { LoopData = null });
    }

    public bool isSelected()
    {
        // Compares by reference with the loop selected in the shared data.
        return DisplayedData.Loop == Data.SelectLoop;
    }

    public void DeselectLoop()
    {
        selectedImg.gameObject.SetActive(false);
        removeBtn.gameObject.SetActive(false);
    }

    public void UpdateSelectLoop()
    {
        selectedImg.gameObject.SetActive(isSelected());
        var itemList = DisplayedData.GetMaterialList();
        string removeLoop = "";
        if (Data.MaterialSort.Count > 0)
        {
            removeLoop = Data.MaterialSort[0];
        }
        removeBtn.gameObject.SetActive(DisplayedData.LoopInfo.Id.Equals(removeLoop));
    }

    /// <summary>
    /// Builds the tips explaining why itemData cannot be placed here and moves them to TipsLayer,
    /// after parking all tips back under BuffLayer. Index 1 is added for an empty loop, 3 when the
    /// loop needs higher quality than the item has, and 4 when it needs a higher realm than the
    /// main role has. For example, an empty loop with too low a quality gives [1, 3].
    /// </summary>
    public void SetTipView(PlayerInventoryItem itemData)
    {
        if (DisplayedData == null || itemData == null)
        {
            return;
        }
        putSort.Clear();
        TipChangeLayer(BuffLayer);
        var itemList = DisplayedData.GetMaterialList();
        if (DisplayedData.GetMaterialLoopItems().Count <= 0 && itemList.Count <= 0)
        {
            putSort.Add(1);
        }

        int itemQuality = itemData.GetItemObject().QualityLv;
        int roleRealm = Data.GetMainRoleRealm();
        if (DisplayedData.LoopInfo.QualityLv > itemQuality)
        {
            TipTxList[0].text = "品质:" + StringHelper.GetQualityStr(DisplayedData.LoopInfo.QualityLv);
            putSort.Add(3);
        }
        if (DisplayedData.LoopInfo.RealmLv > roleRealm)
        {
            TipTxList[1].text = "境界:" + StringHelper.GetRealmStr(DisplayedData.LoopInfo.RealmLv);
            putSort.Add(4);
        }
        // isLockLoop stays true only when every previous loop holds at least the unlock value, and
        // with no previous loops it stays true. Any previous loop short of the value inserts tip 2
        // at position 1, adding tip 0 first if the list is empty. So [1, 3] becomes [1, 2, 3] and
        // an empty list becomes [0, 2].
        bool isLockLoop = true;
        var lastLoops = Data.GetLastLoop(DisplayedData.Loop);
        var lockElement = DisplayedData.GetUnlockElement();
        for (int i = 0; i < lastLoops.Count; i++)
        {
            var eleItem = Data.GetLoopMaterialElement(lastLoops[i]);
            if (eleItem.GetValue(lockElement.Type) < lockElement.Value)
            {
                isLockLoop = false;
                break;
            }
        }
        if (!isLockLoop)
        {
            if (putSort.Count <= 0)
            {
                putSort.Add(0);
            }
            putSort.Insert(1, 2);
        }
        for (int i = 0; i < putSort.Count; i++)
        {
            int index = putSort[i];
            var tfObj = TipsTransform[index];
            tfObj.SetParent(TipsLayer, false);
        }
        UpdateBigLook();
    }

    private void TipChangeLayer(RectTransform putLayer)
    {
        for (int i = 0; i < TipsTransform.Count; i++)
        {
            var tfObj = TipsTransform[i];
            tfObj.SetParent(putLayer, false);
        }
    }

    void SetBgImgChange(int index)
    {
    }

    public void SetBigLock(bool b)
    {
        BigLock.SetActive(b);
    }

    public void UpdateBigLook()
    {
        if (DisplayedData != null)
        {
            BigLock.SetActive(!DisplayedData.IsUnlock());
        }
    }

    private GameObject GetEleEffect(bool isMain, ItemElementTypes Ele)
    {
        GameObject effect = null;
        // ThornWood and Star have no background effect and return null. Other elements index
        // effectList by their element value plus 5 for a non-main cell, so element value 2 on a
        // non-main cell uses effectList[7].
        if (Ele == ItemElementTypes.ThornWood || Ele == ItemElementTypes.Star)
        {
            return effect;
        }
        int index = (int)Ele + (isMain ? 0 : 5);
        effect = ObjectPool.Instance.GetObj(effectList[index], BgEffectLayer);
        return effect;
    }

    /// <summary>
    /// Checks the loop's current elements against each requirement. A requirement that is met now
    /// and whose flag is false sets the flag and marks an effect to play. At most one pooled effect
    /// plays per call, however many requirements became met, and PlayEnd recycles it after one
    /// second.
    /// </summary>
    public void ActivateLoopEffect()
    {
        AllElementValue loopEle = DisplayedData.GetItemListElement();
        bool isPlay = false;
        if (DisplayedData.LoopInfo.NeedElementValue.Count > 0)
        {
            for (int i = 0; i < DisplayedData.LoopInfo.NeedElementValue.Count; i++)
            {
                var eleItem = DisplayedData.LoopInfo.NeedElementValue[i];
                bool isActivateLoop = loopEle.GetValue(eleItem.Type) >= eleItem.Value;
                bool isPlayed = false;
                if (isPlayEffect.Count > i)
                {
                    isPlayed = isPlayEffect[i];
                }
                else
                {
                    isPlayEffect.Add(false);
                }
                if (isActivateLoop && !isPlayed)
                {
                    isPlayEffect[i] = true;
                    isPlay = true;
                }
            }
        }
        else
        {
            // With no requirements, a default ElementItem(0) is tested using flag 0.
            var eleItem = new ElementItem(0);
            bool isActivateLoop = loopEle.GetValue(eleItem.Type) >= eleItem.Value;
            bool isPlayed = false;
            if (isPlayEffect.Count > 0)
            {
                isPlayed = isPlayEffect[0];
            }
            else
            {
                isPlayEffect.Add(false);
            }
            if (isActivateLoop && !isPlayed)
            {
                isPlayEffect[0] = true;
                isPlay = true;
            }
        }
        if (isPlay)
        {
            // The pool hands over the object through a callback. The coroutine that ends the
            // effect is queued through QueuedAction and started by name, so PlayEnd must keep that
            // name.
            ObjectPool.Instance.GetObj("LZ_XZ", (obj) =>
            {
                if (obj != null)
                {
                    HbEffect = obj;
                    Animator ani = HbEffect.GetComponent<Animator>();
                    if (ani != null)
                    {
                        ani.SetTrigger("play");
                    }
                }
            }, EffectLayer);
            QueuedAction.Do(() =>
            {
                StartCoroutine("PlayEnd");
            });
        }
    }

    IEnumerator PlayEnd()
    {
        yield return new WaitForSeconds(1);
        if (HbEffect != null)
        {
            ObjectPool.Instance.RecycleObj(HbEffect);
            HbEffect = null;
        }
        yield return null;
    }
    /// <summary>
    /// Clears the flag of each requirement that is no longer met, so its effect can play again once
    /// that requirement is reached again. With no requirements, flag 0 is cleared when the default
    /// requirement is met.
    /// </summary>
    private void UpdateEffectPlayState()
    {
        AllElementValue loopEle = DisplayedData.GetItemListElement();
        if (DisplayedData.LoopInfo.NeedElementValue.Count > 0)
        {
            for (int i = 0; i < DisplayedData.LoopInfo.NeedElementValue.Count; i++)
            {
                var eleItem = DisplayedData.LoopInfo.NeedElementValue[i];
                if (loopEle.GetValue(eleItem.Type) < eleItem.Value)
                {
                    if (isPlayEffect.Count > i)
                    {
                        isPlayEffect[i] = false;
                    }
                    else
                    {
                        isPlayEffect.Add(false);
                    }
                }
            }
        }
        else
        {
            var eleItem = new ElementItem(0);
            if (loopEle.GetValue(eleItem.Type) >= eleItem.Value)
            {
                if (isPlayEffect.Count > 0)
                {
                    isPlayEffect[0] = false;
                }
                else
                {
                    isPlayEffect.Add(false);
                }
            }
        }
    }
    /// <summary>
    /// Fetches a pooled effect by key under EffectLayer and triggers its play animation. A queued
    /// coroutine returns it to the pool after one second; SamllBombEffect and PutbEffect follow the
    /// same pattern.
    /// </summary>
    public void BigBombEffect()
    {
        ObjectPool.Instance.GetObj("LZ_DZTX", (obj) =>
        {
            if (obj != null)
            {
                DzEffect = obj;
                Animator ani = DzEffect.GetComponent<Animator>();
                if (ani != null)
                {
                    ani.SetTrigger("play");
                }
            }
        }, EffectLayer);
        QueuedAction.Do(() =>
        {
            StartCoroutine("BigBombPlayEnd");
        });
    }
    /// <summary>
    /// These coroutines are started by their name strings, so each method name must match its
    /// string exactly.
    /// </summary>
    IEnumerator BigBombPlayEnd()
    {
        yield return new WaitForSeconds(1);
        if (DzEffect != null)
        {
            ObjectPool.Instance.RecycleObj(DzEffect);
            DzEffect = null;
        }
        yield return null;
    }
    public void SamllBombEffect()
    {
        ObjectPool.Instance.GetObj("LZ_XZ", (obj) =>
        {
            if (obj != null)
            {
                XzEffect = obj;
                Animator ani = XzEffect.GetComponent<Animator>();
                if (ani != null)
                {
                    ani.SetTrigger("play");
                }
            }
        }, EffectLayer);
        QueuedAction.Do(() =>
        {
            StartCoroutine("SamllBombPlayEnd");
        });
    }
    IEnumerator SamllBombPlayEnd()
    {
        yield return new WaitForSeconds(1);
        if (XzEffect != null)
        {
            ObjectPool.Instance.RecycleObj(XzEffect);
            XzEffect = null;
        }
        yield return null;
    }

    public void PutbEffect()
    {
        ObjectPool.Instance.GetObj("LZ_HB", (obj) =>
        {
            if (obj != null)
            {
                putEffect = obj;
                Animator ani = putEffect.GetComponent<Animator>();
                if (ani != null)
                {
                    ani.SetTrigger("play");
                }
            }
        }, EffectLayer);
        QueuedAction.Do(() =>
        {
            StartCoroutine("PutbEffectPlayEnd");
        });
    }

    IEnumerator PutbEffectPlayEnd()
    {
        yield return new WaitForSeconds(1);
        if (putEffect != null)
        {
            ObjectPool.Instance.RecycleObj(putEffect);
            putEffect = null;
        }
        yield return null;
    }
}
