/*
 * Keeps on-screen markers pointing at the targets of the quests the player is tracking. Each
 * frame, Update hands a refresh to TickMgr. The refresh gives each tracked quest one marker slot
 * and resolves a target map cell for it. That target comes from the first unfinished quest
 * condition, or from the submission target once the quest is completed but not yet rewarded. A
 * target on another map is replaced by the transition point toward that map, and
 * Vector3Int.forward serves as the "no position" value that hides a marker. A visible target gets
 * a marker placed over it; an off-view target gets a marker pinned to a screen edge along the
 * player-to-target line and rotated toward it. The isNpc and ishalf fields are set by the target
 * resolvers and read afterwards by UpdateQuestTrace, so they must be set before it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Models.QuestModels;

public class QuestTraceBehaviour : RexBehaviour
{
    public RectTransform CanvasRect;
    public GameObject[] QuestTraces;
    public Sprite MainPointSpr;
    public Sprite OtherPointSpr;
    public GameObject[] QuestTracesEff;
    /// <summary>
    /// Set by the resolvers when the target is an NPC; it shifts the in-view marker above the NPC.
    /// </summary>
    bool isNpc = false;
    bool ishalf = false;
    private void Update()
    {
        // The work runs inside a callback registered with TickMgr on each Update, not directly in
        // Update.
        Get<TickMgr>().AddTick(() =>
        {
            var mapManager = MapManager.Instance;
            // The refresh is skipped while there is no MapManager instance or while its IsInit
            // flag is set.
            if (mapManager == null || mapManager.IsInit)
            {
                return;
            }
            var questTraceList = Get<DataManager>().GetQuestTraceList();
            for (int i = 0; i < QuestTraces.Length; i++)
            {
                var trace = QuestTraces[i];
                // Slot i is active exactly when there is an i-th tracked quest. SetActive is
                // called only when that state changes, and quests beyond the number of slots get
                // no marker.
                if (trace.activeSelf != i < questTraceList.Count)
                {
                    trace.SetActive(i < questTraceList.Count);
                }
                if (trace.activeSelf)
                {
                    // The call may still hide this slot or drop the quest from tracking if no
                    // target can be resolved.
                    UpdateQuestTraceTarget(trace, questTraceList[i], i);
                }
            }
        });
    }
    void UpdateQuestTraceTarget(GameObject questTrace,PlayerQuest quest, int index)
    {
        var mapManager = Get<MapManager>();
        isNpc = false;
        // A completed quest points at where it is handed in. Once it is rewarded, it stops being
        // tracked.
        if (quest.GetIsCompleted())
        {
            if (!quest.IsGetReward)
            {
                UpdateSubmissionTarget(questTrace, quest, index);
            }
            else
            {
                Get<DataManager>().RemoveQuestTrace(quest);
            }
            return;
        }
        var items = quest.GetQuestObject().Items;
        QuestConditionItem item = null;
        // Picks the first condition whose progress entry exists and is not completed. Failing
        // that, it picks the first condition with no progress entry at all. For example, with
        // three conditions and two completed progress entries, items[2] is chosen; with null
        // progress, items[0] is chosen.
        for (int i = 0; i < items.Count; i++)
        {
            if (quest.Progress != null && quest.Progress.Count > i)
            {
                if (!quest.Progress[i].Completed)
                {
                    item = items[i];
                    break;
                }
            }
            else if (item == null && (quest.Progress == null || quest.Progress.Count <= i))
            {
                item = items[i];
            }
        }
        if (item != null)
        {
            string mapKey = "";
            var pos = Vector3Int.forward;
            var isNeedEffect = false;
            ishalf = true;
            // Only the item's first condition decides the target map and whether the effect is
            // shown.
            switch (item.Conditions[0])
            {
                case ConditionCollect collect:
                    isNeedEffect = collect.IsNeedEffect;
                    mapKey = collect.TargetMap;
                    break;
                case ConditionMoveTo moveTo:
                    isNeedEffect = moveTo.IsNeedEffect;
                    mapKey = moveTo.TargetMap;
                    break;
                case ConditionHuting huting:
                    isNeedEffect = huting.IsNeedEffect;
                    mapKey = huting.TargetMap;
                    break;
                case ConditionKillMonster kill:
                    isNeedEffect = kill.IsNeedEffect;
                    mapKey = kill.TargetMap;
                    break;
                case ConditionMonsterReward reward:
                    isNeedEffect = reward.IsNeedEffect;
                    mapKey = reward.TargetMap;
                    break;
                case ConditionTalkToNpc talkToNpc:
                    isNeedEffect = talkToNpc.IsNeedEffect;
                    mapKey = talkToNpc.TargetNpc.TargetMap;
                    ishalf = true;
                    break;
                // These condition types have no place on the map to point at, so the marker is
                // hidden and nothing else is done.
                case ConditionCombo _:
                case ConditionSoldItem _:
                case ConditionUseItem _:
                case ConditionUnlockTalent _:
                case ConditionBugItem _:
                case ConditionKeyValue _:
                case ConditionCharacterLv _:
                    isNeedEffect = false;
                    questTrace.SetActive(false);
                    return;
                default:
                    break;
            }
            // A target on a different map is replaced by the exit point on the current map that
            // leads toward it.
            if (!mapKey.Equals(mapManager.mapKey))
            {
                pos = GetOtherMapPointPos(mapKey);
            }
            else
            {
                switch (item.Conditions[0])
                {
                    case ConditionCollect collect:
                        pos = mapManager.collectPointManager.GetTargetMaterialShortestPos(collect.TargetCollect);
                        break;
                    case ConditionMoveTo moveTo:
                        var moveTargetPos = mapManager.mapKeyPosManager.GetTargetPos(moveTo.TargetPos);
                        if (moveTargetPos == null)
                        {
                            break;
                        }
                        pos = moveTargetPos.mapPos;
                        break;
                    case ConditionHuting huting:
                        pos = mapManager.monsterPosManager.GetTargetMonsterShortestPos(huting.TargetMonster);
                        break;
                    case ConditionCombo _:
                        pos = Vector3Int.forward;
                        break;
                    // Kill and monster-reward conditions on the current map resolve to the "no
                    // position" value, so their marker is hidden below.
                    case ConditionKillMonster kill:
                        pos = Vector3Int.forward;
                        break;
                    case ConditionMonsterReward reward:
                        pos = Vector3Int.forward;
                        break;
                    case ConditionTalkToNpc talkToNpc:
                        // An explicit position key on the NPC definition takes priority over
                        // looking up where the NPC itself is placed.
                        var key = talkToNpc.TargetNpc.Pos.Key;
                        isNpc = true;
                        if (key != null && key.Length > 0)
                        {
                            var mapKeyPos = mapManager.mapKeyPosManager.GetTargetPos(key);
                            if (mapKeyPos != null)
                            {
                                pos = mapKeyPos.mapPos;
                            }
                        }
                        else
                        {
                            var n = mapManager.npcPosManager.GetTargetNpc(talkToNpc.TargetNpc.Npc);
                            if (n != null)
                            {
                                pos = n.mapPos;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // Vector3Int.forward means no target was found, so the marker is hidden rather than
            // drawn at a meaningless cell.
            if (pos.Equals(Vector3Int.forward))
            {
                questTrace.SetActive(false);
                return;
            }
            UpdateQuestTrace(quest, questTrace, pos, isNeedEffect, index);
        }
        else
        {
            questTrace.SetActive(false);
        }
    }
    /// <summary>
    /// Resolves the hand-in target for a completed but unrewarded quest, using the same map and
    /// sentinel rules as the condition path.
    /// </summary>
    void UpdateSubmissionTarget(GameObject questTrace, PlayerQuest quest, int index)
    {
        var mapManager = Get<MapManager>();
        //判断地图是否为当前地图
        string mapKey = "";
        bool isNeedEffect = false;
        ishalf = false;
        var pos = Vector3Int.forward;
        // Automatic submissions need no walk to a target, so the quest is dropped from tracking at
        // once.
        switch (quest.GetQuestObject().QuestSubmission)
        {
            case SubmissionAutoDialog autoDialog:
                Get<DataManager>().RemoveQuestTrace(quest);
                return;
            case SubmissionAuto autoSubmit:
                Get<DataManager>().RemoveQuestTrace(quest);
                return;
            case SubmissionMoveTo moveTo:
                isNeedEffect = moveTo.IsNeedEffect;
                mapKey = moveTo.TargetMap;
                break;
            case SubmissionNpc npc:
                isNeedEffect = npc.IsNeedEffect;
                mapKey = npc.TargetNpc.TargetMap;
                ishalf = true;
                break;
            default:
                break;
        }
        if (!mapKey.Equals(mapManager.mapKey))
        {
            pos = GetOtherMapPointPos(mapKey);
        }
        else
        {
            switch (quest.GetQuestObject().QuestSubmission)
            {
                case SubmissionMoveTo moveTo:
                    var targetPos = mapManager.mapKeyPosManager.GetTargetPos(moveTo.TargetPos);
                    if (targetPos == null)
                    {
                        break;
                    }
                    pos = targetPos.mapPos;
                    break;
                case SubmissionNpc npc:
                    var key = npc.TargetNpc.Pos.Key;
                    isNpc = true;
                    if (key != null && key.Length > 0)
                    {
                        var mapKeyPos = mapManager.mapKeyPosManager.GetTargetPos(key);
                        if (mapKeyPos != null)
                        {
                            pos = mapKeyPos.mapPos;
                        }
                    }
                    else
                    {
                        var n = mapManager.npcPosManager.GetTargetNpc(npc.TargetNpc.Npc);
                        if (n != null)
                        {
                            pos = n.mapPos;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        if (pos.Equals(Vector3Int.forward))
        {
            questTrace.SetActive(false);
            isNeedEffect = false;
            return;
        }
        else
        {
            UpdateQuestTrace(quest, questTrace, pos, isNeedEffect, index);
        }
    }
    /// <summary>
    /// Positions one marker for a resolved target cell, either over the target when it is in view
    /// or on a screen edge pointing toward it.
    /// </summary>
    void UpdateQuestTrace(PlayerQuest quest ,GameObject questTrace, Vector3Int targetPos, bool isNeedEffect, int index)
    {
        var mapManager = Get<MapManager>();
        // The player reference point is raised half a unit so that the edge direction starts from
        // roughly the body rather than the feet.
        Vector3 playerPos = mapManager.Player.transform.position + Vector3.up * 0.5f;
        if (IsInView(mapManager.GetLocalToMapCellPos(targetPos)))
        {
            var img = questTrace.GetComponent<Image>();
            img.sprite = quest.GetQuestObject().Type == QuestType.MainLine ? MainPointSpr : OtherPointSpr;
            // The marker sits one unit above the target cell. NPC targets get a further offset of
            // (-0.2, 0.45).
            Vector2 worldPos = mapManager.GetLocalToMapCellPos(targetPos) + Vector3.up * 1;
            
            if (isNpc)
            {
                worldPos += new Vector2(-0.2f, 0.45f);
            }
            Vector2 viewPos = Camera.main.WorldToViewportPoint(worldPos);
            RectTransform panelTrm = questTrace.transform.parent.GetComponent<RectTransform>();
            RectTransform posRectTrm = questTrace.GetComponent<RectTransform>();
            // Converts viewport 0..1 coordinates into the parent panel's size, adds a 10-unit x
            // offset, and moves the origin from the lower-left corner to the panel centre. For
            // example, viewport (0.5, 0.5) on an 800x600 panel gives (410, 300) - (400, 300) =
            // (10, 0).
            posRectTrm.anchoredPosition = new Vector2(viewPos.x * panelTrm.rect.width + 10f,
                   viewPos.y * panelTrm.rect.height) - new Vector2(panelTrm.rect.width / 2, panelTrm.rect.height / 2);
            questTrace.transform.up = Vector3.up;
            // The effect object is toggled only when its state differs.
            if (QuestTracesEff[index].activeInHierarchy != isNeedEffect) {
                QuestTracesEff[index].SetActive(isNeedEffect);
            }
            if (ishalf || targetPos.Equals(mapManager.GetMapPos(playerPos)))
            {
                img.color = Color.white;
            }
            else
            {
                img.color = Color.white;
            }
        }
        else
        {
            var img = questTrace.GetComponent<Image>();
            img.sprite = quest.GetQuestObject().Type == QuestType.MainLine ? MainPointSpr : OtherPointSpr;
            img.color = Color.white;
            QuestTracesEff[index].SetActive(false);
            Vector2 v3, v4;
            // Off view: the marker goes where the player-to-target line crosses the chosen screen
            // edge, scaled by 1/1.4 in local space.
            Vector3 pos = mapManager.GetLocalToMapCellPos(targetPos) + Vector3.up * 0.5f;
            GetV3AndV4(questTrace.GetComponent<Image>(), playerPos, pos, out v3, out v4);
            Vector2 result = CalculateCrossPoint(playerPos, pos, v3, v4);
            questTrace.transform.localPosition = result / 1.4f;
            var dir = pos - playerPos;
            // The marker's up axis is set opposite to the player-to-target direction.
            questTrace.transform.up = -dir.normalized;
        }
    }
    /// <summary>
    /// Finds the route from the current map to targetMap and returns the cell of the transition
    /// point leading to the route's second map. A null route, or one with a single entry, returns
    /// the "no position" value.
    /// </summary>
    Vector3Int GetOtherMapPointPos(string targetMap) 
    {
        var dataManager = Get<DataManager>();
        var currentMap = dataManager.dataCache.CurrentMapData.Map;
        var path = dataManager.Map.GetMapPath(currentMap, targetMap);
        if (path == null || path.Count <= 1)
        {
            return Vector3Int.forward;
        }

        var node = path[1];
        var nextMapPoint = dataManager.Map.currMapManager.nextMapPointManager;
        return nextMapPoint.GetTargetMapPointPos(node.mapId);
    }
    /// <summary>
    /// Chooses the screen edge line (v3 to v4) that the marker should sit on, from the screen-space
    /// direction from pos1 to pos2.
    /// </summary>
    void GetV3AndV4(Image labelUI_img, Vector3 pos1, Vector3 pos2, out Vector2 v3, out Vector2 v4)
    {
        Vector2 screenPos1 = Camera.main.WorldToScreenPoint(pos1);
        Vector2 dir = (Vector2)Camera.main.WorldToScreenPoint(pos2) - screenPos1;
        // Horizontal inset that narrows the usable width to a centred band as wide as the screen
        // is high. For example, at 1920x1080 the inset is 420, so the right edge line sits at
        // x=1500 and the left one at x=420.
        float x = (Screen.width - Screen.height) / 2f + 0;//修正值
        int y = 0;//修正值

        //------------------------------------X轴方向最长
        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
        {
            if (dir.x > 0)
            {
                //第一象限
                v3 = new Vector2(Screen.width - x, 0);
                v4 = new Vector2(Screen.width - x, Screen.height);
            }
            else
            {
                //第三象限
                v3 = new Vector2(0 + x, 0);
                v4 = new Vector2(0 + x, Screen.height);
            }
        }
        //------------------------------------Y轴方向最长
        else
        {
            if (dir.y > 0)
            {
                //第一象限
                v3 = new Vector2(0, Screen.height - y);
                v4 = new Vector2(Screen.width, Screen.height - y);
            }
            else
            {
                //第三象限
                v3 = new Vector2(0, y);
                v4 = new Vector2(Screen.width, y);
            }
        }
    }
    /// <summary>
    /// Intersects the screen-space line through v1 and v2 with the edge line v3-v4, clamps the
    /// result to the screen, and converts it into CanvasRect local coordinates.
    /// </summary>
    Vector2 CalculateCrossPoint(Vector3 v1, Vector3 v2, Vector2 v3, Vector2 v4)
    {
        v1 = Camera.main.WorldToScreenPoint(v1);
        v2 = Camera.main.WorldToScreenPoint(v2);
        float ax = 0;
        float bx = 0;
        float mx = 0;
        float nx = 0;
        Vector2 targetPos = Vector2.zero;
        //v1直线的斜率
        if (v1.x != v2.x)
        {
            ax = (v1.y - v2.y) / (v1.x - v2.x);
        }
        //v1的直线方程与Y轴的交点
        if (v1.y != v2.y)
        {
            bx = v1.y - (v1.x * (v1.y - v2.y) / (v1.x - v2.x));
        }
        //v2直线的斜率
        if (v3.x != v4.x)
        {
            mx = (v3.y - v4.y) / (v3.x - v4.x);
        }
        //v2的直线方程与Y轴的交点
        if (v3.y != v4.y)
        {
            nx = v3.y - (v3.x * (v3.y - v4.y) / (v3.x - v4.x));
        }

        //----------------斜率相同
        if ((ax == mx && bx == nx) || ax == mx)
        {
            var pos = v2 - v1;
            float px = Mathf.Clamp(pos.x, 0, Screen.width);
            float py = Mathf.Clamp(pos.y, 0, Screen.height);
            targetPos = new Vector2(px, py);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasRect, targetPos, Camera.main, out targetPos);
            return targetPos;
        }
        float x = 0;
        float y = 0;
        // On a vertical edge, the crossing is found by evaluating the sight line at the edge's x.
        // For example, with player (960, 540) and target (2000, 800), the slope is 0.25 and the
        // intercept is 300, so at x=1500 the crossing is y=675.
        if (v3.x == v4.x)
        {
            if (v3.x == 0)
            {
                x = 0;
                y = bx;
            }
            else
            {
                x = v3.x;
                y = x * ax + bx;
            }
        }
        else if (v3.y == v4.y)
        {
            if (v3.y == 0)
            {
                y = 0;
                x = (-bx) / ax;
            }
            else
            {
                y = v3.y;
                x = (y - bx) / ax;
            }
        }
        else
        {
            x = (nx - bx) / (ax - mx);
            y = ax * (nx - bx) / (ax - mx) + bx;
        }
        x = Mathf.Clamp(x, 0, Screen.width);
        y = Mathf.Clamp(y, 0, Screen.height);
        targetPos = new Vector2(x, y);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasRect, targetPos, Camera.main, out targetPos);//targetPos经过这次计算才相对于Canvas
        return targetPos;
    }
    /// <summary>
    /// True only when the point is in front of the camera and its viewport position lies in x
    /// 0..0.85 and y 0..0.8. Targets in the right and top margins therefore count as off view and
    /// get an edge marker.
    /// </summary>
    public bool IsInView(Vector3 worldPos)
    {
        var f = Camera.main.transform;
        Vector2 viewPos = Camera.main.WorldToViewportPoint(worldPos);
        Vector3 dir = (worldPos - f.position).normalized;
        float dot = Vector3.Dot(f.forward, dir);
        if (dot > 0 && viewPos.x >= 0 && viewPos.x <= 0.85f && viewPos.y >= 0 && viewPos.y <= 0.8f)
        {
            return true;
        }
        return false;
    }
}
