/*
 * Runs a three-tab quest panel. Each tab shows one menu list view, and a detail panel shows
 * whatever quest the task manager has selected. Opening the panel refreshes every list, switches
 * to the first tab and picks a first menu entry and quest. The manager then reports that choice
 * back through its change stream, which fills the detail panel. When the manager reports a new
 * menu height, a coroutine resizes every list's scroller and scrolls each list flagged for first
 * placement to the selected quest, once.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{
    public class QuestIIPanel : BasePanel
    {
        /// <summary>
        /// ShowMenu uses a toggle's index directly on MenuListViews, so the two arrays pair up by
        /// position.
        /// </summary>
        public Toggle[] MenuToggles = new Toggle[3];
        public QuestIIInfoPanel QuestInfoPanel;
        public QuestIIMenuListView[] MenuListViews = new QuestIIMenuListView[3];
        public CellQuestItemManager CellQuestItemManager;

        /// <summary>
        /// The overlay is shown (alpha 1) only while no quest is selected, and NoneTxt holds its
        /// message from config.
        /// </summary>
        public CanvasGroup NoneCg;
        public Text NoneTxt;
        protected override void Awake()
        {
            base.Awake();
            for (int i = 0; i < MenuListViews.Length; i++)
            {
                MenuListViews[i].DataInit();
            }
            // If the config entry is missing, NoneTxt keeps its scene text. The stored text
            // carries backslash-n pairs, which the Replace turns into real line breaks.
            MsgTipLogInfo msgTipsInfo = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.QuestInfoNoneTip");
            if (msgTipsInfo != null)
            {
                NoneTxt.text = msgTipsInfo.Desc;
                NoneTxt.text = NoneTxt.text.Replace("\\n", "\n");
            }
        }

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Data.Task.Manager.SelectQuestChange.AsRexListener().Subscribe(_=>
            {
                QuestInfoPanel.SetData(Data.Task.Manager.SelectQuest);
                // Every selection change goes through here, so the detail panel and the
                // empty-state overlay always follow the manager's current quest.
                NoneCg.alpha = Data.Task.Manager.SelectQuest == null ? 1 : 0;
            });

            Listeners += Data.Task.Manager.SelectMenuHeight.AsRexListener().Subscribe(_ => {
                // The coroutine is started by name, so each height change starts a new run.
                StartCoroutine("MenuListViewsUpdateSize");
            });
            for (int i = 0; i < MenuToggles.Length; i++)
            {
                // Each lambda captures its own copy of the index. Capturing the shared loop
                // variable would make every lambda read MenuToggles.Length after the loop ends.
                var index = i;
                Listeners += MenuToggles[index].AsRexListener().Subscribe(_ => {

                    ShowMenu(index);
                });
            }
        }

        public static string Name = "Panel_QuestII";
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            Data.Task.Manager.ItemManager = CellQuestItemManager;
            for (int i = 0; i < MenuListViews.Length; i++)
            {
                MenuListViews[i].RefreshDatas();
            }
            // Setting isOn may not fire the listener if the first toggle is already on, so
            // ShowMenu(0) is also called directly.
            MenuToggles[0].isOn = true;
            ShowMenu(0);
            int type = 0;
            var list = Data.Task.GetQuestListByType((ZalreRen.Models.QuestModels.QuestType)type, true);
            if (list.Count > 0)
            {
                var menuInfo = Data.Task.GetQuestMenuInfo(list[0].Quest);
                // This flag makes the resize coroutine scroll this list to the selected quest
                // after layout. The coroutine clears it afterwards.
                MenuListViews[0].IsSetInitPos = true;
                Data.Task.Manager.SelectMenuVO = MenuListViews[0].GetVoByList(menuInfo.ListId);
                Data.Task.Manager.SelectQuest = list[0].Quest;
            }
            else
            {
                // With no quests of type 0, the list's first entry is used. A quest entry selects
                // its own quest, and a list header selects its first main quest. An empty header,
                // another item type or no entry at all clears the selection, which shows the none
                // overlay.
                var vo = MenuListViews[0].GetVO(0);
                Data.Task.Manager.SelectMenuVO = vo;
                if (vo == null)
                {
                    Data.Task.Manager.SelectQuest = null;
                }
                else if (vo.ItemType == QuestMenuItemType.QuestItem)
                {
                    Data.Task.Manager.SelectQuest = vo.QuestKey;
                }
                else if (vo.ItemType == QuestMenuItemType.ListToggle)
                {
                    var allQuests = vo.GetMainQuestMenuQuests();
                    if (allQuests.Count > 0)
                    {
                        Data.Task.Manager.SelectQuest = allQuests[0];
                    }
                    else
                    {
                        Data.Task.Manager.SelectQuest = null;
                    }
                }
                else
                {
                    Data.Task.Manager.SelectQuest = null;
                }
                // Without a found quest to scroll to, the first list goes to position 0.
                MenuListViews[0].SetPos(0);
            }
        }

        void ShowMenu(int index)
        {
            for (int i = 0; i < MenuListViews.Length; i++)
            {
                if (i == index)
                {
                    MenuListViews[i].Show();
                }
                else
                {
                    MenuListViews[i].Hide();
                }
            }
        }

        IEnumerator MenuListViewsUpdateSize()
        {
            // Yielding a plain number resumes on a later frame. This gives the layout a frame to
            // apply the new height before the scrollers resize, and placement waits one more frame
            // after that.
            yield return 2;
            for (int i = 0; i < MenuListViews.Length; i++)
            {
                MenuListViews[i].Scroller.Resize();
            }
            yield return 3;
            for (int i = 0; i < MenuListViews.Length; i++)
            {
                if (MenuListViews[i].IsSetInitPos)
                {
                    MenuListViews[i].SetPosByQuest(Data.Task.Manager.SelectQuest);
                    MenuListViews[i].IsSetInitPos = false;
                }
            }
        }
    }
}
