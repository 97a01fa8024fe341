/*
 * Builds the sub-category buttons under one help category, one pooled button for each dictionary
 * entry, labelled with the title of that entry's first step. Each button's state comes from the
 * function-open point named HelpManualGroupID_ followed by its GroupID. If that point is 0 and the
 * config's IsOn is false, the title is masked. If the point is above 0 but below 2 + SubID, the
 * child that marks a new tab is shown. Clicking a button of an opened group raises SelectHelpInfo
 * for HelpManualPanel and, when the point is below 2 + SubID, sends 2 + SubID to the server.
 * Setting IsOpen to true rebuilds the buttons.
 */
using Melvitor;
using System.Collections.Generic;
using System.Linq;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;

/// <summary>
/// 帮助说明类别子菜单
/// </summary>
public class HelpSubList : ViewBehaviour<Dictionary<int, List<HelpManualStep>>>
{
    /// <summary>
    /// 左侧子菜单父物体
    /// </summary>
    public Transform ButtonList;

    /// <summary>
    /// 子菜单Item预制体
    /// </summary>
    public GameObject HelpSubItem;

    /// <summary>
    /// 子菜单Item列表
    /// </summary>
    private readonly List<Button> buttons = new List<Button>();

    /// <summary>
    /// 当前类别ID
    /// </summary>
    int groupID;

    /// <summary>
    /// 当前子类别ID
    /// </summary>
    int subID;

    /// <summary>
    /// 当前帮助说明数据对象
    /// </summary>
    private HelpManualStep helpManualStep;

    /// <summary>
    /// 是否打开
    /// </summary>
    public bool IsOpen
    {
        // Write-only. Showing the list always rebuilds its buttons, while hiding it leaves the
        // buttons in place.
        set
        {
            gameObject.SetActive(value);
            if (value)
            {
                UpdateDisplay();
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Awake()
    {
      base.Awake();
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        
        // The old buttons are recycled and the old click subscriptions disposed before new ones
        // are added, so handlers from a previous build do not pile up.
        ClearItemList();

        Listeners?.Dispose();
        foreach (KeyValuePair<int, List<HelpManualStep>> item in DisplayedData)
        {
            GameObject _obj = ObjectPool.GetInstance().GetObj("HelpSubItem", HelpSubItem);
            Button _item = _obj.GetComponent<Button>();
            buttons.Add(_item);
            _obj.transform.SetParent(ButtonList, false);
            // Every entry must hold at least one step, because item.Value[0] supplies the label,
            // the IDs and the data sent on click.
            _item.GetComponentInChildren<Text>().text = item.Value[0].Title;

            // The config is matched where GroupIDs equals the group. Because of the &&
            // short-circuit below, IsOn is only read when the open point is 0.
            HelpManualConfigInfo helpManualConfigInfo =
                DataStorage.GetObjects<HelpManualConfigInfo>()
                    .FirstOrDefault(o => o.GroupIDs == item.Value[0].GroupID);
            // Enum.Parse builds the member name from the group ID, so group 3 gives
            // HelpManualGroupID_3. Parse throws if FunctionOpenType has no member with that name.
            if (Get<DataManager>()
                    .functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)System.Enum.Parse(typeof(FunctionOpenType),
                        $"HelpManualGroupID_{item.Value[0].GroupID}")) == 0 && !helpManualConfigInfo.IsOn)
            {
                _item.GetComponentInChildren<Text>().text = "??????";
            }

            // 刚激活的标签（新的标签）
            _item.transform.GetChild(1).gameObject.SetActive(
                Get<DataManager>().functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)System.Enum.Parse(
                    typeof(FunctionOpenType), $"HelpManualGroupID_{item.Value[0].GroupID}")) > 0 &&
                Get<DataManager>().functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)System.Enum.Parse(
                    typeof(FunctionOpenType), $"HelpManualGroupID_{item.Value[0].GroupID}")) <
                2 + item.Value[0].SubID);

            // The lambda captures this iteration's item, so each button sends its own step.
            // groupID, subID and helpManualStep are shared fields, overwritten on each click just
            // before OnClickBtn reads them.
            Listeners += _item.AsRexListener().Subscribe(_ =>
            {
                groupID = item.Value[0].GroupID;
                subID = item.Value[0].SubID;
                helpManualStep = item.Value[0];

                OnClickBtn();
            });
        }
    }

    /// <summary>
    /// 点击当前Item
    /// </summary>
    private void OnClickBtn()
    {
        // Example with subID 1, where the threshold is 3: a point of 2 selects the page and raises
        // the point to 3; a point of 3 or more only selects the page; a point of 0 shows the
        // not-activated message.
        if (Get<DataManager>()
                .functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)System.Enum.Parse(typeof(FunctionOpenType),
                    $"HelpManualGroupID_{groupID}")) != 0)
        {
            Rexes.SelectHelpInfo.Invoke(helpManualStep);
            if (Get<DataManager>().functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)System.Enum.Parse(
                    typeof(FunctionOpenType), $"HelpManualGroupID_{groupID}")) < 2 + subID)
            {
                Get<DataManager>().ChangeOpenPointToServer(
                    (int)(FunctionOpenType)System.Enum.Parse(typeof(FunctionOpenType), $"HelpManualGroupID_{groupID}"),
                    2 + subID);
            }
        }
        else
        {
            TipMgr.ShowMsg("未激活");
        }
    }

    /// <summary>
    /// 清理类别Item，回收对象池
    /// </summary>
    private void ClearItemList()
    {
        // Walks backwards so that removing entries from buttons does not skip any.
        for (int i = buttons.Count - 1; i >= 0; i--)
        {
            Button _obj = buttons[i];
            ObjectPool.GetInstance().RecycleObj(_obj.gameObject, "HelpSubItem");
            buttons.Remove(_obj);
        }

        ButtonList.DetachChildren();
    }
}
