/*
 * Shows the player's progress through the biography entries of their current sect. It derives a
 * share level from sect quest experience, fills the list with one pooled item per biography entry,
 * computes a completion percentage, lists the sect's biography rewards, and picks a finished or
 * unfinished description. Open and every QuestUpdate event both call UpdateShow, which rebuilds
 * the whole view from the data cache and DataStorage. ClearItems runs before the list is refilled,
 * so pooled items are returned before new ones are taken, and sectBiographyItems records what must
 * be recycled.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.SectModels;

namespace ZalreRenPanel
{
    public class SectBiographyPanel : BasePanel
    {
        public static new string Name = "Panel_SectBiography";

        public Image SectIcon;
        public Text SectTxt;
        public Slider SectSlider;
        public Text SliderText;
        public RewardListView RewardList;
        public Text SectDesc;
        public Text SharesLvTxt;

        public Button SectQuestBtn;

        public RectTransform SectBiographyList;
        public GameObject SectBiographyItem;

        /// <summary>
        /// Items currently taken from the pool; ClearItems recycles exactly these and empties the
        /// list.
        /// </summary>
        List<SectBiographyItem> sectBiographyItems = new List<SectBiographyItem>();

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.QuestUpdate.AsRexListener().Subscribe(_ =>
            {
                UpdateShow();
            });
            Listeners += SectQuestBtn.AsRexListener().Subscribe(o =>
            {
                UIManager.Instance.Show(SectQuestPanel.Name);
                Close();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            UpdateShow();
        }

        public void UpdateShow()
        {
            int sectQuestExp = Data.dataCache.Data.SectQuestExp;

            List<SectQuestSharesLvInfo> sectQuestSharesLvInfos = DataStorage.GetObjects<SectQuestSharesLvInfo>().Where(o => o != null).ToList();
            // Sorting by Lv matters because the loop below stops at the first level whose
            // LevelLimit is not reached and keeps the last level it passed. For example, limits 0,
            // 100 and 300 for levels 1 to 3 with exp 150 give shareLv 2, and exp below the first
            // limit leaves shareLv at 0.
            sectQuestSharesLvInfos.Sort((a, b) => a.Lv.CompareTo(b.Lv));
            int shareLv = 0;
            for (int i = 0; i < sectQuestSharesLvInfos.Count; i++)
            {
                SectQuestSharesLvInfo tempInfo = sectQuestSharesLvInfos[i];
                if (sectQuestExp < tempInfo.LevelLimit)
                {
                    break;
                }
                shareLv = tempInfo.Lv;
            }
            SharesLvTxt.text = "等级" + StringHelper.Convert2Chinese(shareLv);

            List<SectBiographyInfo> sectBiographyInfos = DataStorage.GetObjects<SectBiographyInfo>().Where(o => o.Sect.Equals(Data.dataCache.Data.Charater.CurSect)).ToList();
            sectBiographyInfos.Sort((a, b) => a.Sort.CompareTo(b.Sort));
            ClearItems();
            int allNum = 0;
            for (int i = 0; i < sectBiographyInfos.Count; i++)
            {
                var itemGO = ObjectPool.GetInstance().GetObj("SectBiographyItem", SectBiographyItem);
                // Passing false keeps the item's local layout instead of preserving its world
                // position under the new parent.
                itemGO.transform.SetParent(SectBiographyList, false);
                SectBiographyItem sectBiographyItem = itemGO.GetComponent<SectBiographyItem>();
                if (sectBiographyItem == null)
                {
                    break;
                }
                sectBiographyItems.Add(sectBiographyItem);
                sectBiographyItem.SetData(sectBiographyInfos[i]);
                PlayerQuest playerQuest = Data.Task.GetQuestData(sectBiographyInfos[i].Quest);
                // Only quests whose reward has been claimed count as finished; a quest with no
                // player data counts as unfinished.
                if (playerQuest != null && playerQuest.IsGetReward)
                {
                    allNum++;
                }
            }

            // Using 1 when there are no entries avoids a division by zero and yields 0 percent.
            // Integer division truncates, so 2 of 3 claimed gives 200 / 3 = 66.
            int maxNum = sectBiographyInfos.Count <= 0 ? 1 : sectBiographyInfos.Count;
            int progress = allNum * 100 / maxNum;

            SectSlider.maxValue = 100;
            SectSlider.value = progress;
            SliderText.text = $"{progress}%";

            SectInfo sectInfo = Data.dataCache.Data.Charater.GetCurSectObject();
            SectTxt.text = sectInfo.Name;
            // Show Rewards
            RewardInfo rewardInfo = new RewardInfo();
            for (int i = 0; i < sectInfo.BiographyReward.Count; i++)
            {
                rewardInfo.AddInventoryItem(new RewardInfoItem()
                {
                    InventoryItem = sectInfo.BiographyReward[i],
                });
            }
            RewardList.SetData(rewardInfo);

            // The finished description needs every entry claimed, since only all of them reach
            // 100.
            SectDesc.text = progress >= 100 ? sectInfo.BiographyFinishDesc : sectInfo.BiographyUnfinishDesc;
            // Configured text holds line breaks as a backslash followed by n; this turns them into
            // real newlines.
            SectDesc.text = SectDesc.text.Replace("\\n", "\n");
        }

        void ClearItems()
        {
            // Walking backwards lets entries be removed from the list during the loop without
            // skipping any.
            for (int i = sectBiographyItems.Count - 1; i >= 0; i--)
            {
                var io = sectBiographyItems[i];
                ObjectPool.GetInstance().RecycleObj(io.gameObject, "SectBiographyItem");
                sectBiographyItems.Remove(io);
            }
            // Unparents whatever still sits under the list, including objects not tracked in
            // sectBiographyItems.
            SectBiographyList.DetachChildren();
        }
    }
}
