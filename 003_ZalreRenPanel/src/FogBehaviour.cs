/*
 * Draws a fog of war on the unknowMap tilemap around the player. Start subscribes to function-open
 * changes and fetches the data and map managers. InitShowMap must run once before ticks do any
 * work, because isInit stays true until it finishes. After that, each Update queues a tick that
 * refreshes the camera window and the player cell. The tick either fades the whole fog out once,
 * when the configured fog-open function is unlocked, or calls ShowMap to reveal cells near the
 * player. posDic caches cell vectors by an "x_y" key, and tempTiles caches faded tile assets by
 * colour.
 */
using System.Collections.Generic;
using ILRuntime.Runtime;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using Melvitor.UnityRex;
using UnityEngine.Tilemaps;
using DG.Tweening;

public class FogBehaviour : RexBehaviour
{
    public Tile halfTile;
    public Tile blackTile;
    public Tilemap fogMap;
    public Tilemap unknowMap;
    public PlayerContrl player;


    private Dictionary<string, Vector3Int> posDic = new Dictionary<string, Vector3Int>();
    private Vector3Int checkPoint;
    private Vector3Int cameraPoint;
    private int cameraViewSize;
    private MapManager mapSub;
    private DataManager dataManager;
    private int pX;
    private int pY;
    /// <summary>
    /// Returns 0 until Start has set mapSub. After that it is the player's FogLookAtSize, used as
    /// the Manhattan radius that is revealed around the player.
    /// </summary>
    public int changeSize { get { if (mapSub == null) { return 0; } return player.FogLookAtSize; } }

    /// <summary>
    /// Starts true and is cleared only at the end of InitShowMap, so ticks queued before then skip
    /// the reveal logic.
    /// </summary>
    private bool isInit = true;
    private bool isShowAll = false;
    bool isFogOpenFunc;
    Dictionary<Color, Tile> tempTiles = new Dictionary<Color, Tile>();
    void Start()
    {
        // Recomputes isFogOpenFunc whenever function-open points change, so a later tick can
        // switch from ShowMap to ShowAll.
        Listeners += Rexes.FuncOpenPointChanged.AsRexListener().Subscribe((o) =>
        {
            ChangeFogOpen();
        });
        dataManager =Get<DataManager>();
        mapSub = Get<MapManager>();
        isInit = true;
    }
    void Update()
    {
        Get<TickMgr>().AddTick(() => 
        {
            // Skips the tick if this component has been destroyed, or while mapSub reports IsInit.
            if (this == null || mapSub.IsInit)
            {
                return;
            }
            cameraPoint = mapSub.GetCameraPos();
            // Rounds the orthographic size up and doubles it. For example, 4.5 becomes 4, then 5,
            // then 10, so ShowMap scans a 21x21 square around cameraPoint.
            cameraViewSize = (int)Camera.main.orthographicSize;
            if (cameraViewSize < Camera.main.orthographicSize)
            {
                cameraViewSize += 1;
            }
            cameraViewSize *= 2;
            checkPoint = player.mapPos;
            if (!isInit)
            {
                if (mapSub.Config.FogOpenFunc != null && isFogOpenFunc)
                {
                    // isShowAll lets the full fade start only once. Until the function opens,
                    // ShowMap runs on every tick.
                    if (!isShowAll)
                    {
                        isShowAll = true;
                        ShowAll();
                    }
                }
                else
                {
                    ShowMap();
                }
            }
        });
    }

