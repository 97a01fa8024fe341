/*
 * Shows the name and description of an item's base effect for a handbook cell. Open stores the
 * cell's HandBookInfo and UpdateView fills the two texts, while the close button only hides the
 * panel.
 */
using Melvitor.UnityRex;
using UnityEngine.UI;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class EffectTipPanel : ViewBehaviour
{
    public Button closeBtn;
    protected HandBookInfo handBookInfo;
    public Text  name;
    public Text  desc;
    public GameObject[] star;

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
        var value = handBookInfo.GetInventoryObject()?.GetBaseExInfos();
        // The "无效果" placeholder goes into desc only when there are no entries, and into name
        // always. Entries then overwrite both texts, so with several entries the last one's name
        // and desc remain.
        desc.text = value == null || value.Count == 0?"无效果" : "";
        name.text = "无效果";
        if (value == null) return;
        foreach (var item in value) {
            desc.text = item.Desc;
            name.text = item.Name;
        }
    }
}
