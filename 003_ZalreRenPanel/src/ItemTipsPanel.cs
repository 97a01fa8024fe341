/*
 * Shows an item's details and lets the player delete or use it. Open requires an item, stores the
 * slot index, fills the view, and hides both buttons in look-only mode. The view refreshes
 * whenever ItemCountUpdate fires. Delete removes the whole stack and closes. Use first checks
 * Usable. An item with a Reward is used directly. Otherwise the request depends on the attached
 * extra info: an anima wine effect, a tool equip into a slot chosen by tool type, or a plain use
 * for potions.
 */
using System;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class ItemTipsPanel : BasePanel
{
    /// <summary>
    /// Null until the first SetItem; UpdateDisplay dereferences it without a check.
    /// </summary>
    private PlayerInventoryItem _item;

    public Image iconImg;
    public Image qualityImg;
    public Button delBtn;
    public Button useBtn;
    public Text desc;
    public Text title;
    public Text type;
    public Text num;
    /// <summary>
    /// Taken from the open parameter and used only as the anima wine slot index.
    /// </summary>
    int SlotIndex = 0;
    protected override void Start()
    {
        NAME = "Panel_ItemTips";
        base.Start();
    }

    public void SetItem(PlayerInventoryItem item)
    {
        _item = item;
        UpdateDisplay();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        ResHelper.GetItemIconRes(_item.GetItemObject().ResourcePath, sp => { iconImg.sprite = sp; });
        ResHelper.GetItemQualityRes(_item.GetItemObject().QualityLv, sp => { qualityImg.sprite = sp; });
        desc.text = _item.GetItemObject().Desc;
        title.text = _item.GetItemObject().Name;
       
       
        // Shows the bag's total for this item id, which can differ from this stack's Count.
        num.text = "数量:"+Data.NewBag.GetBagItemCountByItemId(_item.Item);
        
        type.text = "类型:道具";
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Rexes.ItemCountUpdate.AsRexListener().Subscribe(_ => {
            // Guards against the event arriving before any item was set.
            if (_item!=null)
            {
                UpdateDisplay();
            }
        });
        Listeners += delBtn.AsRexListener().Subscribe(_ =>
        {
            // Sends the stack's full Count under its NumRid, so the whole stack is removed.
            Get<InventoryModelSender>().SendRemoveInventoryItem(new RemoveInventoryItem()
                {
                    NumRid = _item.NumRid,
                    Count = _item.Count
                }
            );
            Close();
        });
        Listeners += useBtn.AsRexListener().Subscribe(_ =>
        {
            if (_item.GetItemObject().Usable)
            {
               
                // Items with a Reward skip the type dispatch and go to the plain use in the else
                // branch. Without a Reward, the checks run in order: anima wine, then equipment or
                // tool, then potion. If none matches, nothing is sent.
                if (string.IsNullOrEmpty(_item.GetItemObject().Reward))
                {
                   
                    if (_item.GetPropertiesExInfo<AnimaWineInventoryExInfo>() != null)
                    {
                        // Uses one unit into SlotIndex and hides the panel at once, without
                        // waiting for a result.
                        this.Get<AnimaWineModelSender>().SendUseAnimaWineEffect(
                            new UseAnimaWineEffect()
                            {
                                Index = SlotIndex,
                                NumRid = _item.NumRid,
                                Count = 1
                            });
                        UIManager.Instance.Hide(NAME);
                    }
                    else if (_item.GetPropertiesExInfo<EquipmentInventoryExInfo>() != null ||
                             _item.GetPropertiesExInfo<AssassinateToolEffectExInfo>() != null)
                    {
                        // Tool types lzlx_38, 39, 40, 41 and 48 map to slots Pos_1 to Pos_5. Any
                        // other type shows a message and returns before anything is sent.
                        var itemtype = _item.GetItemToolType();
                        EquipModelSender sender = this.Get<EquipModelSender>();
                        EquipLocation pos = EquipLocation.Pos_1;
                        bool isgo = true;
                        switch (itemtype)
                        {
                            case ItemType.lzlx_38:
                                pos = EquipLocation.Pos_1;
                                break;
                            case ItemType.lzlx_39:
                                pos = EquipLocation.Pos_2;
                                break;
                            case ItemType.lzlx_40:
                                pos = EquipLocation.Pos_3;
                                break;
                            case ItemType.lzlx_41:
                                pos = EquipLocation.Pos_4;
                                break;
                            case ItemType.lzlx_48:
                                pos = EquipLocation.Pos_5;
                                break;
                            default:
                                isgo=false;
                                TipMgr.ShowMsg("道具工具类型错误");
                                break;
                        }

                        if (!isgo)
                        {
                            return;
                        }
                        sender.SendWornToolEquipment(new WornToolEquipment()
                        {
                            
                            Pos =pos,
                            Type =EquipType.Tool,
                            NumRid = _item.NumRid,
                        }).OnResult((WornToolEquipmentResult result) =>
                        {
                            // On success, the cached tool list is replaced with the server's list,
                            // CollectorToolUpdate is published, MoneyUpdate is set to 1, and the
                            // panel hides.
                            Data.dataCache.Data.ToolItems=result.ToolItems;
                            
                            this.Mapper.Handle(new CollectorToolUpdate());
                            Rexes.MoneyUpdate.Value = 1;
                            UIManager.Instance.Hide(NAME);
                        }).OnError(error =>
                        {
                            // On error, the panel stays open and shows the error text.
                            TipMgr.ShowMsg($"{error}");
                        });
                    }
                    else if (_item.GetPropertiesExInfo<PotionEffectExInfo>() != null)//直接使用的物品
                    {
                        // The potion branch sends one unit and leaves the panel open.
                        Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem()
                        {
                            NumRid = _item.NumRid,
                            Count = 1
                        });
                    }
                }
                else
                {
                    Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem()
                    {
                        NumRid = _item.NumRid,
                        Count = 1
                    });
               }
                
            }
            else
            {
                TipMgr.ShowMsg("当前道具无法使用");
            }
            
        });
    }

    public override void Open(OpenParam openParam)
    {
        // Without an item the method returns before base.Open, so the panel is not shown.
        if (openParam.item == null)
        {
            return;
        }
        base.Open(openParam);
        SlotIndex=openParam.index;
        SetItem(openParam.item);
        // Look-only mode hides both the use and delete buttons.
        useBtn.gameObject.SetActive(!openParam.isLook);
        delBtn.gameObject.SetActive(!openParam.isLook);

    }
}
