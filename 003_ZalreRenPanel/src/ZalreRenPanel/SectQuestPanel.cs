/*
 * Shows the sect quest screen: a list of quest types, the details of one selected quest, and the
 * player's share level derived from sect quest experience. Opening fills the type list, selects
 * the first quest of the first type and sends a GetSectQuestHas request. A selection goes through
 * the SelectSectQuestInfo event, whose listener stores the quest key and redraws. Quest data
 * notifications either rebuild the list and reselect the first quest, or only redraw the details
 * and the share level.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen;
using System;
using System.Linq;
using ZalreRen.Models.SectModels;
using System.Collections.Generic;
using ZalreRen.Models.QuestModels;
using DG.Tweening;

namespace ZalreRenPanel
{
    public class SectQuestPanel : BasePanel
    {
        public static string Name = "Panel_SectQuest";
        public SectQuestTypeList QuestTypeListPanel;
        public SectQuestInfoView QuestInfoPanel;
        public ScrollRect scrollRect;
        public Text SharesLvTxt;
        public Button SectBiographyBtn;
        /// <summary>
        /// Quest types as last read from Data.Task; SelectFirstQuest reads them again.
        /// </summary>
        List<SectQuestTypeItemVO> _list;
        /// <summary>
        /// Key of the quest whose details are shown; empty until a quest is selected.
        /// </summary>
        private string currQuestKey = "";
        /// <summary>
        /// 打开面板
        /// </summary>
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            _list = Data.Task.GetSectQuestTypeList();
            QuestTypeListPanel.SetData(_list);
            // Cleared before selecting, so an empty type list leaves the details panel on an empty
            // key rather than on the previous opening's quest.
            currQuestKey = "";
            if (_list.Count > 0)
            {
                // Selection goes through the event rather than setting currQuestKey directly, so
                // one listener both stores the key and redraws. Entry 0 of the first type's quest
                // list is read, so that list is expected to be non-empty.
                Rexes.SelectSectQuestInfo.Invoke(Data.Task.GetSectHasQuestListByType(_list[0].type)[0]);
            }
            scrollRect.verticalNormalizedPosition = 1;
            UpdateDisplay();
            // Sent after the first draw, so what is shown first comes from data already cached.
            Get<SectModelSender>().SendGetSectQuestHas(new ZalreRen.Models.SectModels.GetSectQuestHas());
        }

        public override void AddListeners()
        {
            base.AddListeners();

            // Finish, get and full-update notifications all rebuild the type list and reselect the
            // first quest. This resets any selection the player made; the type list is read anew, and
            // nothing is selected when it is empty.
            Listeners += Data.dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe(_ => {
                QuestTypeListPanel.UpdateDisplay();
                SelectFirstQuest();
            } );

            Listeners += Data.dataCache.QuestGetNotifyUpdated.AsRexListener().Subscribe(_ => {
                QuestTypeListPanel.UpdateDisplay();
                SelectFirstQuest();
            });

            Listeners += Data.dataCache.QuestsUpdateNotifyUpdated.AsRexListener().Subscribe(_ => {
                QuestTypeListPanel.UpdateDisplay();
                SelectFirstQuest();
            });

            Listeners += Data.dataCache.QuestsUpsertNotifyUpdated.AsRexListener().Subscribe(_ => {
                UpdateDisplay();
            } );
            Listeners += Data.dataCache.QuestUpsertNotifyUpdated.AsRexListener().Subscribe(_ => {
                UpdateDisplay();
            } );

            Listeners += Data.dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe( _ => {
                UpdateDisplay();
            } );

            // Arg1 of the selection event is taken as the quest key.
            Listeners += Rexes.SelectSectQuestInfo.AsRexListener().Subscribe(o =>
            {
                currQuestKey = o.Arg1;
                UpdateDisplay();
            });

            Listeners += Rexes.SectHasQuestsRefresh.AsRexListener().Subscribe(_ =>
            {
                UpdateDisplay();
            });

            Listeners += SectBiographyBtn.AsRexListener().Subscribe((o) => {
                UIManager.Instance.Show(SectBiographyPanel.Name);
                Close();
            });
        }

        private void SelectFirstQuest()
        {
            _list = Data.Task.GetSectQuestTypeList();
            if (_list.Count > 0)
            {
                Rexes.SelectSectQuestInfo.Invoke(Data.Task.GetSectHasQuestListByType(_list[0].type)[0]);
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            QuestInfoPanel.SetData(currQuestKey);
            int SectQuestExp = Data.dataCache.Data.SectQuestExp;
            // Share levels come from static data with null entries dropped and are sorted by Lv
            // ascending, so the walk below can stop at the first level not reached.
            var list = DataStorage.GetObjects<SectQuestSharesLvInfo>().Where(o => o != null).ToList();
            list.Sort((SectQuestSharesLvInfo a, SectQuestSharesLvInfo b) => { return a.Lv.CompareTo(b.Lv); });
            int ShareLv = 0;
            // Keeps the Lv of the last entry whose LevelLimit the experience reaches. With limits
            // 0, 100 and 300 for levels 1 to 3 and 150 experience, levels 1 and 2 pass and level 3
            // stops the loop, giving 2. Experience under the first limit leaves 0. This holds only
            // while LevelLimit grows with Lv.
            for (int i = 0; i < list.Count; i++)
            {
                var model = list[i];
                if (SectQuestExp < model.LevelLimit)
                {
                    break;
                }
                else
                {
                    ShareLv = model.Lv;
                    continue;
                }
            }
            // Shows the level as Chinese numerals after the word for level.
            SharesLvTxt.text = $"等级{ZalreRen.ClientHelper.StringHelper.Convert2Chinese(ShareLv)}";
        }
    }
}
