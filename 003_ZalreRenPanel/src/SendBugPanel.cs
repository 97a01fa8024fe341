/*
 * Bug-report page: the send button starts a coroutine that rejects empty text, runs the
 * sensitive-word check and, if the text passes, sends it through CoreModelSender. On success it
 * tells the player, clears the input and sends a server state log with the main character's level.
 */
using Melvitor.UnityRex;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

// 发送bug面板
public class SendBugPanel : BasePanel
{
    public Button SendBtn;
    public InputField inputName;
    bool hasBan;

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += SendBtn.AsRexListener().Subscribe(_ => StartCoroutine(OnClickSend()));
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        var hint = inputName.placeholder.GetComponent<Text>();
        hint.text = "输入您的建议";
    }

    /// <summary>
    /// Nothing inside really awaits, so the method finishes before it returns its Task, and hasBan
    /// is already set when the coroutine resumes.
    /// </summary>
    async Task StrSearchAsync()
    {
        hasBan = false;
        FilterSensitiveWords.Initialize();
        string raw = inputName.text;
        string replaceResultStr = "";
        hasBan = await Task.FromResult(FilterSensitiveWords.IsContainSensitiveWords(ref raw, out replaceResultStr));
    }

    IEnumerator OnClickSend()
    {
        // The text is captured before the check; the filter's replaced text is not what gets sent.
        string str = inputName.text;
        if (str.Length <= 0)
        {
            TipMgr.ShowMsg("请输入您的建议");
            yield break;
        }
        yield return StrSearchAsync();
        if (hasBan)
        {
            TipMgr.ShowMsg("文本存在敏感字");
            yield break;
        }

        var future = Get<CoreModelSender>().SendSendBug(new SendBug() { msg = str })
            .OnResult(o =>
            {
                TipMgr.ShowMsg("提交成功");
                inputName.text = "";
                var playerCharacterItem = Data.GetPlayerCharacterByMain();
                SendMsgHelper.SendServerStateLog(ServerStateLogType.ServerStateLog21, playerCharacterItem.Lv, 0, 0, 0, 0, 0, "");
            });
        // The error handler is empty, so a failed send shows no message and leaves the input
        // unchanged.
        future.OnError(err =>
        {
        });

    }
}
