/*
 * Shows the community board quests held in Data.dataCache, along with weekly finish progress. Each
 * open initializes the week reward model, draws from cached data, then asks the server for the
 * board. The reply overwrites the cached counts and lists and triggers a redraw. Quest slots
 * select a quest into InfoView, and its get, abort and refresh buttons send the matching request.
 * Each of those requests ends by asking for the board again, as does any QuestUpdate event.
 * selectIndex keeps the chosen slot across redraws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

namespace ZalreRenPanel
{
    public class CommunityBoardPanel : BasePanel
    {
        public static string Name = "Panel_CommunityBoard";

        [Header("Panel")]
        public CommunityBoardInfoView InfoView;

        public CommunityBoardWeekRewardModel WeekRewardModel;

        public RectTransform ItemLayer;
        List<CommunityBoardQuestItem> questItems;

        public Text NumTxt;
        public Button SumbitBtn;

        /// <summary>
        /// Collects one CommunityBoardQuestItem per ItemLayer child in child order. This fixes the
        /// slot count that AddListeners and UpdateInfoDisplay iterate over.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            questItems = new List<CommunityBoardQuestItem>();
            int count = ItemLayer.childCount;
            for (int i = 0; i < count; i++)
            {
                questItems.Add(ItemLayer.GetChild(i).GetComponent<CommunityBoardQuestItem>());
            }
        }
        /// <summary>
        /// Index of the chosen slot. It is not reset when the list shrinks; UpdateInfoDisplay falls
        /// back to the first quest instead.
        /// </summary>
        int selectIndex;

        public override void AddListeners()
        {
            base.AddListeners();

            for (int i = 0; i < questItems.Count; i++)
            {
                var item = questItems[i];
                // Copied per iteration so each handler stores its own index.
                var index = i;
                Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(o =>
                {
                    selectIndex = index;
                    SetInfoView(item.DisplayedData);
                });
            }

            Listeners += InfoView.GetBtn.AsRexListener().Subscribe(o =>
            {
                OnClickGetQuest();
            });

            Listeners += InfoView.AbortBtn.AsRexListener().Subscribe(o =>
            {
                OnClickAbortQuest();
            });

            Listeners += InfoView.RefreshBtn.AsRexListener().Subscribe(o =>
            {
                OnClickRefreshQuest();
            });

            Listeners += SumbitBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(CommunityBoardSubmissionPanel.Name);
            });

            //更新数据
            Listeners += Rexes.QuestUpdate.AsRexListener().Subscribe(_ =>
            {
                // Any quest update requests the board from the server rather than redrawing from
                // the cache.
                RefreshData();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            //刷数据
            WeekRewardModel.Init();
            // Draws from the cache first, so the slots are filled before the reply arrives.
            UpdateInfoDisplay();
            RefreshData();

            //检查角色和NPC物品信息
            Data.CheckAndGetAllItems(null);
        }

        void RefreshData()
        {
            Get<QuestModelSender>().SendGenCommunityBoardQuests(new GenCommunityBoardQuests { })
            .OnResult(o =>
            {
                // The cached lists are cleared and refilled in place rather than replaced, so
                // other holders of those list objects see the new contents.
                Data.dataCache.Data.CommunityBoradQuestNum = o.CommunityBoradQuestNum;
                Data.dataCache.Data.CommunityBoradWeekFinishCount = o.CommunityBoradWeekFinishCount;
                Data.dataCache.Data.CommunityBoradWeekFinishReward.Clear();
                Data.dataCache.Data.CommunityBoardQuest.Clear();
                for (int i = 0; i < o.CommunityBoardQuest.Count; i++)
                {
                    Data.dataCache.Data.CommunityBoardQuest.Add(o.CommunityBoardQuest[i]);
                }
                for (int i = 0; i < o.CommunityBoradWeekFinishReward.Count; i++)
                {
                    Data.dataCache.Data.CommunityBoradWeekFinishReward.Add(o.CommunityBoradWeekFinishReward[i]);
                }
                Data.dataCache.Data.CommunityBoradQuestRefreshCount = o.CommunityBoradQuestRefreshCount;
                UpdateInfoDisplay();
            });
        }

        void UpdateInfoDisplay()
        {
            var questlist = Data.dataCache.Data.CommunityBoardQuest;
            for (int i = 0; i < questItems.Count; i++)
            {
                // Slots without a quest are hidden and given null data.
                if (i < questlist.Count)
                {
                    questItems[i].gameObject.SetActive(true);
                    questItems[i].SetData(questlist[i]);
                }
                else
                {
                    questItems[i].gameObject.SetActive(false);
                    questItems[i].SetData(null);
                }
            }
            // The shown quest falls back in order: the stored index if it is still in range, then
            // the first quest, then null. For example, selectIndex 3 with 2 quests shows quest 0
            // while selectIndex stays 3.
            if (questlist.Count > selectIndex)
            {
                SetInfoView(questlist[selectIndex]);
            }
            else if (questlist.Count > 0)
            {
                SetInfoView(questlist[0]);
            }
            else
            {
                SetInfoView(null);
            }

            NumTxt.text = "任务库存:" + Data.dataCache.Data.CommunityBoradQuestNum;
            WeekRewardModel.SetSlider(Data.dataCache.Data.CommunityBoradWeekFinishCount);
            // The submit button's second child is shown only when some daily quest is completed
            // but its reward has not been taken.
            var quest = Data.Task.GetQuestListByType(QuestType.Daily, false).Find(o => o.GetIsCompleted() && !o.IsGetReward);
            SumbitBtn.transform.GetChild(1).gameObject.SetActive(quest != null);
        }

        public override void Close()
        {
            base.Close();
            // Each Open calls WeekRewardModel.Init and each Close calls RemoveListener on it.
            WeekRewardModel.RemoveListener();
        }

        void SetInfoView(PlayerBountyQuest item)
        {
            InfoView.SetData(item);
            UpdateBtnState();
        }

        void UpdateBtnState()
        {
            for (int i = 0; i < questItems.Count; i++)
            {
                var item = questItems[i];
                // Each slot's data is compared with InfoView's data through !=, so the matching
                // slot is white and all others are clear.
                item.SelectImg.color = item.DisplayedData != InfoView.DisplayedData ? Color.clear : Color.white;
            }
        }

        /// <summary>
        /// Sends InfoView's current quest. After the reply, sect quests are reported to GSdk
        /// statistics with their id and title, and then the board is requested again.
        /// </summary>
        void OnClickGetQuest()
        {
            Get<QuestModelSender>().SendGetQuest(new GetQuest { Quest = InfoView.DisplayedData.Quest })
            .OnResult(o =>
            {
                //埋点统计
                //领取任务
                if (InfoView.DisplayedData.GetQuestObject().Type == QuestType.Sect)
                {
                    GSdk.Statistic.TakeTheTask(InfoView.DisplayedData.Quest, InfoView.DisplayedData.GetQuestObject()?.Title);
                }
                RefreshData();
            });
        }

        void OnClickRefreshQuest()
        {
            // Refresh and abort both send the displayed quest and request the board again after
            // the reply.
            Get<QuestModelSender>().SendRefreshCommunityBoradQuest(new RefreshCommunityBoradQuest { Quest = InfoView.DisplayedData.Quest })
            .OnResult(o =>
            {
                RefreshData();
            });
        }

        void OnClickAbortQuest()
        {
            Get<QuestModelSender>().SendAbortCommunityBoradQuest(new AbortCommunityBoradQuest { Quest = InfoView.DisplayedData.Quest })
            .OnResult(o =>
            {
                RefreshData();
            });
        }
    }
}
