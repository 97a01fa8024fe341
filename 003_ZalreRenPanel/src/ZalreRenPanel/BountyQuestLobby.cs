/*
 * Shows a city's bounty quests on a fixed set of buttons, with one quest detailed in InfoView and
 * a reward button that opens the submission panel for the same city. UpdateView runs on open and
 * on every quest or city update, and each run refills the buttons and the detail from the city
 * data. Clicking a button moves the detail to its quest. The isOpened flag lets UpdateView tell
 * the first fill from later refreshes.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{
    public class BountyQuestLobby : BasePanel
    {
        public static string Name = "Panel_BountyQuestLobby";

        #region Field

        /// <summary>
        /// 活跃委托列表
        /// </summary>
        [Header("Panel")] public BountyQuestBtnView[] BountyQuestBtns;

        /// <summary>
        /// 显示信息
        /// </summary>
        public BountyQuestInfoView InfoView;

        /// <summary>
        /// 报酬按钮
        /// </summary>
        public Button RewardBtn;

        /// <summary>
        /// 当前界面显示城市key
        /// </summary>
        string cityKey = "";

        bool isOpened = false;

        #endregion

        #region Action

        /// <summary>
        /// 子类重写该方法,实现自身监听的注册
        /// </summary>
        public override void AddListeners()
        {
            base.AddListeners();

            Listeners += Rexes.QuestUpdate.AsRexListener()
                .Subscribe(_ =>
                {
                    UpdateView();
                });

            Listeners += Rexes.CityUpdate.AsRexListener()
                .Subscribe(_ =>
                {
                    UpdateView();
                });

            for (int i = 0; i < BountyQuestBtns.Length; i++)
            {
                var btn = BountyQuestBtns[i];
                // btn is declared inside the loop, so each subscription shows its own button's
                // data rather than the last button's.
                Listeners += btn.GetComponent<Button>().AsRexListener()
                    .Subscribe(_ =>
                    {
                        SetInfoView(btn.DisplayedData);
                    });
            }

            Listeners += RewardBtn.AsRexListener()
                .Subscribe(_ =>
                {
                    UIManager.Instance.Show(BountyQuestSubmissionPanel.Name,new OpenParam() {CityKey = cityKey});
                });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            // A missing param gives a null key; when GetCityData finds no city, the panel closes
            // at once.
            cityKey = openParam == null ? null : openParam.CityKey;

            var data = Data.GetCityData(cityKey);
            if (data == null)
            {
                Close();
                return;
            }

            UpdateView();
            // Set after the first UpdateView so that call still counts as the opening fill.
            isOpened = true;
        }

        public override void Close()
        {
            base.Close();
            isOpened = false;
        }

        #endregion

        #region Method

        void UpdateView()
        {
            var cityItem = Data.GetCityData(cityKey);
            if (cityItem == null)
            {
                return;
            }

            var questList = new List<PlayerBountyQuest>();
            if (cityItem.Quests.Count > 0)
            {
                // Quests are taken in the index order MathfHelper.ListRandom returns for the quest
                // count.
                var ranIndex = MathfHelper.ListRandom(cityItem.Quests.Count);

                for (int i = 0; i < ranIndex.Count; i++)
                {
                    questList.Add(cityItem.Quests[ranIndex[i]]);
                }
            }

            InfoView.SetData(null);

            // The i-th quest goes to the button at the i-th returned index. Leftover buttons get
            // null data, and InfoView takes the first quest placed.
            var btnIndexs = MathfHelper.ListRandom(BountyQuestBtns.Length);
            for (int i = 0; i < btnIndexs.Count; i++)
            {
                var btnView = BountyQuestBtns[btnIndexs[i]];
                if (i < questList.Count)
                {
                    btnView.SetData(new BountyQuestInfoItem() { City = cityKey, Quest = questList[i] });

                    if (InfoView.DisplayedData == null)
                    {
                        InfoView.SetData(btnView.DisplayedData);
                    }
                }
                else
                {
                    btnView.SetData(null);
                }
            }

            if (questList.Count <= 0)
            {
                // An empty city shows MsgTip_CityQuestHasnot on the opening fill and
                // MsgTip_CityQuestHasnot2 on later refreshes; nothing shows if the config entry is
                // missing.
                var msgInfo = isOpened
                    ? DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_CityQuestHasnot2")
                    : DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_CityQuestHasnot");

                if (msgInfo != null)
                {
                    TipMgr.ShowMsg(msgInfo.Desc);
                }
            }

            UpdateBtnState();
        }

        void SetInfoView(BountyQuestInfoItem item)
        {
            InfoView.SetData(item);
            UpdateBtnState();
        }

        /// <summary>
        /// Disables the button whose data is the very object in InfoView, compared by reference, so
        /// the shown quest can't be picked again; a null button and a null InfoView also match.
        /// </summary>
        void UpdateBtnState()
        {
            for (int i = 0; i < BountyQuestBtns.Length; i++)
            {
                var btnView = BountyQuestBtns[i];
                btnView.GetComponent<Button>().interactable = !ReferenceEquals(btnView.DisplayedData, InfoView.DisplayedData);
            }
        }

        #endregion
    }
}
