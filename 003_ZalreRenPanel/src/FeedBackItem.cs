/*
 * Shows one feedback question with its choice toggles and records the player's picks in
 * DataManager.feedBackDic, under the index given by SetIndex. Each UpdateDisplay disposes the old
 * subscriptions and subscribes every toggle again. ChoiceType.Only keeps one pick by unticking the
 * previous toggle when a new one comes on; other types collect every selected index. SetIndex
 * should run before any toggle changes, as the handlers read itemIndex.
 */
using ZalreRen.Models.CoreModels;
using Melvitor;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class FeedBackItem : ViewBehaviour<FeedBackInfo>
{
    public Text Txt_Title;
    public List<Toggle> ToggleBtnList;
    int itemIndex;
    private DataManager _dataManager;
    List<Toggle> ToggleList = new List<Toggle>();
    List<int> seleces = new List<int>();

    /// <summary>
    /// Resolved from the global mapper on first use and cached afterwards.
    /// </summary>
    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }

            return _dataManager;
        }
    }

    protected override void Awake()
    {
        base.Awake();

    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }
        Listeners?.Dispose();
        var raw = DataStorage.GetObject<FeedBackDesc>(DisplayedData.FeedBackDesc);
        Txt_Title.text = raw.Desc;
        for (int i = 0; i < ToggleBtnList.Count; i++)
        {
            // Toggles past the number of choices are hidden; each label is the first Text found
            // under its toggle.
            ToggleBtnList[i].gameObject.SetActive(i < raw.Choice.Count);
            if (i < raw.Choice.Count)
                ToggleBtnList[i].gameObject.GetComponentInChildren<Text>().text = raw.Choice[i];
        }

        for (int i = 0; i < ToggleBtnList.Count; i++)
        {
            var toggle = ToggleBtnList[i];
            var toggleIndex = i;
           

            Listeners += toggle.AsRexListener().Subscribe(isOn =>
            {
                if (isOn)
                {
                    if (DisplayedData.ChoiceType == ChoiceType.Only)
                    {
                        // First pick in single mode: remember the toggle and its index.
                        if (seleces.Count < 1)
                        {
                            ToggleList.Clear();
                            ToggleList.Add(toggle);
                            seleces.Add(toggleIndex);
                        }
                        else//去掉已选的,选中新选项
                        {
                            // seleces[0] is overwritten before the old toggle is unticked, so if
                            // unticking re-enters this handler with false, its Remove no longer
                            // finds the old index and the new pick survives.
                            seleces[0] = toggleIndex;
                            ToggleList[0].isOn = false;
                            ToggleList[0] = toggle;
                        }
                    }
                    else
                    {
                        seleces.Add(toggleIndex);
                    }
                }
                else
                {
                    if (DisplayedData.ChoiceType == ChoiceType.Only)
                    {
                        ToggleList[0].isOn = false;
                        seleces.Remove(toggleIndex);
                    }
                    else
                    {
                        seleces.Remove(toggleIndex);
                    }
                }
                // The dictionary stores the seleces list object itself, so later changes show
                // through; an empty selection removes the key.
                if (seleces.Count > 0)
                {
                    DataManager.feedBackDic[itemIndex] = seleces;
                }
                else if (seleces.Count <= 0 && DataManager.feedBackDic.ContainsKey(itemIndex))
                {
                    DataManager.feedBackDic.Remove(itemIndex);
                }
            });
        }
    }

    public void SetIndex(int index)
    {
        itemIndex = index;
    }

}
