/*
 * Provides a GM command panel. Open recycles the old buttons and spawns pooled buttons, one per
 * GmCommandInfo entry and one per GmHelper key. AddListeners binds each button in list to
 * GmHelper.OnGmCode with its label. The send button forwards either the free-text command or a
 * mail message through GmHelper, and Close recycles all spawned buttons.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.GM;

public class GmPanel : BasePanel
{
    private List<Button> list = new List<Button>();
    public Button send;
    public InputField input;
    public InputField mailInput;
    public InputField mailMsgInput;
    public RectTransform btnLayer;
    public Button prefas;

    protected override void Awake()
    {
        NAME = "Panel_GM";
    }

    protected override void Start()
    {
        base.Start();
        send.GetComponentInChildren<Text>().text = "发送";
    }

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += send.AsRexListener().Subscribe(_ => {
            // Free-text input wins: when both fields are filled, only the GM command is sent and
            // the mail message is ignored.
            if(string.IsNullOrEmpty(input.text)&&string.IsNullOrEmpty(mailMsgInput.text))
                return;
            if (!string.IsNullOrEmpty(input.text))
            {
                var str = input.text;
                SendGM(str);
            }else if(!string.IsNullOrEmpty(mailMsgInput.text)){
                var str = mailMsgInput.text;
                var str1 = mailInput.text;
                // The message text is passed first and the mail input text second.
                SendMailMsgGM(str,str1);
            }
        });
        
        // Only buttons already in list when this runs get a handler. Each closure captures its own
        // label, and that label is the code sent to OnGmCode.
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            var btnId = item.GetComponentInChildren<Text>().text;
            Listeners += item.AsRexListener().Subscribe(_ => GmHelper.OnGmCode(btnId));
        }
    }

    private void SendGM(string gmMsg)
    {
        ZalreRen.ClientHelper.GmHelper.SendGM(gmMsg);
    }

    private void SendMailGM(string gmMsg)
    {
        ZalreRen.ClientHelper.GmHelper.SendMailGM(gmMsg);
    }

    private void SendMailMsgGM(string gmMsg,string gmMsg1)
    {
        ZalreRen.ClientHelper.GmHelper.SendMailMsgGM(gmMsg,gmMsg1);
    }

    public override void Open(OpenParam openParam = null)
    {
        // Resetting first stops buttons from piling up when the panel is opened again.
        ResetBtnList();
        SetBtnList();
        base.Open(openParam);
    }

    public void SetBtnList()
    {
        var datas = DataStorage.GetObjects<GmCommandInfo>();
        foreach (var item in datas)
        {
            var btn = ObjectPool.Instance.GetObj<Button>(prefas.gameObject, null);
            btn.transform.SetParent(btnLayer, false);
            btn.gameObject.SetActive(true);
            btn.transform.localRotation = Quaternion.identity;
            btn.transform.localScale = new Vector3(1, 1, 1);
            // The label is the second dot-separated segment of the Id, so "a.b" and "a.b.c" both
            // give "b", while an Id without a dot is shown whole.
            var strs = item.Id.Split(new char[]{'.'});
            var str = "";
            if(strs.Length >= 2){
                str = strs[1];
            }else
                str = item.Id;
            btn.GetComponentInChildren<Text>().text = str;
            list.Add(btn);
        }

        // The key buttons are added to list after the data-table buttons.
        for(var i = 0;i<ZalreRen.ClientHelper.GmHelper.Keys.Length;i++){
            var btn = ObjectPool.Instance.GetObj<Button>(prefas.gameObject, null);
            btn.transform.SetParent(btnLayer, false);
            btn.gameObject.SetActive(true);
            btn.transform.localRotation = Quaternion.identity;
            btn.transform.localScale = new Vector3(1, 1, 1);
            btn.GetComponentInChildren<Text>().text = ZalreRen.ClientHelper.GmHelper.Keys[i];
            list.Add(btn);
        }
    }

    public override void Close()
    {
        base.Close();
        ResetBtnList();
    }

    private void ResetBtnList()
    {
        foreach (var item in list)
        {
            ObjectPool.Instance.RecycleObj(item.gameObject);
        }
        list.Clear();
    }
}
