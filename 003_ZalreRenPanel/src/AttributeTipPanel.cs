/*
 * Shows a tip panel listing an item's attribute rows for a handbook cell. Open stores the cell's
 * HandBookInfo and calls UpdateView, which reads the item's equip-effect attributes and builds one
 * pooled row per attribute under AttrGp, after clearing earlier rows. The close button, hooked up
 * by AddListeners, only hides the panel.
 */
using Melvitor.UnityRex;
using UnityEngine.UI;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using System.Collections.Generic;
using ZalreRen.Helpers;
using ZalreRenPanel.RoleInfoPage;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class AttributeTipPanel : ViewBehaviour<PlayerInventoryItem>
{
    public Button closeBtn;
    List<EquipAttrObj> equipAttrs = new List<EquipAttrObj>();
    protected HandBookInfo handBookInfo;
    public Transform AttrGp;
    public GameObject HBAttrObj;

    public void AddListeners()
    {
        Listeners += closeBtn.AsRexListener().Subscribe(_ => {
            gameObject.SetActive(false);
        });
    }

    public void RemoveListeners()
    {
        Listeners?.Dispose();
    }

    public void Init()
    {
        gameObject.SetActive(false);
    }

    public void Open(HandBookCellData info)
    {
        // A null cell hides the panel and leaves the previous handBookInfo in place.
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        handBookInfo = info.GetCellObject();
        UpdateView();
    }

    public void UpdateView()
    {
        gameObject.SetActive(true);
        // UpdateView relies on handBookInfo having been set by Open. A missing inventory object or
        // ex info leaves value null, which takes the placeholder branch.
        var value = handBookInfo.GetInventoryObject()?.GetExInfo<EquipEffectExInfo>()?.Attr;
        List<AttrItem> item;
        // With no base attributes, four zero rows (Hp, Mp, Atk, Def) are shown so the list is not
        // empty.
        if(value == null){
            item = new List<AttrItem>();
            var types = new List<AttrTypes>(){AttrTypes.Hp,AttrTypes.Mp,AttrTypes.Atk,AttrTypes.Def};
            for(var i = 0;i<types.Count;i++){
                item.Add(new AttrItem(){
                    Type = types[i],
                    Value = 0
                });
            }
        }
        else
            item = CharacterAttrHelper.ParseAttributeItems(CharacterAttrHelper.MergeAttribute(value,handBookInfo.GetInventoryObject()?.GetExInfo<EquipEffectExInfo>()?.AttrPlus));
        // Old rows are returned before new ones are added, so rows do not stack up across repeated
        // opens.
        ClearEquipAttr();
        foreach (var attr in item)
        {
            var obj = ObjectPool.GetInstance().GetObj("HBAttrObj", HBAttrObj).GetComponent<EquipAttrObj>();
            // IsShowAdd is false, and AddValue simply copies the row's own type and value.
            obj.SetData(new EquipAttrParam
            {
                AttrInfo = attr.Type.GetDataByEnumValue<BaseAttrInfo>(),
                Value = attr,
                AddValue = new AttrItem { Type = attr.Type, Value = attr.Value },
                IsShowAdd = false,
                TextColor = Color.white,
                IsEspecially = true,
            });
            obj.transform.SetParent(AttrGp, false);
            equipAttrs.Add(obj);
        }
    }

    void ClearEquipAttr()
    {
        // Walking backward keeps the remaining indexes valid if recycling moves a child out of
        // AttrGp; DetachChildren then drops any children still attached.
        for (int i = AttrGp.childCount - 1; i >= 0; i--)
        {
            ObjectPool.GetInstance().RecycleObj(AttrGp.GetChild(i).gameObject, "EquipAttrObj");
        }
        AttrGp.DetachChildren();
        equipAttrs.Clear();
    }
}
