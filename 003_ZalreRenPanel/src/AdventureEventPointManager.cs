/*
 * Shows the current map's adventure events as point objects and keeps an index of them by map
 * position. A refresh signal rebuilds every point from the cached event list. An AP-time signal
 * finds shown events that have run past their show time, asks the server to remove them, stores
 * the returned list and fires the refresh signal, so a removal ends in a full rebuild. Lookups by
 * tile position read the index built during that rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

using ZalreRen.ClientHelper;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.Models.QuestModels;

public class AdventureEventPointManager : RexBehaviour
{
    public GameObject AdventureEventPointObj;
    private List<AdventureEventPoint> adventureEventPoints = new List<AdventureEventPoint>();
    private Dictionary<Vector3Int, AdventureEventPoint> posDic = new Dictionary<Vector3Int, AdventureEventPoint>();

    protected override void Awake()
    {
        base.Awake();

        // Any broadcast of UpdateAdventureEvents rebuilds all points, including the one
        // UpdateApTime fires after a removal.
        Listeners += Rexes.UpdateAdventureEvents.AsRexListener().Subscribe(_ => RefreshPoints());
        Listeners += Rexes.APtimeUpdate.AsRexListener().Subscribe(_ => UpdateApTime());
    }
    public void RefreshPoints()
    {
        ClearPoints();
        CreatrePoints();
    }

    private void ClearPoints()
    {
        posDic.Clear();
        // Walks backward so each RemoveAt leaves the entries still to visit at their indices.
        for(int i = adventureEventPoints.Count - 1; i >= 0; i--)
        {
            var obj = adventureEventPoints[i].gameObject;
            adventureEventPoints.RemoveAt(i);
            GameObject.Destroy(obj);
        }
    }

    private void CreatrePoints()
    {
        var dataManager = Get<DataManager>();
        var events = dataManager.dataCache.Data.CurrAdventureEvent;
        for(int i = 0;i < events.Count; i++)
        {
            GameObject obj = Instantiate(AdventureEventPointObj, this.transform, false);
            var apPoint = obj.GetComponent<AdventureEventPoint>();
            apPoint.SetData(events[i]);
            // Info is only known after SetData, so the object is created first. It is then
            // discarded when Info is null or the trigger map differs from the current map.
            if (apPoint.Info == null || !apPoint.Info.TriggerPoint.Map.Equals(dataManager.currMap))
            {
                GameObject.Destroy(obj);
                continue;
            }
            adventureEventPoints.Add(apPoint);

            // A point whose key has no target position stays in the list, but
            // GetAdventureEventByPos cannot find it.
            var keyPosControl = Get<MapManager>().mapKeyPosManager.GetTargetPos(apPoint.Info.TriggerPoint.Key);
            if (keyPosControl != null)
            {
                // If two events resolve to the same key position, the later one is indexed.
                posDic[keyPosControl.mapPos] = apPoint;
            }
        }
    }

    private void UpdateApTime()
    {
        List<string> removeList = new List<string>();
        for (int i = 0; i < adventureEventPoints.Count; i++)
        {
            var apPoint = adventureEventPoints[i];
            if (apPoint.Info == null)
                continue;
            var apInfo = Get<DataManager>().GetAdventureEventItem(apPoint.InfoKey);
            // An event expires once LastAp plus ShowTime is below the game time. For example,
            // LastAp 100 and ShowTime 30 expire at game time 131 but not at 130.
            if(apInfo != null && apInfo.LastAp + apPoint.Info.ShowTime.Time < Get<DataManager>().GameTime)
            { 
                removeList.Add(apPoint.InfoKey); 
            }
        }
        // All expired keys go out in one request, and nothing is sent when none expired.
        if(removeList.Count > 0)
        {
            Get<QuestModelSender>().SendRemoveAdventureEvents(new RemoveAdventureEvents()
            {
                Quest = removeList,
            }).OnResult(o =>
            {
                Get<DataManager>().dataCache.Data.CurrAdventureEvent = o.CurrAdventureEvents;
                Rexes.UpdateAdventureEvents.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
            });
        }
    }

    public AdventureEventPoint GetAdventureEventByPos(Vector3Int pos)
    {
        if (posDic.ContainsKey(pos))
        {
            return posDic[pos];
        }
        return null;
    }
}
