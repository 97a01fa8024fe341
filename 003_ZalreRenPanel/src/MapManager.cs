/*
 * Loads a tile map scene and keeps its contents, lighting and fog-of-war knowledge in step with
 * the shared player data cache. Start subscribes to data-cache notifications, then calls
 * ChangeMap, which runs the MapInit coroutine. MapInit writes tile data, initialises the point
 * managers, waits for spine loading and calls Init, which hands off to MapNetSendManager. When
 * InitSceneDataComplete fires, StepToUpdateDisplay places the player, builds fog knowledge,
 * refreshes blocks and lighting, and clears the loading flag. Block changes are grouped by
 * location type and routed to the matching point manager, while fog, area and cell queries read
 * the DataManager's knowledge dictionaries and the MapBehaviour component.
 */
using Cinemachine;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Tilemaps;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using IxmeNo;

/// <summary>
/// 地图管理
/// </summary>
public class MapManager : RexBehaviour
{
    /// <summary>
    /// Reads the manager registered on DataManager.Map, which ChangeMap and Init set to this
    /// instance. Until one of them has run, it returns whatever instance was registered before.
    /// </summary>
    public static MapManager Instance { get => Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>().Map.currMapManager; }

    /// <summary>
    /// 地图Key
    /// </summary>
    public string mapKey;
    /// <summary>
    /// 地图配置
    /// </summary>
    public MapConfigInfo Config => Melvitor.DataStorage.GetObject<MapConfigInfo>(mapKey);

    /// <summary>
    /// 全局光
    /// </summary>
    public Light2D GlobalLight;

    /// <summary>
    /// Global light intensity targets used when the player is in no light-changing area: 1 by day
    /// and 0.35 at night. lightSpeed is the tween duration in seconds.
    /// </summary>
    private readonly float morningSun = 1f;
    private readonly float nightSun = 0.35f;
    private readonly float lightSpeed = 1.5f;
    /// <summary>
    /// 人物所在的光照区域MapAreaInfo
    /// </summary>
    private MapAreaInfo onLightAreaInfo;
    /// <summary>
    /// 人物是否处于晨曦
    /// </summary>
    public bool IsMorningLightShow { get => onLightAreaInfo == null ? false : onLightAreaInfo.IsPlayerLightMorningShow; }

    /// <summary>
    /// 玩家角色对象
    /// </summary>
    public GameObject Player;

    /// <summary>
    /// 地图背景
    /// </summary>
    public Tilemap bgTilemap;
    /// <summary>
    /// 场景边缘8方向参考点
    /// </summary>
    public Transform[] sizePoints;

    /// <summary>
    /// 采集点管理器
    /// </summary>
    public CollectPointManager collectPointManager;
    /// <summary>
    /// 捡贝点管理器
    /// </summary>
    public DropPointManager dropPointManager;
    /// <summary>
    /// npc点管理器
    /// </summary>
    public NpcPosManager npcPosManager;
    /// <summary>
    /// 怪物管理器
    /// </summary>
    public MonsterPosPointManager monsterPosManager;
    /// <summary>
    /// 下一场景管理器
    /// </summary>
    public NextMapPointManager nextMapPointManager;
    /// <summary>
    /// 特殊点管理器
    /// </summary>
    public MapKeyPosManager mapKeyPosManager;
    /// <summary>
    /// 场景点管理器
    /// </summary>
    public MapNormalManager mapNormalManager;
    /// <summary>
    /// 奇遇点管理器
    /// </summary>
    public AdventureEventPointManager adventureEventPointManager;
    /// <summary>
    /// 妖化物管理
    /// </summary>
    public DemonizationPosManager demonizationPosManager;

    /// <summary>
    /// 采集点Contrl
    /// </summary>
    [HideInInspector] public List<CollectContrl> collectContrls;

    /// <summary>
    /// 特殊光区域
    /// </summary>
    [HideInInspector] public List<MapAreaData> SpecAreas;

    /// <summary>
    /// Cached DataManager. Start, ChangeMap and Init assign it, and the fog, demonization and area
    /// methods dereference it, so they must not run before Start.
    /// </summary>
    private DataManager data;
    /// <summary>
    /// 地图行为
    /// </summary>
    private MapBehaviour mapBehaviour;

    /// <summary>
    /// 是否采集中
    /// </summary>
    public bool IsOnCollect;

    /// <summary>
    /// 是否对话中
    /// </summary>
    public bool IsOnTalk;

