/*
 * Keeps a queue of idle quest cells under PoolNode. CreateCell reuses a queued cell or
 * instantiates the prefab, then reparents it and binds the quest key. Recycle unbinds a cell,
 * parks it back under PoolNode at the origin and queues it.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.QuestModels;

public class CellQuestItemManager : MonoBehaviour
{
    public RectTransform PoolNode;
    public GameObject CellQuestItemViewPrefab;

    Queue<CellQuestItemView> cellQuestItems = new Queue<CellQuestItemView>();

    public CellQuestItemView CreateCell(Transform parent, string questKey)
    {
        var cell = cellQuestItems.Count > 0 ? cellQuestItems.Dequeue() : Instantiate(CellQuestItemViewPrefab, PoolNode, false).GetComponent<CellQuestItemView>();
        cell.transform.SetParent(parent, false);
        cell.SetData(new PlayerQuest() { Quest = questKey });
        return cell;
    }
    public void Recycle(CellQuestItemView cell)
    {
        if (cell == null) return;
        cell.SetData(null);
        cell.transform.SetParent(PoolNode, false);
        cell.transform.localPosition = Vector3.zero;
        cellQuestItems.Enqueue(cell);
    }
}
