/*
 * Rerolls the word skills on a character's skill item and lets the player lock some of them, at an
 * item cost that rises with the number of locks. Open takes the item and character from the
 * OpenParam, draws the item info, the word skill rows and the cost, then resubscribes so the lock
 * toggles created by ShowWordSkill get listeners. lockIndexs holds the locked row indexes and is
 * shared by the toggles, UpdateCost and the remake request. isInitLocks keeps those locks through
 * redraws after a remake and is cleared on Close, so the next Open starts unlocked. Each remake
 * reply updates today's free count and redraws all three parts.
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
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel
{
    public class WordSkillRemakePanel : BasePanel
    {
        public static new string Name = "Panel_WordSkillRemake";

        [Header("Part1")]
        public ItemView ItemView;
        public Text ItemName;
        public Text LvName;
        public Button TipBtn;

        [Header("Part2")]
        public GameObject RemakeWordSkillViewObj;
        public GameObject group_3;
        public RectTransform RemakeWordSkillViewParent;

        [Header("Part3")]
        public Text FreeTxt;
        public Text CostBeforeTxt;
        public Image CostIcon;
        public Text CostAfterTxt;
        public Button RemakeBtn;
        public GameObject DescTipObj;
        public Button TipCloseBtn;
        public Text DescTipTxt;

        /// <summary>
        /// Rows are created on demand and reused; this list is only ever added to, so rows made for
        /// an item with more word skills remain afterwards.
        /// </summary>
        private List<RemakeWordSkillView> remakeWordSkillViews = new List<RemakeWordSkillView>();
        /// <summary>
        /// Indexes of locked rows, sent as LockList with the remake request and counted by
        /// UpdateCost to pick the cost tier.
        /// </summary>
        private List<int> lockIndexs = new List<int>();
        private PlayerInventoryItem currItem; // 正在操作的物品
        private PlayerCharacterItem currCharacter; // 正在操作的角色
        private bool isInitLocks = false;

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += RemakeBtn.AsRexListener().Subscribe(_ =>
            {
                Get<BattleModelSender>()
                    .SendRemakeWordSkill(new RemakeWordSkill()
                    {
                        Character = currCharacter.Info,
                        Item = currItem.Item,
                        LockList = lockIndexs,
                    })
                    .OnResult(o =>
                    {
                        // The item is looked up again on the character so the redraw shows its
                        // rerolled state. ShowInfo and ShowWordSkill return early if this lookup
                        // leaves currItem null.
                        currItem = currCharacter.Skills.Find(b => b.Item.Equals(currItem.Item));
                        // The reply carries today's used free remakes, which UpdateCost subtracts
                        // from the daily allowance.
                        Data.dataCache.Data.TodayFreeRemakeWordSkill = o.FreeNum;
                        ShowInfo();
                        ShowWordSkill();
                        UpdateCost();
                    });
            });

            // 锁
            for (int i = 0; i < remakeWordSkillViews.Count; i++)
            {
                RemakeWordSkillView view = remakeWordSkillViews[i];
                // Copying i gives each closure its own row index instead of sharing the loop
                // variable.
                int index = i;

                Listeners += view.LockToggle.AsRexListener().Subscribe(isOn =>
                {
                    // Turning a lock on once the limit from Data.GetWordSkillLockLimit is reached
                    // flips the toggle back off and leaves lockIndexs unchanged.
                    if (isOn && lockIndexs.Count >= Data.GetWordSkillLockLimit())
                    {
                        view.LockToggle.isOn = false;
                        TipMgr.ShowMsg("已达上锁上限");
                        return;
                    }
                    if (isOn)
                    {
                        lockIndexs.Add(index);
                    }
                    else
                    {
                        // The Contains check makes turning off a row that was never recorded do
                        // nothing.
                        if (lockIndexs.Contains(index))
                        {
                            lockIndexs.Remove(index);
                        }
                    }
                    UpdateCost();
                });
            }


            Listeners += TipCloseBtn.AsRexListener().Subscribe(_ =>
            {
                DescTipObj.SetActive(false);
            });

            Listeners += TipBtn.AsRexListener().Subscribe(_ =>
            {
                DescTipObj.SetActive(true);
            });

            // The free remake text depends on the day, so it is redrawn when the day resets.
            Listeners += Rexes.CommonDayInit.AsRexListener().Subscribe(_ =>
            {
                UpdateCost();
            });



        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            currItem = openParam.itemData;
            currCharacter = openParam.characterItem;
            if (currItem == null || currCharacter == null)
            {
                Close();
                return;
            }
            ShowInfo();
            ShowWordSkill();
            UpdateCost();
            isInitLocks = true;
            // The lock toggles are subscribed in AddListeners, which ran before ShowWordSkill made
            // the views: subscribe again now that they exist.
            RemoveListeners();
            AddListeners();
        }

        public override void Close()
        {
            base.Close();
            // Clearing the flag makes the first ShowWordSkill after the next Open turn every lock
            // off and empty lockIndexs.
            isInitLocks = false;
        }

        void ShowInfo()
        {
            if (currItem == null)
            {
                return;
            }

            ItemView.SetData(new ItemVO(currItem));
            ItemView.txNum.text = "";
            ItemName.text = currItem.GetItemObject().Name;
            LvName.text = currItem.GetLvInfo()?.LvName;

            DescTipTxt.text = $"当角色根骨、五行值之和分别达到";
            // The hint adds fitness and the five element values of the player's main character. It
            // then lists each configured lock threshold after the intro text, separated by the
            // list mark.
            int sum = Data.dataCache.Data.Charater.AllAttr.Fitness +
                Data.dataCache.Data.Charater.AllAttr.EleGold +
                Data.dataCache.Data.Charater.AllAttr.EleWood +
                Data.dataCache.Data.Charater.AllAttr.EleWater +
                Data.dataCache.Data.Charater.AllAttr.EleFire +
                Data.dataCache.Data.Charater.AllAttr.EleSoil;
            for (int i = 0; i < GameConfigInfo.Default.WordSkillLockLimit.Count; i++)
            {
                if (i > 0)
                {
                    DescTipTxt.text += "、";
                }
                DescTipTxt.text += GameConfigInfo.Default.WordSkillLockLimit[i].ToString();
            }
            DescTipTxt.text += $"时可锁定词条，当前值为：{sum}";

            // The hint starts hidden; TipBtn shows it and TipCloseBtn hides it.
            DescTipObj.SetActive(false);
        }

        void InitLocks()
        {
            for (int i = 0; i < remakeWordSkillViews.Count; i++)
            {
                remakeWordSkillViews[i].LockToggle.isOn = false;
            }
        }

        void ShowWordSkill()
        {
            if (currItem == null)
            {
                return;
            }
            // Locks are reset only on the first draw after Open; redraws after a remake keep the
            // player's locks.
            if (!isInitLocks)
            {
                // 初始化锁
                InitLocks();
                lockIndexs.Clear();
            }

            List<SkillEquipLvInfo> skillEquipLvInfos = DataStorage.GetObjects<SkillEquipLvInfo>().Where(o => o.Item.Equals(currItem.Item)).ToList();
            SkillEquipLvInfo currLvInfo = currItem.GetLvInfo();
            List<string> wordSkills = currItem.GetPropertiesExInfo<SkillEquipEffectExInfo>().WordSkills;

            int activeWordCount = 0;
            for (int i = 0; i < skillEquipLvInfos.Count; i++)
            {
                var tempLvInfo = skillEquipLvInfos[i];
                // activeWordCount sums WordCount over every level up to the item's current one.
                // With counts 1, 1 and 2 for levels 1 to 3 and the item at level 2, two word
                // skills are active.
                if (tempLvInfo.Lv <= currLvInfo.Lv)
                {
                    activeWordCount += tempLvInfo.WordCount;
                }
            }

            for (int i = 0; i < wordSkills.Count; i++)
            {
                // A row is instantiated only when none exists yet at this index.
                if (remakeWordSkillViews.Count <= i)
                {
                    var viewObj = GameObject.Instantiate(RemakeWordSkillViewObj, RemakeWordSkillViewParent, false);
                    remakeWordSkillViews.Add(viewObj.GetComponent<RemakeWordSkillView>());
                }
                remakeWordSkillViews[i].SetData(DataStorage.GetObject<SkillInfo>(wordSkills[i]));
            }
            // The word skill group is shown only when the item has at least one word skill.
            group_3.SetActive(wordSkills.Count > 0);

            // Rows at or past the active count are cleared, even where the item holds a word skill
            // for that index.
            for (int i = activeWordCount; i < remakeWordSkillViews.Count; i++)
            {
                remakeWordSkillViews[i].SetData(null);
            }


            int num = 0;
            for (int i = 0; i < skillEquipLvInfos.Count; i++)
            {
                if (num >= remakeWordSkillViews.Count)
                {
                    break;
                }
                SkillEquipLvInfo tempLvInfo = skillEquipLvInfos[i];
                if (tempLvInfo.WordCount > 0)
                {
                    num += tempLvInfo.WordCount;
                }
            }
        }

        void UpdateCost()
        {
            PlayerInventoryItem item;
            // The cost tier follows the number of locks and is capped at the last configured
            // entry. With three entries, 0 locks use entry 0, 2 locks use entry 2 and 5 locks also
            // use entry 2; the list needs at least one entry.
            if (lockIndexs.Count == 0)
            {
                item = GameConfigInfo.Default.WordSkillLockCost[0];
            }
            else if (lockIndexs.Count >= GameConfigInfo.Default.WordSkillLockCost.Count)
            {
                item = GameConfigInfo.Default.WordSkillLockCost[GameConfigInfo.Default.WordSkillLockCost.Count - 1];
            }
            else
            {
                item = GameConfigInfo.Default.WordSkillLockCost[lockIndexs.Count];
            }

            if (Data.GetWordSkillReMakeFreePermission())
            {
                // Remaining free remakes are the daily allowance minus today's use: an allowance
                // of 3 with 1 used shows 2/3.
                int num = GameConfigInfo.Default.WordSkillFreeCount - Data.dataCache.Data.TodayFreeRemakeWordSkill;
                FreeTxt.text = $"今日免费:{num}/{GameConfigInfo.Default.WordSkillFreeCount}";
            }
            else
            {
                FreeTxt.text = "";
            }

            CostBeforeTxt.text = "锁定消耗 " + item.GetItemObject().Name + " :";
            TextureLoadHelper.SetSprite(CostIcon, item.GetItemObject().ResourcePath, true);
            // The shown amount is the tier's count times the number of locks plus one, so a count
            // of 5 with 2 locks shows X15. It is followed by how many of that item the bag holds.
            CostAfterTxt.text = $" X{item.Count * (lockIndexs.Count + 1)}" + $"<color=#428433>(拥有:{Data.NewBag.GetBagItemCountByItemId(item.Item)})</color>";
        }
    }
}