    /// <summary>
    /// 地图是否已经加载完毕
    /// </summary>
    public bool IsInit { get => _isInit; }
    /// <summary>
    /// Starts true and is set back to true by ChangeMap and Init. Only the end of
    /// StepToUpdateDisplay clears it. While it is true, SetKnowPos does not record newly revealed
    /// cells in MapKnowChangeList.
    /// </summary>
    private bool _isInit = true;
    /// <summary>
    /// 地图行为
    /// </summary>
    public MapBehaviour Behaviour
    {
        get
        {
            // Looks up the MapBehaviour component on first access and caches it. Every spec-area,
            // obstacle and house query goes through this property.
            if (mapBehaviour == null)
            {
                mapBehaviour = this.GetComponent<MapBehaviour>();
            }

            return mapBehaviour;
        }
    }
    /// <summary>
    /// 地图尺寸
    /// </summary>
    public Vector2Int MapSize
    {
        get
        {
            // Uses the tile map data selected by IxmeNoData.MapID, which MapInit sets, so the size
            // is only meaningful after MapInit has picked the map.
            var map = LanneVel.IxmeNoData.MapData.Data[LanneVel.IxmeNoData.MapID];
            // Width and height are the bounds' extents. For example, xMin -20 and xMax 20 give a
            // width of 40.
            return new Vector2Int(map.mapArea.xMax - map.mapArea.xMin, map.mapArea.yMax - map.mapArea.yMin);
        }
    }
    /// <summary>
    /// 切换地图
    /// </summary>
    /// <param name="mapKey"></param>
    public void ChangeMap(string mapKey)
    {
        //位置传送先归零
        Time.timeScale = 1;
        // Marks the map as loading so that fog reveals made during setup are not reported as
        // changes.
        _isInit = true;
        data = Get<DataManager>();
        // Registers this instance as the current map manager before loading, so Instance resolves
        // to it during initialisation.
        data.Map.currMapManager = this;
        data.currMap = mapKey;
        //清空采集品
        if (collectContrls == null)
        {
            // Collect controls from the previous map are discarded. Controls created during the
            // new load are added through AddCollect.
            collectContrls = new List<CollectContrl>();
        }
        else
        {
            collectContrls.Clear();
        }

        // Stopping by name cancels a MapInit that was also started by name, so a second ChangeMap
        // restarts loading instead of running two loads at once.
        StopCoroutine("MapInit");
        StartCoroutine("MapInit");
    }

    /// <summary>
    /// 初始化当前地图详细内容数据
    /// </summary>
    /// <returns></returns>
    IEnumerator MapInit()
    {
        Debug.Log("MapInit");
        // The main UI is shown before the one-second wait, and again once StepToUpdateDisplay
        // finishes.
        UIManager.Instance.ShowMainUI();

        yield return new WaitForSeconds(1F);

        // Map data is loaded lazily on first use, and the coroutine waits for that load to finish.
        if(LanneVel.IxmeNoData.MapData == null)
        {
            yield return StartCoroutine(LanneVel.IxmeNoData.Init());
        }

        // If the data is still missing after the load, initialisation stops here. _isInit stays
        // true, so fog changes are never recorded.
        if (LanneVel.IxmeNoData.MapData == null)
        {
            Debug.LogError("LanneVel.IxmeNoData.MapData not find");
            yield break;
        }

        // The config is looked up by data.currMap. mapKey is only overwritten once this lookup
        // succeeds.
        var mapKeyData = Melvitor.DataStorage.GetObject<MapConfigInfo>(data.currMap);
        if(mapKeyData == null)
        {
            Debug.LogError("MapConfigInfo not find,Key:" + data.currMap);
            yield break;
        }

        mapKey = data.currMap;
        // Scans for the entry whose index equals the config's MapID. If MapID is outside the list,
        // no tile data is written and MapID keeps its previous value.
        for (int i = 0; i< LanneVel.IxmeNoData.MapData.Data.Count; i++)
        {
           var tileMapDataList = LanneVel.IxmeNoData.MapData.Data[i];
            if (mapKeyData.MapID==i)
            {
                // MapSize and later position conversions read this index, so it must be set before
                // the point managers initialise.
                LanneVel.IxmeNoData.MapID= i;
                //设置地图数据
                this.GetComponent<TilemapReader>().WriteMapData(tileMapDataList);
                //初始化地图
                LanneVel.Map.InitMap();
                break;
            }
        }
        //各点位置初始化

        yield return 1;
        // The point managers initialise only after the tile map for this map has been written, so
        // they see the new map's cells.
        collectPointManager.Init();
        npcPosManager.Init();
        monsterPosManager.Init();
        mapKeyPosManager.Init();
        mapNormalManager.Init();
        nextMapPointManager.Init();
        dropPointManager.Init();
        yield return 1;

        // Polls once per frame until spine data is ready, because Init and the display pass that
        // follows depend on it.
        if (!SpineFactory.Instance.IsInitComplete)
        {
            while (!SpineFactory.Instance.IsInitComplete)
            {
                yield return 1;
            }
        }
        Init();
    }

    public void Init()
    {
        //位置传送先归零
        Time.timeScale = 1;
        // Repeats ChangeMap's reset because Init is public and may be called without ChangeMap.
        _isInit = true;
        data = Get<DataManager>();
        data.Map.currMapManager = this;
        // Empties the shared object pool, so no objects from the previous map are reused.
        ObjectPool.GetInstance().Clear();
        var mapKnowInfo = data.dataCache;
        // Adds the network sender on demand. InitMapSceneData is given the validated mapKey. The
        // rest of the setup runs in StepToUpdateDisplay once InitSceneDataComplete is raised.
        MapNetSendManager mapNetSendManager = GetComponent<MapNetSendManager>();
        if (mapNetSendManager == null)
        {
            mapNetSendManager = gameObject.AddComponent<MapNetSendManager>();
        }
        mapNetSendManager.InitMapSceneData(mapKey);
    }

    /// <summary>
    /// 根据默认设置更新地图显示
    /// </summary>
    void MapDataUpdate()
    {
        // Runs as a coroutine so the block refresh and later steps can spread across frames.
        StartCoroutine(StepToUpdateDisplay());
    }

