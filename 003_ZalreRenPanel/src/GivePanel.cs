/*
 * Asks how many units of an item to put in. Open needs an item, stores it, and loads its icon. The
 * button parses the typed amount: a non-positive or unparsable amount produces an error result,
 * and any other amount is sent as a GiveRequest through Mapper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using Button = UnityEngine.UI.Button;

public class GivePanel : BasePanel
{
    public Text title;
    public Text Placeholder;
    public Text input;
    public Button btn;
    public Text btnTx;
    public Image icon;
    public Image quality;
    public Image iconBg;

    private PlayerInventoryItem _item;

    protected override void Start()
    {
        base.Start();
        title.text = "放入";
        Placeholder.text = "请输入数量";
    }

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            int _count;
            // A failed parse leaves _count at 0, so "" and "abc" hit the same error as "-2".
            int.TryParse(input.text, out _count);
            if (_count <= 0)
            {
                Mapper.Handle(new ErrorResult() {Message = "请输入数量"});
                return;
            }

            Mapper.Handle(new GiveRequest() {item = _item, num = _count});
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        // The check runs before base.Open, so a call without an item never opens the panel.
        if (openParam == null || openParam.item == null)
        {
            Close();
            return;
        }

        base.Open(openParam);
        // _item stays set after a send, so the button can send again for the same item.
        _item = openParam.item;

        ResHelper.GetItemIconRes(_item.GetItemObject().ResourcePath, sp => { icon.sprite = sp; });
    }
}
