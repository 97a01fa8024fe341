using DG.Tweening;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

public class ErrorMsgPanel : BasePanel
{

    public Text msg;
    // The handler is provided as the panel wakes in its UI root (UIManager hides the panel before
    // it could start), so errors show it from the first one on.
    protected override void Awake()
    {
        base.Awake();
        ProvideHandler<ErrorResult>(value =>
        {
            msg.text = value?.Message ?? "";
            LogHelperClient.Log("ErrorMs StatusCode:" + value?.StatusCode + "   \n Location:" + value?.Location + "    \nMessage:" + value?.Message);

            UIManager.Instance.Show("Panel_ErrorMsg");
            var len = msg.text.Length;
            var w = Mathf.Max(500, len * 30);
            // Rows assume about 30 characters each at 31 units high, plus 20 padding; 45
            // characters give two rows, height 82, width 1350.
            var h = Mathf.Ceil(len / 30f) * 31 + 20;
            bg.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, w);
            bg.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);
            // Hides the popup one second after it is shown, with no check for a newer message in
            // between.
            DOVirtual.DelayedCall(1, () =>
            {
                UIManager.Instance.Hide("Panel_ErrorMsg");
            });

        });

    }
    // Update is called once per frame
    void Update()
    {
    }


    protected override void OnEnable()
    {
        base.OnEnable();

    }

    protected override void OnDisable()
    {
    }
}
