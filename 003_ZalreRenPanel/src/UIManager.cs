/*
 * Creates, layers, shows, hides and frees UI panels for one scene. Panels are registered by name
 * in scenes; unregistered ones are loaded through Addressables using the name as the key, so Show
 * and Hide may finish asynchronously. Shown panels are parented under per-LayerType layer objects
 * and recorded in panelDisplayList, most recent first, which is the sole record of what counts as
 * open. A coroutine started by Init destroys hidden panels that are stale or beyond a count limit.
 * Two effect layers host controllers used by PlayEff and EffEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZalreRen.ClientHelper;
using EnumsNET;
using ZalreRen.Models.ViewModels;
using DG.Tweening;
using Unity.Mathematics;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using ZalreRen.Models.MapModels;
using Melvitor.UnityRex;

/// <summary>
/// UI管理类
/// 创建UI 由这个类来创建UI
/// </summary>

public class UIManager : RexBehaviour
{
    public GameObject loadingObj;
    public ZalreRenPanel.NormalLoadingPanel NormalLoading;
    public GameObject ViewEffObj;

    /// <summary>
    /// Addressables label that LoadAllUIObject uses to preload every panel.
    /// </summary>
    string PanelGroupKey = "UIPanel";
    /// <summary>
    /// Panel names exempt from hiding at Init and from the auto-clear coroutine.
    /// </summary>
    HashSet<string> IgnorePanel = new HashSet<string>();
    private bool isInit = false;     //是否已经初始化过
    private bool isLoading = false;     //是否正在加载
    /// <summary>
    /// Every registered panel by name, shown or hidden; having an entry is what lets IsActive skip
    /// loading.
    /// </summary>
    private Dictionary<string, BasePanel> scenes = new Dictionary<string, BasePanel>();	// 记录已经显示的面板
    /// <summary>
    /// Names of shown panels, most recently shown first; IsOpenPanel and the auto-clear use this
    /// list, not GameObject active state.
    /// </summary>
    private List<string> panelDisplayList = new List<string>();     //已经 Active 过的所有场景名字 有删除操作 越复杂的后面显示
    /// <summary>
    /// One parent Transform per LayerType, indexed by the enum's integer value, so that value must
    /// stay below 11.
    /// </summary>
    private Transform[] _layer = new Transform[11];        // 记录视图内容                                        
    public Transform GetUiLayer(LayerType type)
    {
        // A missing layer is created on demand, with its sibling index set to the enum value so
        // later layers draw above earlier ones.
        if (_layer[(int)type] == null)
        {
            GameObject layerObj = new GameObject();
            layerObj.transform.SetParent(transform,false);
            Transform obj_transform = layerObj.transform;
            _layer[(int)type] = obj_transform;
            layerObj.name = type.ToString();
            obj_transform.SetSiblingIndex((int)type);
        }
        return _layer[(int)type];
    }
    /// <summary>
    /// 特效
    /// </summary>
    private Dictionary<LayerType,ViewEffContrl> ViewEffContrlDic = new Dictionary<LayerType,ViewEffContrl>();
	/// <summary>
	/// Resolves the UIManager that DataManager has registered for its current SceneName, giving
	/// each scene its own manager; null when none is registered.
	/// </summary>
	public static UIManager Instance
	{
		get
		{
            DataManager Data = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
            UIManager curUIManager = Data.GetCurSceneUIManager(Data.SceneName);
            if (curUIManager != null)
            {
                return curUIManager;
            }
            return null;
        }
	}

    protected override void Awake()
    {
        Init();

    }

    public void Init()
    {
        // Awake and UIManagerInit can both call Init, and this guard turns the later call into a
        // no-op.
        if(isInit){ return; }
        ViewEffContrlDic.Clear();
        // Distinct skips enum members sharing a value, so each slot is built once; each layer is a
        // full-screen RectTransform with zero offsets, added in enum order.
        foreach (LayerType item in EnumsNET.Enums.GetValues<LayerType>(EnumsNET.EnumMemberSelection.Distinct))
        {
            //越上层的层次越靠后
            GameObject layerObj = new GameObject();
            RectTransform layerRect = layerObj.AddComponent<RectTransform>();
            //添加到当前物体下
            layerObj.transform.SetParent(transform,false);
            layerRect.SetAnchor(AnchorPresets.StretchAll);
            //禁止拉伸
            layerRect.offsetMax = layerRect.offsetMin = Vector2.zero; 
            _layer[(int)item] = layerRect;
            layerObj.name = item.ToString();
            if (ViewEffObj != null)
            {
                if (item == LayerType.TopEffCenter || item == LayerType.BottomEffCenter)
                {
                    GameObject ViewEffCenterObj = GameObject.Instantiate(ViewEffObj,layerRect,false);
                    ViewEffContrlDic.Add(item, ViewEffCenterObj.GetComponent<ViewEffContrl>());
                }
            }
        }
        IgnorePanel.Add("Panel_MsgTips");
        IgnorePanel.Add("Panel_ErrorMsg");
        {//查找预制体 场景中一些预制体
            // Panels already placed in the scene are registered under their GameObject names and
            // hidden, except the tip panels; with duplicate names the first one found is kept.
            BasePanel[] basePanels = GameObject.FindObjectsOfType<BasePanel>();
            foreach (BasePanel basePanel in basePanels)
            {
                if(!scenes.ContainsKey(basePanel.name)){
                    scenes.Add(basePanel.name, basePanel);
                    if(!IgnorePanel.Contains(basePanel.name)){
                        Hide(basePanel.name);
                    }
                }
            }
        }
        // Started by name so that ResetInit can stop it with the string overload of StopCoroutine.
        StartCoroutine("UiAutoClear");

        isInit = true;
    }
    /// <summary>
    /// 重设场景
    /// </summary>
    public void ResetInit()
    {
        // Registered panels are forgotten without being destroyed, and Init then builds a fresh
        // set of layer objects.
        StopCoroutine("UiAutoClear");
        scenes.Clear();
        isInit = false;
        Init();
    }
    /// <summary>
    /// 得到已经有的场景
    /// </summary>
    public BasePanel GetUIscene(string name)
    {
        if (scenes.ContainsKey(name))
        {
            return scenes[name];
        }
        return null;
    }
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="panelName">面板名称</param>
    public void Show(string panelName, OpenParam param= null)
    {
        if(string.IsNullOrEmpty(panelName)){ return; }
        // Open runs in the activation callback, which for an unregistered panel fires only after
        // its Addressables load completes.
        IsActive(panelName,true,(go) => { if(go!=null){go.Open(param);} });

    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide(string panelName)
    {
        if(string.IsNullOrEmpty(panelName)){ return; }
        IsActive(panelName,false,null);
    }
    /// <summary>
    /// 协程 自动移除长时间未显示的面板
    /// </summary>
    private IEnumerator UiAutoClear()
    {
        Queue<string> queue = new Queue<string>();
        List<string> clearList = new List<string>();
        while (gameObject != null)
        {
            // Every 30 seconds, hidden non-exempt panels closed over 60 seconds ago are disposed,
            // and the rest are queued for the count limit below.
            DateTime nowtime = DateTime.Now;
            queue.Clear();
            clearList.Clear();
            foreach (var item in scenes)
            {
                var time = nowtime - item.Value.LastCloseTime;
                if (!IsOpenPanel(item.Key) && !IgnorePanel.Contains(item.Key))
                {
                    if (time.TotalSeconds > 60)
                    {
                        clearList.Add(item.Key);
                        continue;
                    }
                    queue.Enqueue(item.Key);
                }
            }
            // Only the last 10 queued panels survive; with 13 queued, the first 3 enumerated are
            // dequeued and disposed.
            while (queue.Count > 10)
            {
                clearList.Add(queue.Dequeue());
            }
            for (int i = 0; i < clearList.Count; i++)
            {
                Dispose(clearList[i]);
            }
            yield return new WaitForSeconds(30f);
        }
    }
    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="panelName"></param>
    private void Dispose(string panelName)
    {
        // The main, login and fight panels are never destroyed here.
        if (panelName == "Panel_MainUI" || panelName == "Panel_Login" || panelName == "Panel_Fight")
        {
            return;
        }
        // A panel is destroyed only while registered and not shown, and its entry is dropped so
        // the next Show loads it again.
        if (scenes.ContainsKey(panelName) && !IsOpenPanel(panelName))
        {
            BasePanel bp = scenes[panelName];
            scenes.Remove(panelName);
            if (bp?.gameObject != null)
            {
                Destroy(bp.gameObject);
            }
        }
    }
    /// <summary>
    /// 控制当前场景的显示与隐藏
    /// </summary>
    private void IsActive(string panelName, bool isActive, Action<BasePanel> action)
    {
        if (panelName == null)
        {
            LogHelperClient.LogError("panelName is null");
            return;
        }
        // For an unregistered panel this returns at once; the rest happens in the load's
        // completion callback.
        if (!scenes.ContainsKey(panelName))
        {
            //这里最好用 异步加载
            Addressables.LoadAssetAsync<GameObject>(panelName).Completed += (AsyncOperationHandle<GameObject> result) =>
            {
                //已被销毁
                if (gameObject == null)
                {
                    // The manager may have been destroyed while loading; Unity's null comparison
                    // on gameObject then ends the callback.
                    return;
                }
                GameObject go = result.Result;
                if (go == null)
                {
                    LogHelperClient.Log("你要查找的物体丢失:" + panelName);
                    return;
                }
                GameObject newGo;
                // Another request may have registered the panel while this load was pending, in
                // which case that instance is reused.
                if (!scenes.ContainsKey(panelName))
                {
                    //新添加 未实例化 加载出来
                    newGo = GameObject.Instantiate(go);
                }
                else
                {
                    newGo = scenes[panelName].gameObject;
                }
                BasePanel basePanel;
                if(newGo.TryGetComponent<BasePanel>(out basePanel))
                {
                    newGo.transform.SetParent(this.gameObject.transform, false);
                    if (!scenes.ContainsKey(panelName))
                    {
                        scenes.Add(panelName, basePanel);
                    }
                    basePanel.gameObject.SetActive(isActive);
                    //加入层级显示
                    if (isActive)
                    {
                        // Moving the name to the front keeps panelDisplayList ordered by most
                        // recent show.
                        if (panelDisplayList.Contains(panelName))
                        {
                            //先移除 再前置
                            panelDisplayList.Remove(panelName);
                        }
                        panelDisplayList.Insert(0, panelName);
                        if(basePanel.uiConfig!=null)
                        {
                             // Setting the sibling index to the child count puts the panel last in
                             // its layer, so it draws above that layer's other panels.
                             basePanel.transform.SetParent(GetUiLayer(basePanel.uiConfig.Layer));
                             basePanel.transform.SetSiblingIndex(GetUiLayer(basePanel.uiConfig.Layer).childCount);
                        }
                        else{
                            // Without a uiConfig, Panel_MainUI goes to the Low layer and every
                            // other panel to Mid.
                            if(panelName=="Panel_MainUI"){
                                basePanel.transform.SetParent(GetUiLayer(LayerType.Low));
                                basePanel.transform.SetSiblingIndex(GetUiLayer(LayerType.Low).childCount);
                            }
                            else{
                                basePanel.transform.SetParent(GetUiLayer(LayerType.Mid));
                                basePanel.transform.SetSiblingIndex(GetUiLayer(LayerType.Mid).childCount);
                            }
                        }
                    }
                    else
                    {
                        panelDisplayList.Remove(panelName);
                    }
                    // The action also receives the panel when hiding, though Hide passes none.
                    action?.Invoke(basePanel);
                }
                else{
                    // An asset with no BasePanel is logged, and the action is not invoked.
                    LogHelperClient.Log("你要查找的物体丢失:" + panelName);
                }
            };

            return;
        }
        BasePanel bp = scenes[panelName];
        // A registered entry whose object was destroyed is dropped, and the request is retried 0.2
        // seconds later through the load path.
        if (bp == null || bp.gameObject == null)
        {
            scenes.Remove(panelName);

            DOVirtual.DelayedCall(0.2f, () =>
            {
                IsActive(panelName, isActive, action);
            });
        }
        else
        {
            bp.gameObject.SetActive(isActive);
            //加入层级显示
            if (isActive)
            {
                if (panelDisplayList.Contains(panelName))
                {
                    //先移除 再前置
                    panelDisplayList.Remove(panelName);
                }
                panelDisplayList.Insert(0, panelName);
                if(bp.uiConfig!=null)
                {
                    bp.transform.SetParent(GetUiLayer(bp.uiConfig.Layer));
                    bp.transform.SetSiblingIndex(GetUiLayer(bp.uiConfig.Layer).childCount);
                }
                else{
                    // On this path a panel without uiConfig always goes to Mid, Panel_MainUI
                    // included.
                    bp.transform.SetParent(GetUiLayer(LayerType.Mid));
                    bp.transform.SetSiblingIndex(GetUiLayer(LayerType.Mid).childCount);
                }
            }
            else
            {
                panelDisplayList.Remove(panelName);
            }
            action?.Invoke(bp);
        }
    }
	/// <summary>
	/// 当前面板是否显示
	/// </summary>
	/// <param name="panelName">面板名称</param>
	public bool IsOpenPanel(string panelName)
    {
        // True only for names in panelDisplayList, i.e. shown through IsActive and not since
        // hidden.
        return panelDisplayList.Contains(panelName);
    }
    public int DisplayCount => panelDisplayList.Count;
    public void ShowLogin(){
        Show("Panel_Login");
    }
    public void ShowHotFix(){
        Show("Panel_HotFix");
    }
    public void ShowMainUI(){
        // The main UI is shown only when a MapManager instance exists and is not yet initialised;
        // otherwise only the normal loading panel opens.
        if(MapManager.Instance == null || MapManager.Instance.IsInit){
            ShowLoading();
            return;
        }
        Show("Panel_MainUI");
        // The loading panel closes one second later, while the remaining panels preload in the
        // background with their result ignored.
        StartCoroutine(LoadAllComplete());
        LoadAllUIObject((result)=>{
        });
    }

    IEnumerator LoadAllComplete(){
        yield return new WaitForSeconds(1f);
        HideLoading();
    }
    public void ShowFight(){
        Show("Panel_Fight");
    }
    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="sceneName">场景nmae</param>
    public void ChangeScene(string sceneName, LoadSceneMode sceneMode = LoadSceneMode.Single)
    {
        DataManager data = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
        // Both scenes are recorded in DataManager, but only "LoadScene" is loaded here,
        // additively, activated on load, with priority 100.
        data.AddLoadScene("LoadScene",LoadSceneMode.Additive);
        data.AddLoadScene(sceneName,sceneMode);
        var asSceneHandle = Addressables.LoadSceneAsync("LoadScene", LoadSceneMode.Additive, true, 100);
        // Ticking stops until the load completes, then restarts, and the scene instance is saved
        // under "LoadScene".
        Get<TickMgr>().StopTick();
        asSceneHandle.Completed += (AsyncOperationHandle<SceneInstance> Result) =>
        {
            Get<TickMgr>().InitTick();
            data.SaveLoadedScene("LoadScene",Result.Result);
        };
    }
    public void ShowLoadingView(){
        if(loadingObj!=null){
            loadingObj.GetComponent<LoadScenePanel>().Open();
        }
    }
    public void ShowLoading(){
        if (NormalLoading == null)
        {
            return;
        }
        NormalLoading.Open(null);
    }
    public void HideLoading(){
        if (NormalLoading == null)
        {
            return;
        }
        NormalLoading.Close();
    }
    
    /// <summary>
    /// 预加载所有UI
    /// </summary>
    async void LoadAllUIObject(Action<bool> Completed)
    {
        // An overlapping call reports false at once and loads nothing.
        if (isLoading)
        {
            Completed.Invoke(false);
            return;
        }
        isLoading = true;
        // The callback runs per asset: names already registered are skipped, and new ones are
        // instantiated, registered by asset name and hidden.
        AsyncOperationHandle<IList<GameObject>> handle = Addressables.LoadAssetsAsync<GameObject>(PanelGroupKey,(result) => {
            if(scenes.ContainsKey(result.name)){
                return;
            }
            if (result == null)
            {
                LogHelperClient.Log("你要查找的物体丢失:" + result);
                return;
            }
            GameObject newGo = GameObject.Instantiate(result);
            BasePanel basePanel;
            if(newGo.TryGetComponent<BasePanel>(out basePanel))
            {
                newGo.transform.SetParent(this.gameObject.transform, false);
                basePanel.NAME = result.name;
                scenes.Add(result.name, basePanel);
                // The panel is registered by now, so Hide takes IsActive's immediate path and
                // removes the name from panelDisplayList.
                Hide(result.name);
                newGo.SetActive(false);
            }
            else{
                newGo.SetActive(false);
            }
        });
        // isLoading clears and Completed reports true only through the handle's Completed event
        // attached after the await.
        await handle.Task;
        handle.Completed += (AsyncOperationHandle<IList<GameObject>> result)=>{
            isLoading = false;
            Completed.Invoke(true);
        };
    }
    /// <summary>
    /// 特效控制
    /// </summary>
    public void PlayEff(ViewEffType effType, bool hasMask = false, Action callback = null, bool isTop = true){
        // isTop picks the TopEffCenter controller, otherwise BottomEffCenter.
        ViewEffContrlDic.TryGetValue(isTop?LayerType.TopEffCenter:LayerType.BottomEffCenter,out ViewEffContrl contrl);
        if(contrl!=null){
            contrl.PlayEff(effType,hasMask, callback);
        }
    }
    public void EffEnd(ViewEffType effType, bool isTop = true){
        ViewEffContrlDic.TryGetValue(isTop?LayerType.TopEffCenter:LayerType.BottomEffCenter,out ViewEffContrl contrl);
        if(contrl!=null){
            contrl.EffEnd(effType);
        }
    }
    /// <summary>
    /// 关闭所有界面（提示与主界面除外）
    /// </summary>
    public void CloseAll(){
        // Hide removes registered names from panelDisplayList at once, so the loop walks a copy.
        List<string> temp=new List<string>();
        temp.AddRange(panelDisplayList);
        List<string> not_del_list = new List<string>();
        // Message tips and the main UI stay shown; every other shown panel is hidden.
        not_del_list.Add("Panel_MsgTips");
        not_del_list.Add("Panel_MainUI");
        for (int i = 0; i < temp.Count;)
        {
            if (not_del_list.FindIndex((p)=>{return p==temp[i];})<0)
            {
                Hide(temp[i]);
            }
            i++;
        }
    }
}
