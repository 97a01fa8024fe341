/*
 * Top-level feedback panel whose toggles, taken from ToggleBtnsGp's children, switch between the
 * suggestion page (index 0) and the bug page (any other index). Open needs an OpenParam. It turns
 * on the requested toggle, clears the shared feedBackDic answers and shows the page. It also shows
 * the red dot when the AnswerReward red-point state is not 2 and the feedback function state is 1.
 */
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using UnityEngine;
// 反馈大面板
public class FeedBackPanel : BasePanel
{
    public SendBugPanel sendBugPanel;
    public GameObject redPo;
    public SendSuggestPanel sendSuggestPanel;
    public Transform ToggleBtnsGp;
    List<Toggle> ToggleBtnList;

    protected override void Awake()
    {
        base.Awake();
        ToggleBtnList = new List<Toggle>();
        for (var i = 0; i < ToggleBtnsGp.childCount; i++)
        {
            var child = ToggleBtnsGp.GetChild(i);
            ToggleBtnList.Add(child.GetComponent<Toggle>());
        }
    }

    public override void AddListeners()
    {
        base.AddListeners();
        for (var i = 0; i < ToggleBtnList.Count; i++)
        {
            var toggle = ToggleBtnList[i];
            var index = i;
            Listeners += toggle.AsRexListener().Subscribe(isOn =>
            {
                // Only the toggle turning on switches pages, so the one turning off in the same
                // change does nothing.
                if (isOn)
                {
                    ShowPage(index);
                }
            });
        }
    }

    //分页
    private void ShowPage(int pageIndex)
    {
        sendBugPanel.gameObject.SetActive(pageIndex != 0);
        sendSuggestPanel.gameObject.SetActive(pageIndex == 0);
        if (pageIndex == 0)
            sendSuggestPanel.Open();
        else
            sendBugPanel.Open();
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        int toggleIndex = openParam.toggleIndex;
        ToggleBtnList[toggleIndex].isOn = true;
        Data.feedBackDic.Clear();
        // Calling ShowPage directly shows the page even when the toggle was already on and no
        // change event fired.
        ShowPage(toggleIndex);
        redPo.SetActive(Data.redPointMgr.GetOpenPointStateInt(RedPointType.AnswerReward) != 2 && Data.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.Func_FeedBack)==1);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
    }

}