    public void InitShowMap()
    {
        checkPoint = mapSub.GetMapPos(player.transform.position);
        Vector2Int mapSize = new Vector2Int(mapSub.MapSize.x, mapSub.MapSize.y);
        // Half the map size plus one. For example, a width of 20 gives pX 11, so columns -11 to 11
        // are visited.
        pX = mapSize.x / 2 + 1;
        pY = mapSize.y / 2 + 1;
        Vector2Int p_Pos = new Vector2Int(checkPoint.x, checkPoint.y);
        posDic.Clear();
        for (int i = -pX; i <= pX; i++)
        {
            for (int j = -pY; j <= pY; j++)
            {
                Vector3Int tempPos = new Vector3Int(i, j, 0);
                string key = string.Format("{0}_{1}", i, j);
                if (!posDic.ContainsKey(key))
                {
                    posDic.Add(key, tempPos);
                }
                // The Manhattan distance test. With the player at (2,3) and changeSize 3, cell
                // (4,4) gives 2+1=3, so the cell is shown and recorded as known.
                bool isShow = Mathf.Abs(i - p_Pos.x) + Mathf.Abs(j - p_Pos.y) <= changeSize || mapSub.isKnowPos(tempPos);
                if (isShow)
                {
                    mapSub.SetKnowPos(tempPos);
                    unknowMap.SetTile(tempPos, null);
                }
                else
                {
                    // Sets a black tile only on empty cells, so any tile already present is left
                    // unchanged.
                    if (unknowMap.GetTile(tempPos) == null)
                    {
                        unknowMap.SetTile(tempPos, blackTile);
                    }
                }
            }
        }      
        ChangeFogOpen();
        // Resetting isShowAll after a re-init allows ShowAll to fire again.
        isShowAll = false;
        isInit = false;
    }
    void ChangeFogOpen()
    {
        // True only when the config's fog-open object exists and its function point is reported
        // open.
        isFogOpenFunc = mapSub.Config.GetFogOpenFuncObject() != null && dataManager.functionOpenMgr.GetFuncOpenPointState(mapSub.Config.FogOpenFunc);
    }
    void ShowMap()
    {
        for (int i = cameraPoint.x - cameraViewSize; i <= cameraPoint.x + cameraViewSize; i++)
        {
            for (int j = cameraPoint.y - cameraViewSize; j <= cameraPoint.y + cameraViewSize; j++)
            {
                string key = string.Format("{0}_{1}", i, j);
                Vector3Int tempPos = posDic.ContainsKey(key) ? posDic[key] : new Vector3Int(i, j, 0);
                if (!posDic.ContainsKey(key))
                {
                    posDic.Add(key, tempPos);
                }
                bool isShow = Mathf.Abs(i - checkPoint.x) + Mathf.Abs(j - checkPoint.y) <= changeSize || mapSub.isKnowPos(tempPos);
                if (isShow)
                {
                    // Known cells are skipped, so each cell starts one fade. It is marked known
                    // straight after the fade starts, so later ticks do not restart the tween
                    // while it is still running.
                    if (!mapSub.isKnowPos(tempPos))
                    {
                        Tile tile = unknowMap.GetTile<Tile>(tempPos);
                        if (tile != null)
                        {
                            var temColor = tile.color;
                            var tempTile = GetNewTile(temColor);
                            // Tweens alpha to 0 over temColor.a*2 seconds, so alpha 0.5 takes 1
                            // second. Each step sets a cached tile of the current colour with the
                            // original sprite. On completion the cell is cleared.
                            DOTween.ToAlpha(() => temColor, x =>
                            {
                                temColor = x;
                                tempTile = GetNewTile(temColor);
                                tempTile.color = temColor;
                                tempTile.sprite = tile.sprite;
                                unknowMap.SetTile(tempPos, tempTile);
                            }, 0, temColor.a * 2).OnComplete(() =>
                            {
                                unknowMap.SetTile(tempPos, null);
                            });
                        }
                        mapSub.SetKnowPos(tempPos);
                    }
                }
                else
                {
                    // Cells outside the radius that mapSub flags as temporarily visible fade the
                    // same way, but are recorded through SetTempKnowPos rather than SetKnowPos.
                    if (mapSub.IsTempShowFogPos(tempPos))
                    {
                        if (!mapSub.isKnowPos(tempPos))
                        {
                            Tile tile = unknowMap.GetTile<Tile>(tempPos);
                            if (tile != null)
                            {
                                var temColor = tile.color;
                                var tempTile = GetNewTile(temColor);
                                DOTween.ToAlpha(() => temColor, x =>
                                {
                                    temColor = x;
                                    tempTile = GetNewTile(temColor);
                                    tempTile.color = temColor;
                                    tempTile.sprite = tile.sprite;
                                    unknowMap.SetTile(tempPos, tempTile);
                                }, 0, temColor.a * 2).OnComplete(() =>
                                {
                                    unknowMap.SetTile(tempPos, null);
                                });
                            }
                            mapSub.SetTempKnowPos(tempPos);
                        }
                    }
                    else
                    {
                        if (unknowMap.GetTile(tempPos) == null)
                        {
                            unknowMap.SetTile(tempPos, blackTile);
                        }
                    }
                }
            }
        }                     
    }

    void ShowAll()
    {
        // Fades the alpha of the whole tilemap's colour rather than individual tiles, then
        // deactivates the tilemap object when the fade completes.
        var temColor = unknowMap.color;
        var tempTile = GetNewTile(temColor);
        DOTween.ToAlpha(() => temColor, x =>
        {
            temColor = x;
            unknowMap.color = temColor;
        }, 0, temColor.a * 2).OnComplete(() =>
        {
            unknowMap.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// One Tile asset is cached for each distinct 8-bit colour, so fade steps share instances instead of
    /// creating a new one on every tween update.
    /// </summary>
    Tile GetNewTile(Color color)
    {
        // Converting to Color32 quantises each channel to 8 bits, so tween steps with nearly equal
        // alpha map to the same dictionary key and reuse one tile.
        color = (Color32)color;
        if (!tempTiles.ContainsKey(color))
        {
            tempTiles.Add(color, ScriptableObject.CreateInstance("Tile") as Tile);
            tempTiles[color].color = color;
        }
        return tempTiles[color];
    }
}
