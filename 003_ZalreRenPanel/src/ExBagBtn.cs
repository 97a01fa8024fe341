/*
 * Acts as the drop area for extension bag slot ExBtnIndex. When a dragged cell's collider enters,
 * OnTriggerEnter2D takes its item and writes to GlobalData.Inst whether that item may fill this
 * slot. When Rexes.ExtendBagSender later fires this index, onExtendBag checks those flags and
 * opens a confirm panel. Its callback, UnlockExBag, sends the ExtendInventorySlot request and
 * copies the reply into DataManager.NewBag. m_item and isExtend hold only from trigger enter until
 * trigger exit or the next attempt.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using Random = UnityEngine.Random;

/// <summary>
/// 扩展包图片 上可以扩充 格子数量的区域
/// </summary>
public class ExBagBtn : ViewBehaviour
{
    /// <summary>
    /// Slot this area stands for; it indexes InventoryExtensionItemIds and is compared with
    /// InventoryExtensionMax and with the indexes ExtendBagSender sends.
    /// </summary>
    public int ExBtnIndex;

    PlayerInventoryItem m_item;
    bool isInit = false;
    bool isExtend = false;
    bool isCollision = false;

    EventTrigger eventTigger;


    string UnlockInventoryItemId;
    NewBagData newBagData;
    /// <summary>
    /// Reads DataManager.NewBag on the first call and keeps it, so later calls return the same
    /// object without another lookup.
    /// </summary>
    NewBagData GetBagData()
    {
        if (newBagData == null)
        {
            DataManager data = Get<DataManager>();
            newBagData = data.NewBag;
        }

        return newBagData;
    }

    private void Start()
    {
        Listeners += Rexes.ExtendBagSender.AsRexListener().Subscribe((index) =>
        {
            if (index == ExBtnIndex)
            {
                onExtendBag();
            }
        });


        AddEventTigger();
        isExtend = false;
    }


    void Update()
    {
    }

    void AddEventTigger()
    {
        if (isInit == true) { return; }
        eventTigger = GetComponent<EventTrigger>();
        isInit = true;
    }


    void onExtendBag()
    {
        // Slots from InventoryExtensionMax upward are locked: with a max of 2, slot 2 only gets
        // the locked message.
        if (GetBagData().InventoryExtensionMax <= ExBtnIndex)
        {
            TipMgr.ShowMsg("背包格子未解锁");
        }
        else if (m_item != null && isExtend == true && GlobalData.Inst.IsPocketable == true)
        {
            DataManager data = Get<DataManager>();

            int num = 0;

            if (!string.IsNullOrEmpty(data.NewBag.InventoryExtensionItemIds[ExBtnIndex]))
            {
                num = Melvitor.DataStorage.GetObject<InventoryItemInfo>(data.NewBag.InventoryExtensionItemIds[ExBtnIndex]).GetExInfo<GridInventoryExInfo>().SlotCount;
            }

            int extendNum = m_item.GetPropertiesExInfo<GridInventoryExInfo>().SlotCount;
            // The gain shown is a difference: a 12-slot bag replacing an 8-slot bag reads as 4
            // more cells, and an empty slot counts as 0.
            string msg = StringHelper.GetRyanTextLine($"是否使用{m_item.GetItemObject().Name}扩容\n可使背包扩容{(extendNum - num)}格！");
            string msg2 = "";

            if(num > 0)
            {
                msg2 = "(注意：被替换的背包将消失)";
            }
            

            // NumRid travels as a string through ActionParam, and UnlockExBag parses it back to
            // build the request.
            UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam()
            {
                msgStr = msg,
                msgStr2 = msg2,
                ActionParam = m_item.NumRid + "",
                actionCall = UnlockExBag,
                Title = "提示"
            });
        } else
        {
            TipMgr.ShowMsg("扩展包包 无法替换");
        }
        // Both flags drop after every attempt, whatever the branch, so a further attempt needs a
        // new trigger enter.
        GlobalData.Inst.IsPocketable = false;
        isExtend = false;
    }

    void UnlockExBag(string indexStr)
    {
        int num = int.Parse(indexStr);// m_item.NumRid
        // The slot index and the item's NumRid go to the server; the handlers below act on the
        // reply or on its error.
        var fullResult = Get<InventoryModelSender>().SendExtendInventorySlot(new ExtendInventorySlot()
        {
            Index = ExBtnIndex,
            NumRid = num
        }).OnResult((result) =>
        {
            var data = Get<DataManager>();
            LogHelperClient.Log("ExtendInventorySlot OnResult" + result);
            // Each returned id overwrites the entry at the same index; the new maximum is then
            // stored and the bag view asked to redraw.
            for (int i = 0; i < result.UnlockInventoryItemIds.Count; i++)
            {
                data.NewBag.InventoryExtensionItemIds[i] = result.UnlockInventoryItemIds[i];
            }

            data.NewBag.MaxInventorySlot = result.MaxInventorySlot;
            Rexes.BagViewUpdateRequest.Value = 1;
            data.NewBag.OnUiBagSizeRequest();
        }); 
        fullResult.OnError((err) =>
        {
            TipMgr.ShowMsg(err.Message);
        });
        m_item = null;
    }
   

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Cleared first so a collider without BagItenView leaves no item from an earlier drag.
        m_item = null;

        BagItenView itemview = collision.transform.GetComponent<BagItenView>();
        if (itemview != null)
        {
            m_item = itemview.getItemVO();
        }
        isCollision = true;
        if (m_item == null)
        {
            GlobalData.Inst.IsPocketable = false;
            return;
        } else
        {
            UnlockInventoryItemId = GetBagData().InventoryExtensionItemIds[ExBtnIndex];
            int num = 0;
            if (!string.IsNullOrEmpty(UnlockInventoryItemId))
            {
                num = Melvitor.DataStorage.GetObject<InventoryItemInfo>(UnlockInventoryItemId).GetExInfo<GridInventoryExInfo>().SlotCount;
            }
            
            
            GridInventoryExInfo exInfo = m_item.GetPropertiesExInfo<GridInventoryExInfo>();

            // Only items with GridInventoryExInfo count as bags. isExtend turns true even when the
            // swap brings no gain, and in that case onExtendBag takes its cannot-replace branch.
            if(exInfo != null)
            {
                isExtend = true;
                var extendNum = exInfo.SlotCount;
                bool isInExRet = GetBagData().InventoryExtensionMax > ExBtnIndex;

                // Pocketable only with more slots than the current bag and an unlocked slot: an
                // 8-slot bag dropped on an 8-slot one gives false.
                GlobalData.Inst.IsPocketable = extendNum > num && isInExRet;
                GlobalData.Inst.IsInExtendRet = isInExRet;
                GlobalData.Inst.ExBtnIndex = ExBtnIndex;
            } else
            {
                GlobalData.Inst.IsPocketable = false;
            }
            
        }


        LogHelperClient.Log("ExBagBtn OnTriggerEnter2D");
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving the area drops the item, so a later ExtendBagSender event for this index finds
        // no item to use.
        m_item = null;
        isExtend = false;

        LogHelperClient.Log("ExBagBtn OnTriggerExit2D");
        isCollision = false;
    }
}
