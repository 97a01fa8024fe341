/*
 * Drives the player on the tile map: a path given to SetPath is walked cell by cell in a TickMgr
 * callback queued from Update, and each cell reached updates the step cache, the stamina check and
 * special-area effects. When the path ends or a check fails, DataUpdate sends the position, opened
 * fog, steps and area type to the server, and the tick pauses walking while IsUpdatePosData is
 * set. The player's light comes from the current light area or the DefaultLightLv config, plus a
 * timed boost that ShowLight expires. Mount changes swap the animator controller from
 * trafficContrlList and switch between sprite and spine.
 */
using Cinemachine;
using DG.Tweening;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;
using IxmeNo;

/// <summary>
/// 玩家控制
/// </summary>
public class PlayerContrl : CharacterContrl
{
    public CinemachineCollisionImpulseSource ImpulseSource;
    public AnimatorOverrideController[] trafficContrlList;
    public Canvas canvas;
    public Image fillAmount;
    public string DefaultLightLv = "LightExcelConfig.LightInfo_ID4";//视野,记录静态配置LightExel表中的光源数据Key,方便直接替换需要的光源数据
    AnimatorOverrideController animatorController;
    /// <summary>
    /// Future reused for the PosChange and PathFindEnd events raised from the tick and DataUpdate;
    /// it carries no data.
    /// </summary>
    Future<EmptyResult> emptyResult = new Future<EmptyResult>();
    private bool isPlayerAutoMove = false;      //是否自动寻路中
    /// <summary>
    /// Last area type applied by SpecAreaEvent; it is sent as MapArea in the next position update.
    /// </summary>
    private MapAreaType currMapAreaType = MapAreaType.Default;
    private int fogLookAtSize = 0;              //视野范围
    public int FogLookAtSize => fogLookAtSize;  //视野范围
    /// <summary>
    /// Set by SpecAreaEvent in horse or fishing-spot areas and reset to null on every cell reached,
    /// so it only holds for the cell the player stands on.
    /// </summary>
    private TaxiingInfo curTaxiingData;
    public TaxiingInfo TaxiingData => curTaxiingData;

    public PlayerCharacterSpine playerCharacterSpine
    {
        get { return characterSpine as PlayerCharacterSpine; }
    }