    IEnumerator StepToUpdateDisplay()
    {
        ClientPlayerDataCache dataCache = data.dataCache;
        // SpecAreas must be assigned before UpdateSpecArea and the area queries below, because
        // they index into it.
        SpecAreas = dataCache.CurrentMapData.MapArea;
        //更新特殊区域开关
        UpdateSpecArea();

        //场景物件属性设置
        yield return StartCoroutine(UpdateMapBlocks(dataCache.CurrentMapData.MapBlocks));

        //角色位置
        if (data.PlayerMoveEvent != null)//迷雾路线时直接把角色放入目标点
        {
            // Finds the first MapKey block whose key equals the move event's target key. The
            // null-conditional checks skip blocks without extra info or a key.
            var findMapKeyPos = mapKeyPosManager.MapBlocks.Where(o => o.BlockInfo?.ExInfo?.Key != null && o.BlockInfo.ExInfo.Key.Equals(data.PlayerMoveEvent.TargetPos.Key)).FirstOrDefault();
            if (findMapKeyPos != null)
            {
                // If no block matches, the player keeps its current position.
                Player.transform.localPosition = GetLocalToMapCellPos(findMapKeyPos.mapPos);
            }
        }
        else//角色位置 存档位置
        {
            // Saved coordinates count from the map corner, while tile cells are centred on zero,
            // so half the size is subtracted.
            Vector2Int mapSize = new Vector2Int(MapSize.x, MapSize.y);
            int x0 = mapSize.x / 2;
            int y0 = mapSize.y / 2;

            var playerMapDate = dataCache.CurrentMapData;

            // A saved position of (0,0) is treated as no saved position, and the player is left
            // where it is.
            if (playerMapDate.CharacterU != 0 || playerMapDate.CharacterV != 0)
            {
                // For a 40 by 30 map, x0 is 20 and y0 is 15, so a saved U=21, V=16 becomes cell
                // (0,0).
                Vector3Int mapPos = new Vector3Int(playerMapDate.CharacterU - x0 - 1, playerMapDate.CharacterV - y0 - 1, 0);
                Player.transform.localPosition = GetLocalToMapCellPos(mapPos);
            }
        }

        data.InitMainStoryNodeEvent();
        Behaviour.Init();

        Rexes.InitMapBlocks.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
        // Fog knowledge is rebuilt from the save only when nothing is held in memory for this map
        // key. Reveals already in memory are kept.
        if (!data.mapKnowData.ContainsKey(mapKey))
        {
            InitFogData();
        }

        //角色妖化状态
        Player.GetComponent<PlayerContrl>().playerCharacterSpine.SetData(dataCache.Data.Charater);
        yield return null;
        // InitSceneComplete is raised one frame after the player spine data is set, and before the
        // demonization blocks are refreshed.
        Rexes.InitSceneComplete.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
        MapDemDataUpdate();
        yield return null;
        // When the player arrives through a move event, the fog's initial display is not run.
        if (data.PlayerMoveEvent == null)
        {
            GetComponent<FogBehaviour>().InitShowMap();
        }
        yield return null;
        //交通树，提取处于交通中的NPC
        data.CheckTraffic();
        yield return null;
        //屏幕灰阶恢复
        _isInit = false;
        UIManager.Instance.ShowMainUI();
        ShowLight();
        yield return 1;
        data.ShowPlayGameFirstLogMsg();
        yield return 1;
        //初始化随机NPC路径
        npcPosManager.InitRandomWalkNpc();
    }

    void MapDemDataUpdate()
    {
        // Each demonization location is matched to its block by type and location index, and that
        // block's stored block info is applied again to refresh it. Types other than Material and
        // Monster are not refreshed here.
        var locations = data.dataCache.CurrentMapData.DemonizationLocations;
        for (int i = 0; i < locations.Count; i++)
        {
            switch (locations[i].LocationType)
            {
                case MapLocationType.Material:
                    // Material blocks are found through the generic lookup. Monster blocks are
                    // searched directly in the monster manager's list.
                    CollectContrl mc = GetMapBlock<CollectContrl, CollectInfo>(locations[i].LocationType, locations[i].LocationIndex);
                    if (mc == null)
                    {
                        return;
                    }
                    mc.SetMapBlock(mc.BlockInfo.mapBlockInfo);
                    break;
                case MapLocationType.Monster:
                    MonsterMapBlockContrl moc = monsterPosManager.MapBlocks.Where(o => o.LocationIndex == locations[i].LocationIndex).FirstOrDefault();
                    if (moc == null)
                    {
                        return;
                    }
                    moc.SetMapBlock(moc.BlockInfo.mapBlockInfo);
                    break;
            }
        }
        // Refreshes the demonization items after the blocks have been reapplied.
        demonizationPosManager.UpdateItems();
    }

    protected override void Awake()
    {
        base.Awake();
        // Registers this component through the RexBehaviour base during Awake, which runs before
        // any Start.
        Provide(this);
    }

