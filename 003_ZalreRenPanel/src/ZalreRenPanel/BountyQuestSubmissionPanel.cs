/*
 * Lists the player's bounty quests for one city as pooled entries under PrefabsPos. Open takes the
 * city key and closes if the city is unknown. UpdateView runs on open and on each quest update,
 * recycling the old entries before building one per matching quest.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using UnityEngine;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.QuestModels;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class BountyQuestSubmissionPanel : BasePanel
    {
        public static string Name = "Panel_BountyQuestSubmission";

        #region Field

        /// <summary>
        /// 脚本预设
        /// </summary>
        [Header("Panel")] public UnityEngine.RectTransform PrefabsPos;
        public UnityEngine.GameObject Prefab;

        List<BountyQuestSubmissionObjView> bountyQuestSubmissions = new List<BountyQuestSubmissionObjView>();

        /// <summary>
        /// 当前界面显示城市key
        /// </summary>
        string cityKey = "";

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
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            cityKey = openParam == null ? null : openParam.CityKey;

            var data = Data.GetCityData(cityKey);
            if (data == null)
            {
                Close();
                return;
            }

            UpdateView();
        }

        #endregion

        #region Method

        void UpdateView()
        {
            ClearItemList();

            // Only Bounty quests whose City equals the panel's cityKey are listed.
            var questList = Data.Task.GetQuestListByType(QuestType.Bounty).FindAll(o => o.City.Equals(cityKey));

            for (int i = 0; i < questList.Count; i++)
            {
                // Entries are fetched here and recycled in ClearItemList under the same pool key,
                // so the two keys must match.
                var obj = ObjectPool.GetInstance().GetObj("BountyQuestSubmissionmButton", Prefab);
                var infoView = obj.GetComponent<BountyQuestSubmissionObjView>();
                // Passing false keeps the entry's local layout instead of its world position when
                // it joins PrefabsPos.
                obj.transform.SetParent(PrefabsPos, false);
                bountyQuestSubmissions.Add(infoView);

                infoView.SetData(questList[i]);
            }
        }

        /// <summary>
        /// 清除界面上的item
        /// </summary>
        void ClearItemList()
        {
            // Walks backwards so removing the current entry does not shift the entries still to
            // visit.
            for (int i = bountyQuestSubmissions.Count - 1; i >= 0; i--)
            {
                var itemView = bountyQuestSubmissions[i];

                ObjectPool.GetInstance().RecycleObj(itemView.gameObject, "BountyQuestSubmissionmButton");

                bountyQuestSubmissions.Remove(itemView);
                itemView.SetData(null);
                // DetachChildren unparents every child of PrefabsPos, not just this entry.
                PrefabsPos.DetachChildren();
            }
        }

        #endregion
    }
}