    /// <summary>
    /// Hides the search progress canvas, makes InIcon transparent until a mount display turns it
    /// white, and applies the starting light.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        canvas.gameObject.SetActive(false);
        InIcon.color = Color.clear;
        SetLightPlus();
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        // The camera shake event fires a Cinemachine impulse from this player.
        Listeners += Rexes.ShankeCamera.AsRexListener().Subscribe((ActionArgument<Future<EmptyResult>> _) =>
        {
            //震动
            ImpulseSource.GenerateImpulse();
        });
        Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe((ActionArgument<Future<EmptyResult>> _) =>
        {
            // Restarting by name keeps a single PathFindEndEvent pending even when PathFindEnd
            // fires twice, as it does in SetPath's stamina branch, which also calls DataUpdate.
            StopCoroutine(nameof(PathFindEndEvent));
            StartCoroutine(nameof(PathFindEndEvent));
        });
        Listeners += Rexes.SetLightPlus.AsRexListener().Subscribe((ActionArgument<Future<EmptyResult>> _) =>
        {
            SetLightPlus();
        });
    }

    /// <summary>
    /// Clears the path at once so the tick stops walking, then waits one frame before zeroing the
    /// animation speed and releasing IsUpdatePosData.
    /// </summary>
    IEnumerator PathFindEndEvent()
    {
        currentPath = null;
        yield return null;
        animator.SetFloat("speed", 0f);
        playerCharacterSpine.SetSpeed(0f);
        isMoving = false;
        dataManager.IsUpdatePosData = false;
    }

    private void Update()
    {
        // The per-frame movement runs as a callback queued on TickMgr, one queued per Update.
        Get<TickMgr>().AddTick(() =>
        {
            if (walkMap != null && currentPath != null)
            {
                // While a position update is waiting, the player is not moved.
                if (dataManager.IsUpdatePosData)
                    return;
                Vector3 posTarget = walkMap.CellToWorld(target);
                UpdatePlayerDisplay();

                // 0.05 world units counts as reaching the cell, and the player is put on it (short
                // of a cell's left edge the cell to its left would be counted); each arrival adds
                // one step to the cache and checks walking stamina only when the move is manual.
                if (Vector2.Distance(posTarget, transform.position) < 0.05f)
                {
                    transform.position = posTarget;
                    var check = true;
                    //更新人物当前格子到目标格子位置。
                    dataManager.StepsCache++;
                    Rexes.PosChange.Invoke(emptyResult);
                    if (!isPlayerAutoMove)
                    {
                        check = dataManager.CheckMoveState(mapPos);
                    }
                    // A failed stamina check ends the walk on this cell and reports the position
                    // to the server.
                    if (!check)
                    {
                        DataUpdate();
                        return;
                    }
                    var specAreas = mapSubSystem.IsSpecAreaPos(mapPos);

                    curTaxiingData = null;

                    // With no special area under the player the type goes back to Default; with
                    // several, each is applied in order and the last one stays in currMapAreaType.
                    if (specAreas.Count <= 0)
                    {
                        SpecAreaEvent(MapAreaType.Default);
                    }

                    for (int i = 0; i < specAreas.Count; i++)
                    {
                        SpecAreaEvent(specAreas[i]);
                    }

                    // findIndex is the path node just reached: with three nodes the walk stops
                    // once index 2 is reached; otherwise the next node becomes target.
                    if (findIndex >= currentPath.Count - 1)
                    {
                        DataUpdate();
                        return;
                    }
                    findIndex++;

                    //在寻路数据中取出下一个节点位置
                    target = currentPath[findIndex];
                }
                else
                {
                    isMoving = true;
                    // At speed 3 and 60 frames per second a frame moves 0.05 units, the same
                    // distance as the arrival radius.
                    float step = speed * Time.deltaTime; // step = speed * distanceTime
                    transform.position = Vector2.MoveTowards(transform.position, posTarget, step);
                    animator.SetFloat("speed", 1f);
                    playerCharacterSpine.SetSpeed(1f);
                    SetDir(posTarget);
                    SetCanvasPos(posTarget);

                    var newLightSpecArea = mapSubSystem.GetPosChangeLightSpecAreaInfo(mapPos);
                    // Light and sight range are rebuilt only when the light area under the player
                    // changes.
                    if (onLightSpecArea != newLightSpecArea)
                    {
                        //仅在视口大小不一致时才调用
                        onLightSpecArea = newLightSpecArea;
                        mapSubSystem.SetMapLight(onLightSpecArea);
                        SetLightPlus();
                    }
                }
            }
            else
            {
                // With no path, a player left on an unwalkable cell once the map has finished
                // setting up is sent to the first map block's key, only while no other move event
                // is pending; nothing happens if the map has no blocks.
                if (!mapSubSystem.IsInit && mapSubSystem.UnWalk(mapPos) && dataManager.PlayerMoveEvent == null)
                {
                    var blocks = mapSubSystem.mapKeyPosManager.MapBlocks;
                    if (blocks.Count > 0)
                    {
                        dataManager.PlayerMoveEvent = new MoveToEvent()
                        {
                            TargetMap = mapSubSystem.mapKey,
                            TargetPos = new MapKeyLocation()
                            {
                                Key = blocks[0].BlockInfo.Key,
                            }
                        };
                    }
                }
            }
        });
    }

    public override void SetPath(List<Vector3Int> path, Tilemap tilemap, bool isAutoMove)
    {
        target = mapPos;
        currentPath = path;
        walkMap = tilemap;
        // Path and map are stored before this check, so an empty path leaves an empty list in
        // currentPath and returns without moving or changing isPlayerAutoMove.
        if (currentPath.Count <= 0)
        {
            return;
        }

        isPlayerAutoMove = isAutoMove;
        // Only manual moves need stamina: at zero or below the walk is refused, a tip is shown,
        // PathFindEnd fires, animation stops and the current position is still reported.
        if (!isPlayerAutoMove && Get<DataManager>().dataCache.Data.Stamina.Value <= 0)
        {
            TipMgr.ShowMsg("体力不足~!");
            Future<EmptyResult> end = new Melvitor.Future<EmptyResult>();
            Rexes.PathFindEnd.Invoke(end);
            animator.SetFloat("speed", 0f);
            playerCharacterSpine.SetSpeed(0f);
            currentPath = null;
            DataUpdate();
            return;
        }

        base.SetPath(path, tilemap, isAutoMove);
    }

    /// <summary>
    /// 数据更新
    /// </summary>
    public void DataUpdate()
    {
        // Set first so the tick stops walking until the server reply or PathFindEndEvent clears
        // it.
        dataManager.IsUpdatePosData = true;
        Rexes.PathFindEnd.Invoke(emptyResult);
        StartCoroutine(DataUpdateSender());
    }

    //刷新数据
    IEnumerator DataUpdateSender()
    {
        yield return null;
        // Cells are offset into the server's U and V: U adds half the map width plus one, V half
        // the height plus one; on a 20 by 30 map, cell (0,0) is sent as U 11, V 16.
        int y = mapSubSystem.MapSize.x / 2 + 1;
        int x = mapSubSystem.MapSize.y / 2 + 1;
        Get<MapModelSender>().SendUpdateMapPosition(new UpdateMapPosition()
        {
            CharacterU = mapPos.x + y,
            CharacterV = mapPos.y + x,
            FogsOpened = dataManager.GetCurrentFogData(y, x),
            Steps = dataManager.StepsCache,
            MapArea = currMapAreaType
        }).OnResult((UpdateMapPositionResult o) =>
        {
            // On reply the server's step total is kept, the known-map change list and step cache
            // are cleared, and walking is allowed again.
            dataManager.dataCache.Data.TempSteps = o.Steps;
            Get<MapManager>().MapKnowChangeList.Clear();
            dataManager.IsUpdatePosData = false;
            dataManager.StepsCache = 0;
        });

    }

    protected override void UpdatePlayerDisplay()
    {
        base.UpdatePlayerDisplay();
        // Riding Yifudiyaocha shows the animator's sprite in white, hides the spine model and
        // makes InIcon opaque.
        if (dataManager.dataCache.Data.Traffics.Type == TrafficType.Yifudiyaocha)
        {
            playerCharacterSpine?.gameObject.SetActive(false);
            animator.GetComponent<SpriteRenderer>().color = Color.white;
            animator.GetComponent<SpriteRenderer>().enabled = true;
            InIcon.color = Color.white;
        }
    }

    //进入特殊图层时触发效果
    private void SpecAreaEvent(MapAreaType type)
    {
        currMapAreaType = type;
        switch (type)
        {
            // Poison drops speed to 0.2 and stops the walk animation, shows a tip and effect,
            // tells the server, and after 0.5 seconds PoisonCloudEnd sets speed to 3.
            case MapAreaType.Poison:
                LogHelperClient.Log("进入毒雾");
                animator.SetFloat("speed", 0f);
                playerCharacterSpine.SetSpeed(0f);
                speed = 0.2f;
                var msgPoison = GameConfigInfo.Default.GetPoisonCloudMsgObject();
                if (msgPoison != null)
                {
                    TipMgr.ShowLogMsg(msgPoison.Desc);
                }
                UIManager.Instance.PlayEff(ViewEffType.PoisonCloud);
                Get<MapModelSender>().SendEnterPoisonCloud(new EnterPoisonCloud() { Map = dataManager.currMap });
                dataManager.Guide.CheckFristOnCloud();
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    PoisonCloudEnd();
                });
                break;

            case MapAreaType.horseArea://坐骑生命提示
                var list = dataManager.dataCache.Data.Charater.NormalBuffMgr.m_normalBuffs;
                // Only the first buff's first appended attribute is read; with no buff or no
                // attribute, curTaxiingData stays null.
                if (list.Count > 0 && list[0].m_addAppendAttrs.Count > 0)
                    curTaxiingData = dataManager.SetTaxiingData(list[0].m_addAppendAttrs[0].U);

                break;
            case MapAreaType.FishingSpotArea://交易提示，其实需要钓鱼区提示
                var data = dataManager.dataCache.Data.Charater.NormalBuffMgr.m_normalBuffs;
                if (data.Count > 0 && data[0].m_addAppendAttrs.Count > 0)
                    curTaxiingData = dataManager.SetTaxiingData(data[0].m_addAppendAttrs[0].U);
                break;
        }
    }

    void PoisonCloudEnd()
    {
        // Speed after poison is always 3, whatever it was before entering.
        speed = 3f;
    }

    /// <summary>
    /// 设置当前碰撞体坐标
    /// </summary>
    /// <param name="targetPos"></param>
    public void SetCanvasPos(Vector3 targetPos)
    {
        Vector3Int targetOffest = mapPos;
        Vector3Int offest = target - targetOffest;
        Vector3 offsetStart = targetPos - transform.position;
        // Nothing changes when the target cell is the current cell or the target is under about
        // 0.22 units away (squared 0.05); otherwise an x offset below 0.05, leftward or nearly
        // vertical, mirrors the canvas with scale x -0.015.
        if (offest.Equals(Vector3Int.zero) || offsetStart.sqrMagnitude < 0.05f)
        {
            return;
        }
        if (offsetStart.x < 0.05f)
        {
            canvas.transform.localScale = new Vector3(-0.015f, canvas.transform.localScale.y, canvas.transform.localScale.z);
        }
        else
        {
            canvas.transform.localScale = new Vector3(0.015f, canvas.transform.localScale.y, canvas.transform.localScale.z);
        }
    }

    /// <summary>
    /// 切换顿变状态动画控制器
    /// </summary>
    /// <param name="type">骑的形象数据ID</param>
    /// <param name="isShape">是否骑乘</param>
    public void ReplaceShapeShift(int type, bool isShape)
    {
        //骑乘坐骑
        if (isShape)
        {
            //查询获得坐骑相关信息
            var trafficsInfo = Melvitor.DataStorage.GetObjects<TaxiingInfo>().Where(o => o.Append.Equals(type)).FirstOrDefault();
            // The mount row is the TaxiingInfo whose Append equals type; its ModelIcon loads into
            // the animator sprite and its AnimatorType indexes trafficContrlList, while without a
            // mount entry 1 is used.
            ResHelper.LoadAssetAsyncSprite(trafficsInfo.ModelIcon, res =>
            {
                animator.gameObject.GetComponent<SpriteRenderer>().sprite = res;
            });
            animatorController = trafficContrlList[trafficsInfo.AnimatorType];
        }
        else//没骑坐骑
        {
            animatorController = trafficContrlList[1];
        }
        if (animator != null)
        {
            animator.runtimeAnimatorController = animatorController;
        }
        UpdatePlayerDisplay();
    }
    /// <summary>
    /// 替换普通形象
    /// </summary>
    public void ReplaceNormalShift()
    {
    }
    /// <summary>
    /// 外部调用　切换坐骑状态　ZalreRenJingTu.CoreLogicScripts.Map.MapReachHandler
    /// </summary>
    /// <param name="type"></param>
    public void ReplaceTraffic(TrafficType type)
    {
        // None uses controller 1 and shows the spine; Yifudiyaocha uses controller 0 with a loaded
        // sprite and hides the spine; any other type only shows the spine and keeps the last
        // controller.
        switch (type)
        {
            case TrafficType.None:
                animatorController = trafficContrlList[1];
                playerCharacterSpine?.gameObject.SetActive(true);
                break;
            case TrafficType.Yifudiyaocha:
                ResHelper.LoadAssetAsyncSprite("ywjh_c02", res =>
                {
                    animator.gameObject.GetComponent<SpriteRenderer>().sprite = res;
                });
                animatorController = trafficContrlList[0];
                playerCharacterSpine?.gameObject.SetActive(false);
                Rexes.TrafficUpdate.Value = true;
                break;
            default:
                playerCharacterSpine?.gameObject.SetActive(true);
                break;
        }

        if (animator != null)
        {
            animator.runtimeAnimatorController = animatorController;
        }
        // The saved type is what UpdatePlayerDisplay reads, so it is stored before that call and
        // before TrafficChange is raised.
        dataManager.dataCache.Data.Traffics.Type = type;
        UpdatePlayerDisplay();
        Rexes.TrafficChange.Invoke(type);
    }


    public void OnClickSeach(DialogBase dialog)
    {
        // Shows a bar filling over 2 seconds, then hides it and opens TalkPanel with the dialog if
        // one was given.
        canvas.gameObject.SetActive(true);
        fillAmount.fillAmount = 0;
        fillAmount.DOFillAmount(1, 2).OnComplete(() =>
        {
            canvas.gameObject.SetActive(false);
            if (dialog != null)
            {
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialog });
            }
        });
    }


    public void HideSeach()
    {
        canvas.gameObject.SetActive(false);
        // Killing without completing skips OnComplete, so the talk panel does not open.
        fillAmount.DOKill(false);
    }

    private void SetLightPlus()
    {
        // An EndTime of zero or below means no light boost is active.
        int time = dataManager.dataCache.Data.LightPlus.EndTime;
        var lightSpecAreaObj = onLightSpecArea?.GetPlayerLightObject() != null ? onLightSpecArea.GetPlayerLightObject() : DataStorage.GetObject<LightConfigInfo>(DefaultLightLv);//视野范围基础数据
        // Base sight range comes from the area light or the DefaultLightLv config, and is 0 if
        // neither exists.
        fogLookAtSize = lightSpecAreaObj != null ? lightSpecAreaObj.PlayerLookAtSize : 0;

        if (time <= 0)
        {
            lightTween.Kill(false);
            LightInfo = lightSpecAreaObj;
            return;
        }
        var lightPlusInfo = dataManager.dataCache.Data.LightPlus;
        // The old yoyo tween is killed so only one tween pulses the radius.
        lightTween.Kill(false);
        fogLookAtSize += lightPlusInfo.AddPlayerLookAtSize;
        if (lightSpecAreaObj != null)
        {
            // Config values are in hundredths: intensity, inner and outer radius are base plus
            // boost over 100, and the outer radius swings every 0.8 seconds between 20 below the
            // sum and the sum, e.g. 300 plus 50 swings between 3.3 and 3.5.
            light2D.intensity = (lightSpecAreaObj.Intensity + lightPlusInfo.AddIntensity) / 100f;
            light2D.pointLightInnerRadius = (lightSpecAreaObj.InnerRadius + lightPlusInfo.AddInnerRadius) / 100f;
            light2D.pointLightOuterRadius = (lightSpecAreaObj.OuterRadius + lightPlusInfo.AddOuterRadius - 20) / 100f;
            light2D.color = ColorHelper.HtmlToColor("#" + lightPlusInfo.ColorStr);
            lightTween = DOTween.To((float value) =>
            {
                light2D.pointLightOuterRadius = value;
            }, light2D.pointLightOuterRadius, (lightSpecAreaObj.OuterRadius + lightPlusInfo.AddOuterRadius) / 100f, 0.8f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            //否则用强化数据
            light2D.intensity = lightPlusInfo.AddIntensity / 100f;
            light2D.pointLightInnerRadius = lightPlusInfo.AddInnerRadius / 100f;
            // Without config the boost alone sets the light; an outer radius of 20 or less starts
            // from 0, e.g. 15 swings between 0 and 0.15.
            light2D.pointLightOuterRadius = (lightPlusInfo.AddOuterRadius > 20 ? lightPlusInfo.AddOuterRadius - 20 : 0) / 100f;
            light2D.color = ColorHelper.HtmlToColor("#" + lightPlusInfo.ColorStr);
            lightTween = DOTween.To((float value) =>
            {
                light2D.pointLightOuterRadius = value;
            }, light2D.pointLightOuterRadius, lightPlusInfo.AddOuterRadius / 100f, 0.8f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
    }

    protected override void ShowLight()
    {
        base.ShowLight();
        var time = dataManager.dataCache.Data.LightPlus.EndTime;
        //检查玩家时间依赖型道具更新信息
        if (time > 0)
        {
            // Once game time reaches EndTime, the server's end log supplies the new LightPlus, a
            // tip names the expired item, and the light is rebuilt.
            if (time <= dataManager.GameTime)
            {
                Get<InventoryModelSender>().SendLightPlusEndLog(new LightPlusEndLog()).OnResult((o) =>
                {

                    dataManager.dataCache.Data.LightPlus = o.LightPlus;
                    var endItem = dataManager.dataCache.Data.GetLightPlusEndLogObject();
                    TipMgr.ShowLogMsg(string.Format(Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_LightPlusEnd").Desc, endItem?.Name));
                    dataManager.dataCache.Data.LightPlusEndLog = "";
                    SetLightPlus();
                });
            }
            else if (dataManager.HasLightItemBeEndShow && time - dataManager.GameTime <= 30)
            {
                dataManager.HasLightItemBeEndShow = false;
                var endItem = dataManager.dataCache.Data.GetLightPlusEndLogObject();
                TipMgr.ShowLogMsg(string.Format(Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_light_deadline").Desc, endItem?.Name));
            }
        }
    }
}
