/*
 * Shows one buff on a fighting unit: it looks up the buff's definition by id, picks the debuff or
 * buff background, loads the icon through a callback and prints the stack count.
 */
using System;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using Object = UnityEngine.Object;

public class FightBuffIcon : ViewBehaviour<UnitBuffInfo>
{
    public Image BgImg;
    public Image Icon;
    public Text num;
    public Sprite UpBuffBg;
    public Sprite DownBuffBg;
    private BuffInfo _buffInfo;
    public override void SetData(UnitBuffInfo displayedData)
    {
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        _buffInfo = Melvitor.DataStorage.GetObject<BuffInfo>(DisplayedData.Buff);
        // A buff counts as a debuff when either its abnormal or its control flag is positive.
        var isDown = _buffInfo.IsAbnormal > 0 || _buffInfo.IsControl > 0;
        BgImg.sprite = isDown ? DownBuffBg : UpBuffBg;
        ResHelper.GetBuffIcon(_buffInfo.Icon, Result =>
        {
            Icon.sprite = Result;
        });
        num.text = DisplayedData.Count.ToString() ?? "";
    }
}
