/*
 * Shows one pooled row per bounty quest returned by Data.Task.GetQuestListByType, and rebuilds the
 * whole list on Open and on every QuestUpdate event. Rows come from ObjectPool under the key
 * CommunityBoardSubmissionObj and are tracked in bountyQuestSubmissions so the next rebuild can
 * give them back. Two other events move bg between the first and second entries of posList, so
 * posList needs at least two entries.
 */
using Cinemachine;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.ClientHelper;
using Spine.Unity;
using Melvitor.UnityRex;
namespace ZalreRenPanel
{
    public class CommunityBoardSubmissionPanel : BasePanel
    {
        public static string Name = "Panel_CommunityBoardSubmission";

        [Header("Panel")]
        public RectTransform PrefabsPos;


        public GameObject Prefab;
        /// <summary>
        /// Index 0 is the resting position of bg, and index 1 is used while the select-task-bag
        /// view is open.
        /// </summary>
        public Vector2[] posList;

        List<BountyQuestSubmissionObjView> bountyQuestSubmissions = new List<BountyQuestSubmissionObjView>();

        public override void AddListeners()
        {
            base.AddListeners();

            Listeners += Rexes.QuestUpdate.AsRexListener<ActionArgument<Future<EmptyResult>>>().Subscribe((_) =>
            {
                UpdateView();
            });

            Listeners += Rexes.OpenSelectTaskBagView.AsRexListener<ActionArgument<Future<EmptyResult>>>().Subscribe((_) =>
            {
                bg.anchoredPosition = posList[1];
            });
            Listeners += Rexes.CloseSelectTaskBagView.AsRexListener<ActionArgument<Future<EmptyResult>>>().Subscribe((_) =>
            {
                bg.anchoredPosition = posList[0];
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Starts from index 0, whatever position an earlier open or close event left bg in.
            bg.anchoredPosition = posList[0];
            UpdateView();
        }

        void UpdateView()
        {
            // Returns the rows from the previous build first, so repeated updates do not stack
            // duplicate rows.
            ClearItemList();
            var list = Data.Task.GetQuestListByType(QuestType.Bounty,true);
            for (int i = 0; i < list.Count; i++)
            {
                var _obj = ObjectPool.GetInstance().GetObj("CommunityBoardSubmissionObj", Prefab);
                var _data = _obj.GetComponent<BountyQuestSubmissionObjView>();
                // Passing false drops the object's world position so it takes PrefabsPos's space,
                // and the local position is then zeroed.
                _obj.transform.SetParent(PrefabsPos, false);
                _obj.transform.localPosition = Vector3.zero;
                bountyQuestSubmissions.Add(_data);
                _data.SetData(list[i]);
            }
        }

        void ClearItemList()
        {
            for (int i = bountyQuestSubmissions.Count - 1; i >= 0; i--)
            {
                var questSubmission = bountyQuestSubmissions[i];
                // Recycles under the same key that UpdateView uses to fetch rows, then clears the
                // row's data once it is out of the list.
                ObjectPool.GetInstance().RecycleObj(questSubmission.gameObject, "CommunityBoardSubmissionObj");
                bountyQuestSubmissions.Remove(questSubmission);
                questSubmission.SetData(null);
                PrefabsPos.DetachChildren();
            }
        }


    }
}
