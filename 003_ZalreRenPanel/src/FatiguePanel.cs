/*
 * Shows a fatigue notice whose button opens the bag panel and then closes this one. Close goes
 * through CloseAction with a callback that hides the panel by name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Melvitor.UnityRex;
using ZalreRen;
using Button = UnityEngine.UI.Button;

public class FatiguePanel : BasePanel
{
    public Button btn;
    protected override void Start()
    {
        // NAME is set before base.Start runs.
        NAME = "Panel_Fatigue";
        base.Start();
        init();
    }

    private void init()
    {
        // isInit makes repeated calls to init a no-op.
        if (isInit)
        {
            return;
        }

        isInit = true;
    }

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_Bag");
            Close();
        });
    }

    public override void Close()
    {
        // base.Close is not called; hiding happens in the callback handed to CloseAction.
        CloseAction((() =>
        {
            UIManager.Instance.Hide("Panel_Fatigue");
        }));
    }
}
