/*
 * Shows a quest screen with a row of page toggles: page 0 lists quest types and the selected
 * quest's details, and the other pages open a retrospect panel. Selection travels through the
 * SelectQuestInfo event. Its handler stores the chosen quest in currPlayerQuest and pushes it to
 * the info panel. The dataCache quest notifications either reselect the first quest of the first
 * type or only redraw the current one. On open, the second toggle is shown only if some retrospect
 * task group holds a quest whose IsGetReward flag is set.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{
    public class QuestPanel : BasePanel
    {
        public static string Name = "Panel_Quest";
        public QuestTypeListPanel QuestTypeListPanel;
        public QuestInfoPanel QuestInfoPanel;
        public ScrollRect scrollRect;
        public Transform ToggleBtnsGp;
        /// <summary>
        /// These lists are filled in Awake from ToggleBtnsGp's children in order, so
        /// ToggleBtnList[i] and ToggleBtnTextList[i] belong to the same button.
        /// </summary>
        List<Toggle> ToggleBtnList;
        List<GameObject> ToggleBtnTextList;
        /// <summary>
        /// This list stays null until ShowPage(0) runs, and the notification handlers check it
        /// before reselecting.
        /// </summary>
        List<QuestTypeItemVO> _list;
        /// <summary>
        /// This is the quest passed to QuestInfoPanel. It is set by the SelectQuestInfo handler and
        /// cleared when page 0 is rebuilt.
        /// </summary>
        PlayerQuest currPlayerQuest;
        public RetrospectPanel retrospectPanel;
        public GameObject task;
        protected override void Awake()
        {
            base.Awake();
            ToggleBtnList = new List<Toggle>();
            ToggleBtnTextList = new List<GameObject>();
            for (int i = 0; i < ToggleBtnsGp.childCount; i++)
            {
                // The label object is child 0 of each button's child 1, and it is active only for
                // the current page.
                ToggleBtnTextList.Add(ToggleBtnsGp.GetChild(i).GetChild(1).GetChild(0).gameObject);
                ToggleBtnList.Add(ToggleBtnsGp.GetChild(i).GetComponent<Toggle>());
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // ShowPage itself runs only through the toggle listener, which fires when isOn
            // changes.
            ToggleBtnList[0].isOn = true;
            ToggleBtnTextList[0].SetActive(true);
            var retrospects = Melvitor.DataStorage.GetObjects<RetrospectInfo>();
            bool isInfoRedNot = false;
            // The scan stops at the first match: the inner break leaves the task group, and the
            // outer check leaves the retrospect loop. For example, if the second task of the first
            // retrospect qualifies, nothing after it is read.
            foreach (var item in retrospects)
            {
                for (int i = 0; i < item.TaskGroup.Count; i++)
                {
                    var _playerQuest = Get<DataManager>().Task.GetQuestData(item.TaskGroup[i]);
                    if (_playerQuest != null && _playerQuest.IsGetReward)
                    {
                        isInfoRedNot = true;
                        break;
                    }
                }
                if (isInfoRedNot)
                    break;
            }
            // Toggle 1 leads to the retrospect page, so it is hidden when no quest qualifies.
            ToggleBtnList[1].gameObject.SetActive(isInfoRedNot);
        }


        public override void AddListeners()
        {
            base.AddListeners();
            // These three handlers redraw the type list and reselect the first quest of the first
            // type. That selection comes back through the SelectQuestInfo handler below, which
            // refreshes the info panel.
            Listeners += Data.dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                this.QuestTypeListPanel.UpdateDisplay();
                if (_list != null && _list.Count > 0)
                    Rexes.SelectQuestInfo.Invoke(Data.Task.GetQuestListByType(_list[0].type, true)[0]);
            });
            Listeners += Data.dataCache.QuestGetNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                this.QuestTypeListPanel.UpdateDisplay();
                if (_list != null && _list.Count > 0)
                    Rexes.SelectQuestInfo.Invoke(Data.Task.GetQuestListByType(_list[0].type, true)[0]);
            });
            Listeners += Data.dataCache.QuestsUpdateNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                this.QuestTypeListPanel.UpdateDisplay();
                if (_list != null && _list.Count > 0)
                    Rexes.SelectQuestInfo.Invoke(Data.Task.GetQuestListByType(_list[0].type, true)[0]);
            });
            Listeners += Data.dataCache.QuestsUpsertNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                UpdatePanelDisplay();
            });
            Listeners += Data.dataCache.QuestUpsertNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                UpdatePanelDisplay();
            });

            // This is a second handler on QuestFinishNotifyUpdated, so on that event both run, and
            // this one redraws the info panel with currPlayerQuest.
            Listeners += Data.dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe(_ =>
            {
                UpdatePanelDisplay();
            });

            Listeners += Rexes.SelectQuestInfo.AsRexListener().Subscribe(o =>
            {
                // Arg1 carries the selected PlayerQuest.
                currPlayerQuest = o.Arg1;
                UpdatePanelDisplay();
            });
            for (int i = 0; i < ToggleBtnList.Count; i++)
            {
                var Toggle = ToggleBtnList[i];
                var index = i;
                // Only a toggle turning on switches pages, so the toggle turning off does not
                // cause a second ShowPage.
                Listeners += Toggle.AsRexListener().Subscribe(isOn => {
                    if (isOn)
                        ShowPage(index);
                });
            }
        }
        void ShowPage(int pageIndex)
        {
            for (int i = 0; i < ToggleBtnTextList.Count; i++)
            {

                if (i == pageIndex)
                {
                    ToggleBtnTextList[i].SetActive(true);
                }
                else
                {
                    ToggleBtnTextList[i].SetActive(false);
                }
            }
            task.SetActive(pageIndex == 0);//任务
            retrospectPanel.gameObject.SetActive(pageIndex != 0);//回顾
            if (pageIndex == 0)
            {
                // Rebuilding page 0 clears the selection and then, when types exist, selects the
                // first quest of the first type. The list then scrolls back to the top.
                _list = Data.Task.GetQuestTypeList();
                this.QuestTypeListPanel.SetData(_list);
                currPlayerQuest = null;
                if (_list.Count > 0)
                {
                    Rexes.SelectQuestInfo.Invoke(Data.Task.GetQuestListByType(_list[0].type, true)[0]);
                }
                scrollRect.verticalNormalizedPosition = 1;
                UpdatePanelDisplay();
            }
            else
                retrospectPanel.Open();
        }
        /// <summary>
        /// currPlayerQuest may be null here, and that null is passed on to the info panel as is.
        /// </summary>
        public virtual void UpdatePanelDisplay()
        {
            this.QuestInfoPanel.SetData(currPlayerQuest);
        }
    }
}
