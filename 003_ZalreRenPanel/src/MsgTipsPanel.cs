/*
 * Queues item and text notifications and shows them one at a time as MsgCell toasts. Open
 * registers handlers that only append to itemTips or msgTips. Update then paces output with
 * delayTime, showing one queued entry at a time once 0.5 seconds have passed since the last one,
 * with item tips first. Each toast takes a pooled MsgCell, parented under this panel and tracked
 * in msgList. Each frame, at most one finished cell goes back to the pool.
 */
using System.Collections.Generic;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen;

public class MsgTipsPanel : BasePanel
{
    [Header("指定预设")]
    public MsgCell cell;
    List<MsgCell> msgList = new List<MsgCell>();
    List<ItemTipsHandler> itemTips= new List<ItemTipsHandler>();

    List<string> msgTips = new List<string>();

    /// <summary>
    /// Minimum gap in seconds between two toasts.
    /// </summary>
    private float MaxdelayTime = 0.5f;
    /// <summary>
    /// Seconds since the last toast. Start sets it to 1.0, above the gap, so the first queued tip
    /// shows at once.
    /// </summary>
    private float delayTime;
    protected override void Start()
    {
        //开始时间
        delayTime = 1.0f;
        base.Start();
        // The panel opens itself here, so the handlers exist even without an outside Open call.
        Open();
    }

    /// <summary>
    /// 打开界面时
    /// </summary>
    /// <param name="openParam"></param>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // Old listeners are disposed, and a handler provided again replaces this panel's earlier
        // one, so repeated Open calls add no duplicate handlers.
        Listeners?.Dispose();
        //接受物品联动
        ProvideHandler<ItemTipsHandler>(o =>
        {
            itemTips.Add(o);
        });
        
        //接受消息联动
        ProvideHandler<MsgTipsHandler>(o =>
        {
           msgTips.Add(o.strMsg);
        });
    }

    private void Update()
    {
        if (msgList.Count > 0)
        {
            // Removes at most one finished cell per frame. The break stops the loop right after
            // RemoveAt has shortened the list.
            for (int i = 0; i < msgList.Count; i++)
            {
                if (msgList.Count <= 0)
                {
                    break;
                }

                if (!msgList[i].IsAction())
                {
                    RecycleObj(msgList[i].gameObject);
                    msgList.RemoveAt(i);
                    break;
                }
            }
        }

        delayTime += Time.deltaTime;
        
        if (delayTime < MaxdelayTime)
        {
            return;
        }
        
        
        if (itemTips.Count > 0)
        {
            // Only the first entry is handled. Breaking right after Remove keeps the enumerator
            // from advancing over the changed list, which would throw.
            foreach (ItemTipsHandler itemTip in itemTips)
            {
                ProMsg(itemTip);
                delayTime = 0;
                itemTips.Remove(itemTip);
                break;
            }
        }

        // After an item tip resets delayTime, this returns, so text tips wait for the next gap.
        if (delayTime < MaxdelayTime)
        {
            return;
        }
        if (msgTips.Count > 0)
        {
            foreach (string strMsg in msgTips)
            {
                ProMsg(strMsg);
                delayTime = 0;
                msgTips.Remove(strMsg);
                break;
            }
        }
    }

    private void ProMsg(ItemTipsHandler tip)
    {
        if (tip == null)
        {
            return;
        }
        
        OnMoveCellList();
        GetMsgCell().SetData(tip);
    }

    private void ProMsg(string strMsg)
    {
        if(string.IsNullOrEmpty(strMsg))
        {
            return;
        }
        OnMoveCellList();
        GetMsgCell().SetData(strMsg);
    }

    MsgCell GetMsgCell()
    {
        // Moves the panel toward the end of its sibling order so its toasts draw above earlier
        // siblings.
        this.transform.SetSiblingIndex(999);
        MsgCell _cell = ObjectPool.Instance.GetObj<MsgCell>(cell.gameObject);
        // Passing false keeps the prefab's local layout under this panel.
        _cell.transform.SetParent(this.transform, false);
        msgList.Add(_cell);
        return _cell;
    }

    void OnMoveCellList()
    {
    }
    
    private void RecycleObj(GameObject cell)
    {
        cell.transform.SetParent(null);
        ObjectPool.GetInstance().RecycleObj(cell);
    }
}