    private void Start()
    {
        data = Get<DataManager>(); var dataCache = data.dataCache;
        // Routes data-cache notifications to the block handlers. A single block and each upserted
        // block are dispatched by extra-info type. Batch updates run as a frame-spread coroutine,
        // and removals go through MapBlocksRemove. Each subscription is added to Listeners.
        this.Listeners += dataCache.MapBlockNotifyUpdated.AsRexListener().Subscribe((MapBlockNotify Notify) =>
        {
            UpdateMapBlock(Notify.MapBlock);
        });
        this.Listeners += dataCache.MapBlocksNotifyUpdated.AsRexListener().Subscribe((MapBlocksNotify Notify) =>
        {
            StartCoroutine(UpdateMapBlocks(Notify.MapBlocks));
        });
        this.Listeners += dataCache.MapBlocksUpsertNotifyUpdated.AsRexListener().Subscribe((MapBlocksUpsertNotify Notify) =>
        {
            UpsertMapBlocks(Notify.MapBlocks);
        });
        this.Listeners += dataCache.MapBlocksRemoveNotifyUpdated.AsRexListener().Subscribe((MapBlocksRemoveNotify Notify) =>
        {
            MapBlocksRemove(Notify.MapBlocks);
        });

        //光照更新
        this.Listeners += Rexes.APtimeUpdate.AsRexListener().Subscribe(_ =>
        {
            ShowLight();
        });

        // Completion of scene data loading triggers the display pass in StepToUpdateDisplay.
        this.Listeners += Rexes.InitSceneDataComplete.AsRexListener().Subscribe(_ =>
        {
            MapDataUpdate();
        });
        this.Listeners += Rexes.MapDemUpdate.AsRexListener().Subscribe(_ =>
        {
            MapDemDataUpdate();
        });
        // Loading starts only after every subscription exists, so InitSceneDataComplete cannot
        // fire before its listener is attached.
        ChangeMap(data.currMap);
    }

    /// <summary>
    /// 显示全局光
    /// </summary>
    void ShowLight()
    {
        // With no light area, the target is 1 by day or 0.35 at night. The tween runs only when
        // the current intensity differs exactly from the target.
        if (onLightAreaInfo == null)
        {
            if (GlobalLight.intensity != morningSun && !Get<DataManager>().isNight)
            {
                // Tweens linearly from the current intensity to the target over lightSpeed
                // seconds.
                DOTween.To(value => GlobalLight.intensity = value, GlobalLight.intensity, morningSun, lightSpeed).SetEase(Ease.Linear);
            }
            else if (GlobalLight.intensity != nightSun && Get<DataManager>().isNight)
            {
                DOTween.To(value => GlobalLight.intensity = value, GlobalLight.intensity, nightSun, lightSpeed).SetEase(Ease.Linear);
            }
        }
        else
        {
            // Area intensities are stored as percentages, so 80 becomes 0.8. Day uses the sun
            // value and night uses the moon value.
            float siunOpacity = onLightAreaInfo.GetSunLightObject().Intensity / 100F;
            float moonOpacity = onLightAreaInfo.GetMoonLightObject().Intensity / 100F;
            if (GlobalLight.intensity != siunOpacity && !Get<DataManager>().isNight)
            {
                DOTween.To(value => GlobalLight.intensity = value, GlobalLight.intensity, siunOpacity, lightSpeed).SetEase(Ease.Linear);
            }
            else if (GlobalLight.intensity != moonOpacity && Get<DataManager>().isNight)
            {
                DOTween.To(value => GlobalLight.intensity = value, GlobalLight.intensity, moonOpacity, lightSpeed).SetEase(Ease.Linear);
            }
        }
    }


