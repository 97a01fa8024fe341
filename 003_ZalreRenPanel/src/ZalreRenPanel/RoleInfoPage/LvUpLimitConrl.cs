/*
 * Tracks which inventory items a player has picked against limits, using two independent schemes
 * that share only OnChanged. OnSelect and its getters keep at most one item per ExId and cap the
 * number of distinct ExIds at countLimit. NewOnSelect keys picks by slot index and caps how many
 * picks each ExId may have, using the counts recorded from the constructor's list. Every accepted
 * or ignored pick fires OnChanged, so listeners refresh either way.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class LvUpLimitConrl
    {
        public RexTree Conrl = new RexTree();

        /// <summary>
        /// Invoked after every OnSelect and NewOnSelect call, including calls that change nothing.
        /// </summary>
        public RexAction<Melvitor.Future<EmptyResult>> OnChanged;

        /// <summary>
        /// The ExIds that may be picked. Filled once in the constructor and skipping items with no
        /// item object.
        /// </summary>
        private List<string> limitItemExIds = new List<string>();

      
        /// <summary>
        /// Picks from OnSelect: one item per ExId.
        /// </summary>
        Dictionary<string, PlayerInventoryItem> selectedItem = new Dictionary<string, PlayerInventoryItem>();


        /// <summary>
        /// Per-ExId cap for NewOnSelect, taken from each limit item's Count.
        /// </summary>
        Dictionary<string, int> dic = new Dictionary<string, int>();

        /// <summary>
        /// Picks from NewOnSelect, keyed by slot index.
        /// </summary>
        Dictionary<int, PlayerInventoryItem> selectedItemDic = new Dictionary<int, PlayerInventoryItem>();

        /// <summary>
        /// How many slots are picked per ExId. Kept in step with selectedItemDic.
        /// </summary>
        Dictionary<string, int> selectedItemNum = new Dictionary<string, int>();

        private int countLimit;


        private string _title = "";

        public string Title
        {
            get { return _title; }
        }


        public LvUpLimitConrl(List<PlayerInventoryItem> limitItems, int count, string title = "")
        {
            if (limitItems == null)
            {
                return;
            }
            OnChanged = new RexAction<Melvitor.Future<EmptyResult>>(Conrl, "InitMapBlocks");
            limitItemExIds = new List<string>();
            selectedItem = new Dictionary<string, PlayerInventoryItem>();
            selectedItemDic.Clear();
            selectedItemNum.Clear();

            SetCurLimits(limitItems);
            foreach (var item in limitItems)
            {
                var limitInventoryItem = item.GetItemObject();
                if (limitInventoryItem != null) limitItemExIds.Add(limitInventoryItem.ExId);
            }
            countLimit = count;
            _title = title;
        }

        public bool IsLimitExids(string Exid)
        {
            return limitItemExIds.Contains(Exid);
        }

        public List<string> GetCurLimits()
        {
            var items = new List<string>();
            foreach (var it in limitItemExIds)
            {
                if (!selectedItem.ContainsKey(it))
                {
                    items.Add(it);
                }
            }
            return items;
        }

        /// <summary>
        /// Each limit item needs a distinct ExId, since Dictionary.Add throws on a repeated key.
        /// </summary>
        public void SetCurLimits(List<PlayerInventoryItem> limitItems)
        {
            foreach (var item in limitItems)
            {
                dic.Add(item.GetItemObject().ExId, item.Count);
            }
        }

        public Dictionary<string, int> NewGetCurLimits()
        {
            // Returns the live dictionary rather than a copy, so callers see and share later
            // changes.
            return dic;
        }

        public void NewOnSelect(PlayerInventoryItem item, int index)
        {
            // Picking an already picked slot deselects it and lowers its ExId count. The entry is
            // removed when the count would drop to zero.
            if (selectedItemDic.ContainsKey(index))
            {
                selectedItemDic.Remove(index);
                if (selectedItemNum.ContainsKey(item.GetItemObject().ExId))
                {
                    if (selectedItemNum[item.GetItemObject().ExId] > 1)
                    {
                        selectedItemNum[item.GetItemObject().ExId] -= 1;
                    }
                    else
                    {
                        selectedItemNum.Remove(item.GetItemObject().ExId);
                    }
                }
            }
            else
            {
                if (selectedItemNum.ContainsKey(item.GetItemObject().ExId))
                {
                    // A further slot of an ExId is accepted only below its cap. With dic[X] = 2
                    // and two slots picked, a third pick is ignored.
                    if (dic[item.GetItemObject().ExId] > selectedItemNum[item.GetItemObject().ExId])
                    {
                        selectedItemDic.Add(index, item);
                        selectedItemNum[item.GetItemObject().ExId] += 1;
                    }
                }
                else
                {
                    // The first pick of an ExId is accepted without consulting dic.
                    selectedItemDic.Add(index, item);
                    selectedItemNum.Add(item.GetItemObject().ExId, 1);
                }
            }
            OnChanged.Invoke(new Melvitor.Future<EmptyResult>());
        }

        public Dictionary<int, PlayerInventoryItem> NewGetSelectItems()
        {
            return selectedItemDic;
        }

        public Dictionary<string, int> NewGetSelectItemsNum()
        {
            return selectedItemNum;
        }

        public bool NewGetSelectItemByExId(PlayerInventoryItem item)
        {
            // True once the picked count for this item's ExId has reached the item's own Count.
            if (selectedItemNum.ContainsKey(item.GetItemObject().ExId) && selectedItemNum[item.GetItemObject().ExId] >= item.Count)
            {
                return true;
            }
            return false;
        }

        public void OnSelect(PlayerInventoryItem item)
        {
            // Picking the item already stored under its ExId deselects it.
            if (selectedItem.ContainsKey(item.GetItemObject().ExId) && selectedItem[item.GetItemObject().ExId].Equals(item))
            {
                selectedItem.Remove(item.GetItemObject().ExId);
            }
            else
            {
                if (!selectedItem.ContainsKey(item.GetItemObject().ExId))
                {
                    // With a limit of one, a new pick replaces the previous one instead of being
                    // refused.
                    if (countLimit == 1) //单选
                    {
                        selectedItem.Clear();
                    }
                    else if (selectedItem.Count >= countLimit)
                    {
                        TipMgr.ShowMsg("已达选择上限");
                        return;
                    }
                    selectedItem.Add(item.GetItemObject().ExId, item);
                }
                else
                {
                    // A different item with an ExId already picked replaces the stored item and
                    // does not count against the limit.
                    selectedItem[item.GetItemObject().ExId] = item;
                }
            }
            OnChanged.Invoke(new Melvitor.Future<EmptyResult>());
        }

        public PlayerInventoryItem GetSelectItemByExId(string ExId)
        {
            if (selectedItem.ContainsKey(ExId))
                return selectedItem[ExId];
            else return null;
        }

        public List<PlayerInventoryItem> GetSelectItems()
        {
            var items = new List<PlayerInventoryItem>();
            foreach (var item in selectedItem.Values)
            {
                items.Add(item);
            }
            return items;
        }
    }
}
