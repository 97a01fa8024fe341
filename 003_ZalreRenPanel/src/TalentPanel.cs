/*
 * Builds and shows the talent tree. Every talent reachable from the configured roots gets a pooled
 * cell on a U/V grid inside a scrollable Content, with pooled dashed lines and arrows to the
 * talents it unlocks. Open runs Init, lays out cells in GetAllTalentItems, then calls
 * UpdateDisplay, which needs those positions to draw links and to reveal branches under owned
 * talents, and last scrolls to a start cell. Clicking a cell highlights it, opens TalentTipsPanel
 * and tweens the view to it. Unlock notifications and TalentRequest changes redraw the panel, and
 * closing returns all pooled objects through ResetView.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Networking;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.ViewModels;

public class TalentPanel : BasePanel
{
    [Header("显示层")]
    public RectTransform viewLayer;
    public RectTransform dirLineLayer;
    public RectTransform Content;
    public ScrollRect scroll;
    public Button Btn;

    public Text spNum;
    public Image spIcon;

    [Header("提示")]
    public TalentTipsPanel tipsPanel;
    [Header("指定预设")]
    public TalentDir dirPrefab;
    public TalentLine linePrefab;
    public TalentItem TalentMain;
    public TalentItem TalentOther;

    /// <summary>
    /// Cells keyed by talent id; GetLoopCell fills this map and ResetView empties it.
    /// </summary>
    private Dictionary<string, TalentItem> talentItems = new Dictionary<string, TalentItem>();
    /// <summary>
    /// Line and arrow maps are keyed by the id of the unlocked target talent, not by the
    /// parent/target pair, so each target owns one line and one arrow.
    /// </summary>
    private Dictionary<string, GameObject> dirObjects = new Dictionary<string, GameObject>();
    private Dictionary<string, GameObject> lineObjects = new Dictionary<string, GameObject>();
    private Dictionary<string, TalentDir> dirItems = new Dictionary<string, TalentDir>();
    private Dictionary<string, TalentLine> lineItems = new Dictionary<string, TalentLine>();

    /// <summary>
    /// Grid spacing in local units between neighbouring cells. The Min/Max bounds start at 0 and
    /// are not reset between opens, so Min stays at or below 0 and Max at or above 0, and the grid
    /// always spans the origin.
    /// </summary>
    private int LoopDis = 210;
    private int MinGridU = 0;
    private int MinGridV = 0;
    private int MaxGridU = 0;
    private int MaxGridV = 0;
    private float CentreGridU = 0;
    private float CentreGridV = 0;
    private Vector2 ViewSize;
    /// <summary>
    /// Cell position the panel jumps to on Open; GetAllTalentItems sets it.
    /// </summary>
    private Vector3 OpenGotoPos = Vector3.zero;

    protected override void Awake()
    {
        NAME = "Panel_Talent";
        base.Awake();
    }

    /// <summary>
    /// Loads the talent point icon only once; the isInit flag stops later opens from loading it
    /// again.
    /// </summary>
    private void Init()
    {
        if (isInit)
            return;

        InventoryItemInfo item = Melvitor.DataStorage.GetObject<InventoryItemInfo>("ItemConfig.talentPoint");
        TextureLoadHelper.SetSprite(spIcon, item.ResourcePath);
        isInit = true;
    }

    /// <summary>
    /// Recycles the previous view and creates one cell per reachable talent, widening the grid
    /// bounds as it goes. It then sizes Content to the grid span plus one cell and a 1280x720
    /// margin, and places every cell.
    /// </summary>
    private void GetAllTalentItems()
    {
        ResetView();
        var items = GetTalentAllLoop();

        foreach (var info in items)
        {
            TalentItem item = GetLoopCell(info);
            MinGridU = Mathf.Min(MinGridU, info.U);
            MinGridV = Mathf.Min(MinGridV, info.V);
            MaxGridU = Mathf.Max(MaxGridU, info.U);
            MaxGridV = Mathf.Max(MaxGridV, info.V);
            item.init();
            item.SetData(info);
            item.clickCell = OnClickTalentCell;
        }

        bool isSet = false;
        GetCentreGrid();
        // Example: U from -2 to 3 gives a width of (3+2+1)*210+1280 = 2540.
        ViewSize = new Vector2((MaxGridU + Mathf.Abs(MinGridU) + 1) * LoopDis + 1280, (MaxGridV + Mathf.Abs(MinGridV) + 1) * LoopDis + 720);
        Content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ViewSize.x);
        Content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ViewSize.y);
        foreach (TalentItem item in talentItems.Values)
        {
            if (item != null)
            {
                TalentInfo info = item.DisplayedData;
                // Cells sit relative to the grid centre, with V growing downward and an offset of
                // (+100, -100). With CentreGridU 0.5, a cell at U 3 gets x = 2.5*210+100 = 625.
                var pos = new Vector3((info.U - CentreGridU) * LoopDis + 100, (CentreGridV - info.V) * LoopDis - 100);
                item.transform.localPosition = pos;
                // The first cell sets the open position. After that every owned talent overwrites
                // it, so Open lands on the last owned cell visited, or on the first cell if none
                // is owned.
                if (!isSet || Data.ContainsTalent(info.Id))
                {
                    OpenGotoPos = pos;
                    isSet = true;
                }
            }
        }
    }

    /// <summary>
    /// Reuses the arrow stored under key or takes a new one from the pool. It then resets the arrow
    /// to hidden, image 0, pointing from pos1 to pos2, and SetPreviewDepth later shows and
    /// recolours it. When two talents unlock the same target, the later call moves the same arrow.
    /// </summary>
    private GameObject CreateDirItem(string key, Vector3 pos1, Vector3 pos2)
    {
        GameObject obj;
        if (!dirObjects.ContainsKey(key))
        {
            obj = ObjectPool.GetInstance().GetObj(dirPrefab.gameObject);
            dirObjects.Add(key, obj);
        }
        else
            obj = dirObjects[key];

        obj.transform.SetParent(dirLineLayer.transform, false);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = pos1;
        obj.gameObject.SetActive(false);
        TalentDir item;
        if (dirItems.ContainsKey(key))
        {
            item = dirItems[key];
        }
        else
        {
            item = obj.GetComponent<TalentDir>();
            dirItems.Add(key, item);
        }
        item.ChangeImg(0);
        item.SetTargetPos(pos1, pos2);
        return obj;
    }
    /// <summary>
    /// Same scheme as CreateDirItem, applied to the dashed line, which is reset to image (0, 0).
    /// </summary>
    private GameObject CreateLineItem(string key, Vector3 pos1, Vector3 pos2)
    {
        GameObject obj;
        if (!lineObjects.ContainsKey(key))
        {
            obj = ObjectPool.GetInstance().GetObj(linePrefab.gameObject);
            lineObjects.Add(key, obj);
        }
        else
            obj = lineObjects[key];

        obj.transform.SetParent(dirLineLayer.transform, false);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = pos1;
        obj.gameObject.SetActive(false);
        TalentLine item;
        if (lineItems.ContainsKey(key))
        {
            item = lineItems[key];
        }
        else
        {
            item = obj.GetComponent<TalentLine>();
            lineItems.Add(key, item);
        }
        item.ChangeImg(0, 0);
        item.SetTargetPos(pos1, pos2);
        return obj;
    }

    /// <summary>
    /// Detaches the pooled links and cells, returns them to ObjectPool, then clears all five maps
    /// so the next layout starts empty.
    /// </summary>
    private void ResetView()
    {
        foreach (var item in dirObjects.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance().RecycleObj(item);
        }

        foreach (var item in lineObjects.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance().RecycleObj(item);
        }
        foreach (var item in lineItems.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance().RecycleObj(item.gameObject);
        }

        foreach (var item in talentItems.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance().RecycleObj(item.gameObject);
        }

        lineObjects.Clear();
        dirObjects.Clear();
        talentItems.Clear();
        lineItems.Clear();
        dirItems.Clear();
    }

    void Update()
    {

    }

    public override void Open(OpenParam openParam)
    {
        Init();
        base.Open(null);
        tipsPanel.Init();
        // Content is put at a fixed start before layout; GotoPos at the end then moves it to
        // OpenGotoPos with zero tween duration.
        Content.transform.localPosition = new Vector3(600, -300);
        GetAllTalentItems();
        UpdateDisplay();
        GotoPos(OpenGotoPos, true);
    }

    protected override void OnShowEndCall()
    {
        base.OnShowEndCall();
    }

    /// <summary>
    /// Reveals the subtree under curItemId one level per call. Each call shows the cells in unlocks
    /// with their line and arrow, then recurses on the deduplicated union of their unlocks until
    /// MaxDepth levels are done. Links use image 1 when curItemId is owned and 0 otherwise.
    /// Example: MaxDepth 2 shows the children at depth 0 and the grandchildren at depth 1.
    /// </summary>
    private void SetPreviewDepth(int Depth, int MaxDepth, List<string> unlocks, string curItemId = "")
    {
        if (Depth >= MaxDepth || unlocks.Count <= 0)
            return;

        List<string> nextUnlocks = new List<string>();

        foreach (var nextKey in unlocks)
        {
            TalentItem item = talentItems[nextKey];
            item.gameObject.SetActive(true);
            getDirObjectAndDisplay(nextKey, true);
            getLineObjectAndDisplay(nextKey, true);
            bool isActive = Data.ContainsTalent(curItemId);
            getDirItemAndChangeIndex(nextKey, isActive ? 1 : 0);
            getLineItemAndChangeIndex(nextKey, isActive ? 1 : 0);
            List<string> tmp = item.GetUnlocks();
            foreach (var t in tmp)
            {
                if (!nextUnlocks.Contains(t))
                    nextUnlocks.Add(t);
            }
        }
        SetPreviewDepth(Depth + 1, MaxDepth, nextUnlocks, curItemId);
    }

    public override void AddListeners()
    {
        base.AddListeners();

        // Unlock notifications always redraw the panel; TalentRequest changes redraw the panel and
        // the tips only while the panel is open.
        Listeners += Data.dataCache.TalentUnlockNotifyUpdated.AsRexListener()
            .Subscribe(result =>
            {
                UpdateDisplay();
            });

        Listeners += Rexes.TalentRequest.AsRexListener().Subscribe(_ =>
        {
            if (isOpen)
            {
                UpdateDisplay();
                tipsPanel.UpdateView();
            }
        });

        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_HelpManual", null);
        });

        tipsPanel.AddListeners();
    }

    /// <summary>
    /// Tutorial steps drive the UI by invoking the same onClick a player tap would fire, on fixed
    /// talent cells or on the tips card's confirm button, then report each step complete.
    /// </summary>
    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);
        if (guideFunc == GuideFunc.LearnTalent1)
        {
            talentItems["Talent.Talent01"].btn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.LearnTalent2)
        {
            talentItems["Talent.Talent15"].btn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.LearnTalent3)
        {
            talentItems["Talent.Talent20"].btn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.LearnTalent4)
        {
            tipsPanel.okBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        tipsPanel.RemoveListeners();
    }

    /// <summary>
    /// The first pass refreshes each cell and creates hidden links to every unlocked talent that
    /// has a cell, using the positions from GetAllTalentItems. The first unlock id with no cell
    /// ends the scan of that talent's list.
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        List<string> unlocks = new List<string>();
        foreach (var item in talentItems.Values)
        {
            if (item != null)
            {
                item.UpdateView();
                var tal = item.GetInfo();
                unlocks.Clear();
                unlocks.AddRange(tal.Unlocks);
                unlocks.AddRange(tal.Unlocks1);
                foreach (var key1 in unlocks)
                {
                    string key = key1;
                    if (!talentItems.ContainsKey(key))
                        break;

                    var item2 = talentItems[key];
                    //显示虚线链接
                    CreateLineItem(key1, item.transform.localPosition, item2.transform.localPosition);
                    //显示箭头链接
                    CreateDirItem(key1, item.transform.localPosition, item2.transform.localPosition);
                }
            }
        }

        // The second pass reveals branches. Only owned talents pass a depth above 0, so a talent
        // that is merely displayed and not owned reveals nothing below itself.
        foreach (var item in talentItems.Values)
        {
            bool isActive = Data.ContainsTalent(item.GetInfo().Id);
            if (isActive || item.GetInfo().Display)
            {
                if (item != null)
                {
                    int min = 0;
                    if (isActive)
                    {
                        min = item.GetPreviewDepth();
                    }

                    List<string> unlocks2 = item.GetUnlocks();
                    SetPreviewDepth(0, min, unlocks2, item.GetInfo().Id);

                }
            }
        }

        spNum.text = Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint") + "";
    }

    /// <summary>
    /// These four helpers act only when key has a link; otherwise they return null and change
    /// nothing.
    /// </summary>
    public GameObject getDirObjectAndDisplay(string key, bool isShow)
    {
        if (dirObjects.ContainsKey(key))
        {
            GameObject item = dirObjects[key];
            item.SetActive(isShow);
            return item;
        }
        return null;
    }
    public GameObject getLineObjectAndDisplay(string key, bool isShow)
    {
        if (lineObjects.ContainsKey(key))
        {
            GameObject item = lineObjects[key];
            item.SetActive(isShow);
            return item;
        }
        return null;
    }

    public TalentDir getDirItemAndChangeIndex(string key, int index)
    {
        if (dirItems.ContainsKey(key))
        {
            TalentDir item = dirItems[key];
            item.ChangeImg(index);
            return item;
        }
        return null;
    }
    public TalentLine getLineItemAndChangeIndex(string key, int index)
    {
        if (lineItems.ContainsKey(key))
        {
            TalentLine item = lineItems[key];
            item.ChangeImg(index, 0);
            return item;
        }
        return null;
    }

    /// <summary>
    /// Collects every talent reachable from the Talent root entries, parents before children.
    /// </summary>
    public static List<TalentInfo> GetTalentAllLoop()
    {
        List<TalentInfo> Loops = new List<TalentInfo>();
        var talents = Melvitor.DataStorage.GetObjects<Talent>();
        foreach (var item in talents)
        {
            GetNextLoop(item.talent, Loops);
        }
        return Loops;
    }

    /// <summary>
    /// Walks depth-first through Unlocks and then Unlocks1. An id with no TalentInfo ends its
    /// branch without adding anything.
    /// </summary>
    private static void GetNextLoop(string t, List<TalentInfo> saveList)
    {
        var LoopInfo = Melvitor.DataStorage.GetObject<TalentInfo>(t);
        if (LoopInfo == null)
            return;

        saveList.Add(LoopInfo);
        List<string> unlocks = new List<string>();
        unlocks.AddRange(LoopInfo.Unlocks);
        unlocks.AddRange(LoopInfo.Unlocks1);
        foreach (var item in unlocks)
        {
            GetNextLoop(item, saveList);
        }
    }

    /// <summary>
    /// Talents marked Display use the TalentMain prefab and all others use TalentOther. The cell is
    /// parented to viewLayer with identity rotation and unit scale, then registered by id;
    /// Dictionary.Add throws if the same id is registered twice.
    /// </summary>
    public TalentItem GetLoopCell(TalentInfo LoopInfo)
    {
        GameObject obj;
        if (LoopInfo.Display)
            obj = ObjectPool.Instance.GetObj(TalentMain.gameObject);
        else
            obj = ObjectPool.Instance.GetObj(TalentOther.gameObject);

        TalentItem item = obj.GetComponent<TalentItem>();
        item.talentName = (LoopInfo.Id);
        item.transform.SetParent(viewLayer, false);
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = new Vector3(1, 1, 1);
        talentItems.Add(LoopInfo.Id, item);
        return item;
    }

    /// <summary>
    /// Takes half the difference of the bound magnitudes. Since Min &lt;= 0 &lt;= Max, this equals
    /// the midpoint (Min+Max)/2. Example: U from -2 to 3 gives 0.5.
    /// </summary>
    private void GetCentreGrid()
    {
        CentreGridV = (Mathf.Abs(MaxGridV) - Mathf.Abs(MinGridV)) * 0.5f;
        CentreGridU = (Mathf.Abs(MaxGridU) - Mathf.Abs(MinGridU)) * 0.5f;
    }

    protected override void OnCloseCall()
    {
        base.OnCloseCall();
        ResetView();
    }

    /// <summary>
    /// 点击天赋格子弹出提示
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="key"></param>
    private void OnClickTalentCell(Vector3 pos, string key)
    {
        // Only the clicked cell keeps its selection mark.
        foreach (TalentItem item in talentItems.Values)
        {
            item.SetSelectImgShow(item.DisplayedData.Id == key);
        }
        tipsPanel.Open(key);
        // Stops any running scroll tween so the new one does not compete with it.
        Content.DOKill();
        GotoPos(pos);
    }

    /// <summary>
    /// Tweens Content's anchored position to the negation of pos on both axes, since both branches
    /// give -pos. Example: pos (625, -310) targets (-625, 310). The move takes 0.5 s, or 0 when
    /// isNoTime is set.
    /// </summary>
    private void GotoPos(Vector3 pos, bool isNoTime = false)
    {
        var times = 0.5f;
        if (isNoTime)
            times = 0;
        Vector2 targetPos = Vector2.zero;
        if (pos.x > 0)
        {
            targetPos.x = -pos.x;
        }
        else
        {
            targetPos.x = Mathf.Abs(pos.x);
        }

        if (pos.y > 0)
        {
            targetPos.y = -pos.y;
        }
        else
        {
            targetPos.y = Mathf.Abs(pos.y);
        }
        Content.DOAnchorPos(targetPos, times);
    }
}