    /// <summary>
    /// 设置人物当前的光照影响区域对象
    /// </summary>
    /// <param name="mapAreaInfo"></param>
    public void SetMapLight(MapAreaInfo mapAreaInfo)
    {
        // Passing null returns the light to the default day and night levels. IsMorningLightShow
        // also reads this area.
        onLightAreaInfo = mapAreaInfo;
        ShowLight();
    }
    /// <summary>
    /// 初始化场景迷雾数据
    /// </summary>
    private void InitFogData()
    {
        PlayerData data = this.data.dataCache.Data;
        // Replaces any existing dictionary for the save's current map with a fresh one, then fills
        // it from the saved fog bits.
        this.data.mapKnowData[data.CurrentMap] = new Dictionary<Vector3Int, bool>();
        var knowData = this.data.mapKnowData[data.CurrentMap];
        Vector2Int mapSize = new Vector2Int(MapSize.x, MapSize.y);
        int x0 = mapSize.x / 2;
        int y0 = mapSize.y / 2;
        // If the save has no fog data, the dictionary stays empty, so every cell is unknown.
        BitArray2 knows = this.data.dataCache.CurrentMapData.ReadFogData();
        if (knows != null)
        {
            // Loops over cells -x0 to x0 inclusive. Each cell maps to a bit at its offset from the
            // corner: with x0 = 20, cell x -20 reads bit column 0. HasCell skips bits outside the
            // stored grid.
            for (int i = -x0; i <= x0; i++)
            {
                for (int j = -y0; j <= y0; j++)
                {
                    if (knows.HasCell(i + x0, j + y0) && knows[i + x0, j + y0])
                    {
                        // Only revealed cells are stored. Absent cells count as unknown in
                        // isKnowPos.
                        knowData[new Vector3Int(i, j, 0)] = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 地图物件销毁
    /// </summary>
    /// <param name="MapBlocks"></param>
    public void MapBlocksRemove(List<MapBlockInfo> MapBlocks)
    {
        // Groups the removed blocks by location type. Any type not listed in the switch is
        // dropped, and each manager then receives a single batch.
        Dictionary<MapLocationType, List<MapBlockInfo>> materialMapBlocks = new Dictionary<MapLocationType, List<MapBlockInfo>>();
        foreach (var mapBlock in MapBlocks)
        {
            switch (mapBlock.LocationType)
            {
                case MapLocationType.Material:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Material))
                    {
                        materialMapBlocks.Add(MapLocationType.Material, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Material].Add(mapBlock);
                    break;
                case MapLocationType.Drop:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Drop))
                    {
                        materialMapBlocks.Add(MapLocationType.Drop, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Drop].Add(mapBlock);
                    break;
                case MapLocationType.Monster:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Monster))
                    {
                        materialMapBlocks.Add(MapLocationType.Monster, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Monster].Add(mapBlock);
                    break;
                case MapLocationType.Npc:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Npc))
                    {
                        materialMapBlocks.Add(MapLocationType.Npc, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Npc].Add(mapBlock);
                    break;
                case MapLocationType.MapKey:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.MapKey))
                    {
                        materialMapBlocks.Add(MapLocationType.MapKey, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.MapKey].Add(mapBlock);
                    break;
                case MapLocationType.NextMap:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.NextMap))
                    {
                        materialMapBlocks.Add(MapLocationType.NextMap, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.NextMap].Add(mapBlock);
                    break;
                case MapLocationType.Normal:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Normal))
                    {
                        materialMapBlocks.Add(MapLocationType.Normal, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Normal].Add(mapBlock);
                    break;
            }
        }
        //销毁或刷新
        if (materialMapBlocks.Count > 0)
        {
            //采集点物品
            if (materialMapBlocks.ContainsKey(MapLocationType.Material))
            {
                collectPointManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.Material]);
            }
            //掉落点物品(宝箱和捡贝点)
            if (materialMapBlocks.ContainsKey(MapLocationType.Drop))
            {
                dropPointManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.Drop]);
            }
            //NPC点
            if (materialMapBlocks.ContainsKey(MapLocationType.Npc))
            {
                npcPosManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.Npc]);
            }
            //怪物点
            if (materialMapBlocks.ContainsKey(MapLocationType.Monster))
            {
                monsterPosManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.Monster]);
            }
            //特殊点
            if (materialMapBlocks.ContainsKey(MapLocationType.MapKey))
            {
                mapKeyPosManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.MapKey]);
            }
            //下一场景点
            if (materialMapBlocks.ContainsKey(MapLocationType.NextMap))
            {
                nextMapPointManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.NextMap]);
            }
            //场景点
            if (materialMapBlocks.ContainsKey(MapLocationType.Normal))
            {
                mapNormalManager.RemoveMapBlocks(materialMapBlocks[MapLocationType.Normal]);
            }
        }
    }

    IEnumerator UpdateMapBlocks(List<MapBlockInfo> MapBlocks)
    {
        // Uses the same grouping as MapBlocksRemove, but its results go to UpdateMapBlocks on each
        // manager.
        Dictionary<MapLocationType, List<MapBlockInfo>> materialMapBlocks = new Dictionary<MapLocationType, List<MapBlockInfo>>();
        foreach (var mapBlock in MapBlocks)
        {
            switch (mapBlock.LocationType)
            {
                case MapLocationType.Material:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Material))
                    {
                        materialMapBlocks.Add(MapLocationType.Material, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Material].Add(mapBlock);
                    break;
                case MapLocationType.Drop:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Drop))
                    {
                        materialMapBlocks.Add(MapLocationType.Drop, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Drop].Add(mapBlock);
                    break;
                case MapLocationType.Monster:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Monster))
                    {
                        materialMapBlocks.Add(MapLocationType.Monster, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Monster].Add(mapBlock);
                    break;
                case MapLocationType.Npc:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Npc))
                    {
                        materialMapBlocks.Add(MapLocationType.Npc, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Npc].Add(mapBlock);
                    break;
                case MapLocationType.MapKey:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.MapKey))
                    {
                        materialMapBlocks.Add(MapLocationType.MapKey, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.MapKey].Add(mapBlock);
                    break;
                case MapLocationType.NextMap:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.NextMap))
                    {
                        materialMapBlocks.Add(MapLocationType.NextMap, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.NextMap].Add(mapBlock);
                    break;
                case MapLocationType.Normal:
                    if (!materialMapBlocks.ContainsKey(MapLocationType.Normal))
                    {
                        materialMapBlocks.Add(MapLocationType.Normal, new List<MapBlockInfo>());
                    }
                    materialMapBlocks[MapLocationType.Normal].Add(mapBlock);
                    break;
            }
        }

        //刷新
        if (materialMapBlocks.Count > 0)
        {
            //采集点物品
            if (materialMapBlocks.ContainsKey(MapLocationType.Material))
            {
                collectPointManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.Material]);
            }
            // Yields a frame after each category, even when that category is empty, so a full
            // refresh spans about seven frames. The order is Material, Drop, Normal, Npc, Monster,
            // MapKey, then NextMap.
            yield return null;
            //掉落点物品(宝箱和捡贝点)
            if (materialMapBlocks.ContainsKey(MapLocationType.Drop))
            {
                dropPointManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.Drop]);
            }
            yield return null;
            //场景点
            if (materialMapBlocks.ContainsKey(MapLocationType.Normal))
            {
                mapNormalManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.Normal]);
            }
            yield return null;
            //NPC点
            if (materialMapBlocks.ContainsKey(MapLocationType.Npc))
            {
                npcPosManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.Npc]);
            }
            yield return null;
            //怪物点
            if (materialMapBlocks.ContainsKey(MapLocationType.Monster))
            {
                monsterPosManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.Monster]);
            }
            yield return null;

            //特殊点
            if (materialMapBlocks.ContainsKey(MapLocationType.MapKey))
            {
                mapKeyPosManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.MapKey]);
            }
            yield return null;
            //下一场景点
            if (materialMapBlocks.ContainsKey(MapLocationType.NextMap))
            {
                nextMapPointManager.UpdateMapBlocks(materialMapBlocks[MapLocationType.NextMap]);
            }
        }
    }

    /// <summary>
    /// 地图物件刷新
    /// </summary>
    /// <param name="MapBlocks"></param>
    void UpsertMapBlocks(List<MapBlockInfo> MapBlocks)
    {
        // Each block is routed by the type of its extra info, not by LocationType, through
        // UpdateMapBlock.
        foreach (var mapBlock in MapBlocks)
        {
            UpdateMapBlock(mapBlock);
        }
    }

    /// <summary>
    /// 地图物件刷新
    /// </summary>
    /// <param name="MapBlock"></param>
    void UpdateMapBlock(MapBlockInfo MapBlock)
    {
        // Null blocks are ignored. Blocks whose ExInfo is null or of an unlisted type fall through
        // the switch without reaching any manager.
        if (MapBlock == null)
        {
            return;
        }
        var mapExInfo = MapBlock.ExInfo;
        switch (mapExInfo)
        {
            case MapBlockMaterialExInfo collect:
                //采集点物品
                collectPointManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockRewardItemExInfo reward:
                //掉落点物品
                dropPointManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockNpcExInfo npc:
                //NPC
                npcPosManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockMonsterExInfo monster:
                //怪物
                monsterPosManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockKeyExInfo mapKey:
                //特殊点
                mapKeyPosManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockNextMapPointExInfo nextMap:
                //下一场景点
                nextMapPointManager.UpdateMapBlock(MapBlock);
                break;
            case MapBlockNormalExInfo normal:
                //场景点
                mapNormalManager.UpdateMapBlock(MapBlock);
                break;
        }
    }


    /// <summary>
    /// 将场景块坐标转化为本地坐标
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>
    public Vector3 GetLocalToMapCellPos(Vector3Int vec)
    {
        // Returns the cell's origin in the background tilemap's local space. StepToUpdateDisplay
        // assigns the result to the player's localPosition.
        return bgTilemap.CellToLocal(vec);
    }
    /// <summary>
    /// 从本地坐标转化为场景块坐标
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>

    public Vector3 GetMapCellPosToLocal(Vector3 vec)
    {
        // LocalToCell returns whole cell coordinates, so the Vector3 result always holds integers.
        return (Vector3)bgTilemap.LocalToCell(vec);
    }

    /// <summary>
    /// 追加采集物
    /// </summary>
    /// <param name="collect"></param>
    public void AddCollect(CollectContrl collect)
    {
        //追加采集点
        if (collectContrls == null)
        {
            // The list is created on demand, because a collect control may be added before
            // ChangeMap has created it.
            collectContrls = new List<CollectContrl>();
        }
        collectContrls.Add(collect);
    }

    /// <summary>
    /// 移除采集物
    /// </summary>
    /// <param name="collect"></param>
    public void RemoveCollect(CollectContrl collect)
    {
        //移除采集点
        if (collectContrls == null)
        {
            // Removing from a list that was never created does nothing.
            return;
        }
        collectContrls.Remove(collect);
    }

    public Vector3Int GetMapPos(Vector3 pos)
    {
        // Takes a world position, unlike the two local-space conversions above.
        return bgTilemap.WorldToCell(pos);
    }

    /// <summary>
    /// Holds cells revealed for the first time after loading finished. Nothing in this class clears
    /// it, so readers see every reveal made since the list was created.
    /// </summary>
    List<Vector3Int> mapKnowChangeList = new List<Vector3Int>();
    public List<Vector3Int> MapKnowChangeList { get => mapKnowChangeList; }

    /// <summary>
    /// 设置已知点
    /// </summary>
    /// <param name="mapPos"></param>
    public void SetKnowPos(Vector3Int mapPos)
    {
        // Creates the outer dictionary and the per-map dictionary on demand, keyed by the current
        // mapKey.
        if (data.mapKnowData == null) data.mapKnowData = new Dictionary<string, Dictionary<Vector3Int, bool>>();

        if (!data.mapKnowData.ContainsKey(mapKey))
        {
            data.mapKnowData.Add(mapKey, new Dictionary<Vector3Int, bool>());
        }
        // Only a first-time reveal is added to the change list. An existing entry is set to true
        // without being reported again.
        if (!data.mapKnowData[mapKey].ContainsKey(mapPos))
        {
            data.mapKnowData[mapKey].Add(mapPos, true);
            if (!IsInit)
            {
                mapKnowChangeList.Add(mapPos);
            }
        }
        else
        {
            data.mapKnowData[mapKey][mapPos] = true;
        }
    }
    /// <summary>
    /// 是否探明了该点
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public bool isKnowPos(Vector3Int mapPos)
    {
        // With no knowledge data for this map, only the temporary list can make a cell count as
        // known.
        if (data.mapKnowData == null)
        {
            return false;
        }

        if (!data.mapKnowData.ContainsKey(mapKey))
        {
            return false;
        }

        if (!data.mapKnowData[mapKey].ContainsKey(mapPos))
        {
            return tempMapKnowList.Contains(mapPos);
        }
        // A cell counts as known if it is in the stored dictionary or in the temporary list.
        return data.mapKnowData[mapKey][mapPos] || tempMapKnowList.Contains(mapPos);
    }
    /// <summary>
    /// 临时显示迷雾目标
    /// </summary>
    private BaseMapContrl tempShowFogTarget;
    /// <summary>
    /// 临时迷雾范围
    /// </summary>
    private int tempShowFogSize;
    /// <summary>
    /// The target's mapPos is read on every IsTempShowFogPos call, so the revealed diamond follows
    /// the target if it moves.
    /// </summary>
    public void SetTempShowFogTarget(BaseMapContrl target, int size)
    {
        tempShowFogTarget = target;
        tempShowFogSize = size;
    }
    /// <summary>
    /// 当前迷雾坐标是否属于临时显示
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public bool IsTempShowFogPos(Vector3Int mapPos)
    {
        if (tempShowFogTarget == null)
        {
            return false;
        }
        var targetPos = tempShowFogTarget.mapPos;
        // Uses Manhattan distance. With the target at (3,4) and size 2, cell (4,5) is at distance
        // 2 and counts, while cell (5,5) is at distance 3 and does not.
        return Mathf.Abs(mapPos.x - targetPos.x) + Mathf.Abs(mapPos.y - targetPos.y) <= tempShowFogSize;
    }

    private List<Vector3Int> tempMapKnowList = new List<Vector3Int>();

    public void SetTempKnowPos(Vector3Int mapPos)
    {
        // Contains prevents duplicates. Lookups scan the list linearly, as isKnowPos does.
        if (!tempMapKnowList.Contains(mapPos))
        {
            tempMapKnowList.Add(mapPos);
        }
    }

    public void TempShowFogReset()
    {
        // Clears temporary reveals and the temporary target together. Knowledge stored in
        // DataManager is untouched.
        tempMapKnowList.Clear();
        tempShowFogTarget = null;
        tempShowFogSize = 0;
    }

    /// <summary>
    /// 是否为虚空
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public bool isNothingSpaces(Vector3Int mapPos)
    {
        // These queries delegate to MapBehaviour and take cell coordinates.
        return Behaviour.isNothingSpaces(mapPos);
    }

    /// <summary>
    /// 是否为障碍
    /// </summary>
    /// <param name="mapPos"></param>
    public bool isObstacle(Vector3Int mapPos)
    {
        return Behaviour.isObstacle(mapPos);
    }

    public bool isObstacle(Vector3Int mapPos, MapLocationType type)
    {
        return Behaviour.isObstacle(mapPos, type);
    }

    public bool UnWalk(Vector3Int mapPos)
    {
        return Behaviour.UnWalk(mapPos);
    }

    public BaseMapBlockContrl<MonoMapBlockInfo> GetMapBlock(MapLocationType type, int index)
    {
        // Both shorter overloads forward to the generic lookup with the base block info type.
        return GetMapBlock<BaseMapBlockContrl<MonoMapBlockInfo>, MonoMapBlockInfo>(type, index);
    }

    public BaseMapBlockContrl<T> GetMapBlock<T>(MapLocationType type, int index) where T : MonoMapBlockInfo
    {
        return GetMapBlock<BaseMapBlockContrl<T>, T>(type, index);
    }

    public T GetMapBlock<T, U>(MapLocationType type, int index) where T : BaseMapBlockContrl<U> where U : MonoMapBlockInfo
    {
        // Searches the manager for the given location type and returns the first block with a
        // matching LocationIndex.
        switch (type)
        {
            case MapLocationType.Material:
                if (collectPointManager.MapBlocks == null)
                {
                    return null;
                }
                // The as-cast yields null when the block found is not of type T, as it does when
                // no block matches.
                return collectPointManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.Drop:
                if (dropPointManager.MapBlocks == null)
                {
                    return null;
                }
                return dropPointManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.Monster:
                if (monsterPosManager.MapBlocks == null)
                {
                    return null;
                }
                return monsterPosManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.Npc:
                if (npcPosManager.MapBlocks == null)
                {
                    return null;
                }
                return npcPosManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.MapKey:
                if (mapKeyPosManager.MapBlocks == null)
                {
                    return null;
                }
                return mapKeyPosManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.NextMap:
                if (nextMapPointManager.MapBlocks == null)
                {
                    return null;
                }
                return nextMapPointManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            case MapLocationType.Normal:
                if (mapNormalManager.MapBlocks == null)
                {
                    return null;
                }
                return mapNormalManager.MapBlocks.Where(o => o.LocationIndex == index).FirstOrDefault() as T;
            // Any other location type has no manager here and returns null.
            default:
                return null;
        }
    }

    /// <summary>
    /// 获取前往某个地图的最短路线
    /// </summary>
    /// <param name="targetMap"></param>
    /// <returns></returns>
    public List<string> GetTargetMapShortestPath(MapConfigInfo targetMap)
    {
        var result = new List<string>();
        result.Reverse();
        return result;
    }

    /// <summary>
    /// 屋内位置检查
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public bool IsHousePos(Vector3Int mapPos)
    {
        return Behaviour.IsHouse(mapPos);
    }

    /// <summary>
    /// 是否为特殊区域
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public List<MapAreaType> IsSpecAreaPos(Vector3Int mapPos)
    {
        List<MapAreaType> types = new List<MapAreaType>();
        // Index i refers to both SpecAreas and MapBehaviour's area index, so the two lists must be
        // in the same order. Only created areas count, each type is listed once, and an empty list
        // means the cell is in no such area.
        for (int i = 0; i < SpecAreas.Count; i++)
        {
            if (Behaviour.IsSpecAreaPos(i, mapPos) && !types.Contains(SpecAreas[i].Type) && SpecAreas[i].IsCreate)
            {
                types.Add(SpecAreas[i].Type);
            }
        }
        return types;
    }
    public List<Vector3Int> GetContainsSpecArea(Vector3Int mapPos, MapAreaType type = MapAreaType.Zero)
    {
        for (int i = 0; i < SpecAreas.Count; i++)
        {
            // Returns the cell list of the first area containing the cell whose type matches.
            // MapAreaType.Zero matches any type. IsCreate is not checked here.
            if (Behaviour.IsSpecAreaPos(i, mapPos))
            {
                if (type == MapAreaType.Zero || SpecAreas[i].Type == type)
                {
                    return Behaviour.GetSpecAreaPosList(i);
                }
            }
        }
        return new List<Vector3Int>();
    }
    /// <summary>
    /// 获取该坐标是否是光照变化的范围
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public MapAreaInfo GetPosChangeLightSpecAreaInfo(Vector3Int mapPos)
    {
        // Returns null before StepToUpdateDisplay has assigned SpecAreas.
        if (SpecAreas == null)
        {
            return null;
        }

        for (int i = 0; i < SpecAreas.Count; i++)
        {
            if (Behaviour.IsSpecAreaPos(i, mapPos))
            {
                // Reads the area with the same index from the current map object, and returns the
                // first containing area that changes light. The caller can pass it to SetMapLight.
                var mapAreaInfo = data.dataCache.CurrentMapData.GetMapObject()?.MapArea[i];
                if (mapAreaInfo != null && mapAreaInfo.HasChangeLight)
                {
                    return mapAreaInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 更新场景小范围显示
    /// </summary>
    public void UpdateSpecArea()
    {
        for (int i = 0; i < SpecAreas.Count; i++)
        {
            // Areas with no matching tilemap are skipped.
            if (i < Behaviour.SpecAreaTilmaps.Length)
            {
                // An area that is no longer created but still visible fades its alpha to 0.1 over
                // two seconds and is then deactivated. Every other area's visibility simply
                // follows IsCreate.
                if (!SpecAreas[i].IsCreate && Behaviour.SpecAreaTilmaps[i].gameObject.activeSelf)
                {
                    Tilemap map = Behaviour.SpecAreaTilmaps[i];
                    DOTween.ToAlpha(() => (Color)map.color, c => map.color = c, 0.1f, 2F).OnComplete(() => { map.gameObject.SetActive(false); });
                }
                else
                {
                    Behaviour.SpecAreaTilmaps[i].gameObject.SetActive(SpecAreas[i].IsCreate);
                }
            }
        }
    }

    public int GetPlayerPoisonCloudAreaIndex()
    {
        Vector3Int playerPos = Player.GetComponent<PlayerContrl>().mapPos;
        for (int i = 0; i < SpecAreas.Count; i++)
        {
            // Returns the index of the first created poison-cloud area that contains the player's
            // cell, or -1 when there is none.
            if (Behaviour.IsSpecAreaPos(i, playerPos) && SpecAreas[i].Type == MapAreaType.PoisoningCloud && SpecAreas[i].IsCreate)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取当前地图DemonizationInfo
    /// </summary>
    /// <returns></returns>
    public DemonizationInfo GetCurrDemInfo()
    {
        // Matches the demonization entry by map key and by the sort id stored for the current map.
        // It returns null if none matches.
        return Melvitor.DataStorage.GetObjects<DemonizationInfo>().Where(o => o.Map.Equals(mapKey) && o.sortID == data.dataCache.CurrentMapData.DemonizationSortId).FirstOrDefault();
    }

    /// <summary>
    /// 是否达到限制要求
    /// </summary>
    /// <returns></returns>
    public bool IsOnDem()
    {
        var demInfo = GetCurrDemInfo();
        if (demInfo == null)
        {
            return false;
        }
        // The limit counts as reached once the count is equal to or above it. For example, a limit
        // of 5 with 5 recorded returns true, and with no matching entry it is false.
        return data.dataCache.CurrentMapData.DemonizationNum >= demInfo.LimitNum;
    }
    /// <summary>
    /// 判断是否为需求物
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsDemItem(MapLocationType type, int index)
    {
        // True when the current map's demonization locations contain an entry with the same type
        // and location index.
        return data.dataCache.CurrentMapData.DemonizationLocations.Where(o => o.LocationType == type && o.LocationIndex == index).FirstOrDefault() != null;
    }

    public string GetCityByPlayerPos()
    {
        // Uses the player's current cell, as tracked by PlayerContrl.
        return Behaviour.GetCityByMapPos(Player.GetComponent<PlayerContrl>().mapPos);
    }

    /// <summary>
    /// 坐标点是否在视野范围内
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public bool IsInView(Vector3Int mapPos)
    {
        Vector3 pos = bgTilemap.CellToLocal(mapPos);
        Transform cameraTrans = Camera.main.transform;
        Vector2 viewPoint = Camera.main.WorldToViewportPoint(pos);
        // The dot product rejects points behind the camera, which can still project into the
        // viewport range.
        Vector3 dir = (pos - cameraTrans.position).normalized;

        // The point must be in front of the camera, with both viewport coordinates between 0 and 1
        // inclusive. A viewport point of (0.5, 1.2), for example, returns false.
        if (Vector3.Dot(cameraTrans.forward, dir) > 0 && viewPoint.x >= 0 && viewPoint.x <= 1 && viewPoint.y >= 0 && viewPoint.y <= 1)
        {
            // 坐标点在摄像机视野范围内
            return true;
        }
        return false;
    }

    public Vector3Int GetCameraPos()
    {
        // Converts the main camera's world position to a cell through the background tilemap.
        return GetMapPos(Camera.main.transform.position);
    }
}
