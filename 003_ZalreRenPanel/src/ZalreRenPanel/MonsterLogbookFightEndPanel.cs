/*
 * Shows the rewards of a won fight. The reward matching
 * GameConfigInfo.Default.MonsterLogbookSpecitem goes into SpecItemView, and the rest go into a
 * grid of FightEndItemView cells. A missing parameter or a lost fight closes the panel at once.
 * Cell views are created once and reused across opens, hidden when there are fewer rewards, and
 * the grid cell size shrinks once more than CHANGE_LIMIT views exist. Close calls the fight's
 * OnCloseCall and forgets the parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
namespace ZalreRenPanel
{
    public class MonsterLogbookFightEndPanel : BasePanel
    {
        public static string Name = "Panel_MonsterLogbookFightEnd";

        [Header("Panel")]
        public SimpleItemView SpecItemView;
        public GridLayoutGroup ItemLayer;
        public GameObject ItemPrefab;

        Vector2 default_size = new Vector2(90, 90);
        Vector2 change_size = new Vector2(80, 80);

        FightEndParams currParams;

        List<FightEndItemView> itemViews;

        const int CHANGE_LIMIT = 4;

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Assigned before the check below, so a lost fight still has its parameters when Close
            // runs.
            currParams = openParam?.FightEnd;
            // A missing parameter or a lost fight closes the panel at once; Close then runs the
            // fight's callback, if there is one.
            if (openParam == null || openParam.FightEnd == null || !openParam.FightEnd.IsWin)
            {
                Close();
                return;
            }

            PlayerInventoryItem specItem = null;
            string specItemInfo = GameConfigInfo.Default.MonsterLogbookSpecitem;
            // Find gives null when no reward matches. FindAll below then keeps every reward, since
            // none equals null, and SpecItemView gets null.
            specItem = currParams.FightRewards.Find(o => o.Item.Equals(specItemInfo));

            List<PlayerInventoryItem> rewards = null;
            rewards = currParams.FightRewards.FindAll(o => o != specItem);

            SpecItemView.SetData(specItem);
            SetRewards(rewards);
        }


        public override void Close()
        {
            base.Close();
            if (currParams != null && currParams.OnCloseCall != null)
            {
                currParams.OnCloseCall();
            }
            currParams = null;
        }

        void SetRewards(List<PlayerInventoryItem> rewards)
        {
            if (itemViews == null)
            {
                itemViews = new List<FightEndItemView>();
            }

            if (itemViews.Count > rewards.Count)
            {
                // Views past the reward count are hidden, not destroyed, so a later open can reuse
                // them.
                for (int i = rewards.Count; i < itemViews.Count; i++)
                {
                    itemViews[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < rewards.Count; i++)
            {
                if (i < itemViews.Count)
                {
                    FightEndItemView view = itemViews[i];
                    view.gameObject.SetActive(true);
                    view.SetData(rewards[i]);
                }
                else
                {
                    GameObject item = Instantiate(ItemPrefab, ItemLayer.transform, false);
                    FightEndItemView view = item.GetComponent<FightEndItemView>();
                    view.SetData(rewards[i]);
                    itemViews.Add(view);
                }
            }

            // Counts every view created so far, hidden ones included: after 6 rewards and then 3,
            // the count is still 6, so the cells stay 80 by 80.
            if (itemViews.Count <= CHANGE_LIMIT)
            {
                ItemLayer.cellSize = default_size;
            }
            else
            {
                ItemLayer.cellSize = change_size;
            }
        }

    }
}
