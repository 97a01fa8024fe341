/*
 * Shows a tip for a skill, or for a skill item and its first skill. For a character opened with
 * isLook and a skill whose condType is 2 or 4, it also shows item-load slots and OK/cancel
 * buttons. Open stores the item, character, skill, gongfa id and isLook flag in fields. The slot,
 * bag, server-update and OK callbacks all read those fields later. Touching a slot opens the tip
 * bag with tagged items, and picking one sends a load request for that slot. OK sends the
 * character's whole load list, and an UpdateRoleSkillLoadItems event rebuilds the slots from fresh
 * character data.
 */
namespace ZalreRenPanel
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Melvitor;
    using Melvitor.Networking;
    using Melvitor.Rex;
    using Melvitor.UnityRex;
    using UnityEngine;
    using UnityEngine.UI;
    using ZalreRen;
    using ZalreRen.Models.BattleModels;
    using ZalreRen.Models.CoreModels;
    using ZalreRen.Models.InventoryModels;
    using ZalreRen.Models.RefineEffectModel;

    public class SkillTip : BasePanel
    {
        public SkillInfoTipView skillView;
        public RectTransform skillGroup;
        public List<SkillLoadItem> skills;
        public RectTransform btnGroup;
        public Button okBtn;
        public Button cancelBtn;

        [Header("道具提示背包")]
        public ItemTipBag TipBag;

        private PlayerCharacterItem characterItem;
        private PlayerInventoryItem SkillItem;
        private SkillInfo sInfo;
        /// <summary>
        /// Set to null in Close, so a handler from one opening cannot run after the panel closes.
        /// </summary>
        protected Action<string> HyperlinkCallBack;
        /// <summary>
        /// Slot index from the last onTouchSkill call; onPutItemSkill sends it as Slot.
        /// </summary>
        private int SelectIndex;
        private bool isActivated;
        /// <summary>
        /// Item id of the skill item. It is empty when the panel was opened with only a SkillInfo,
        /// and then both the slot view and onTouchSkill do nothing.
        /// </summary>
        private string _GongfaId = "";

        public static string Name = "Panel_SkillTip";

        /// <summary>
        /// Group 1 is the href value up to '&gt;', with no whitespace or newline; group 2 is the
        /// link text. Singleline lets the text span lines. For "&lt;a href=abc&gt;Sword&lt;/a&gt;",
        /// group 1 is "abc".
        /// </summary>
        protected static readonly Regex s_HrefRegex = new Regex("<a href=([^>\\n\\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

        public override void AddListeners()
        {
            base.AddListeners();

            // Sends the character's current LoadItemSkills in one request and closes at once,
            // without waiting for a reply.
            Listeners += okBtn.AsRexListener().Subscribe(_ =>
            {
                var sender = Get<CoreModelSender>();
                if (sender != null)
                {
                    sender.SendSetRoleLoadItemSkills(new SetRoleLoadItemSkills
                    {
                        Character = characterItem.Info,
                        Items = characterItem.LoadItemSkills
                    }, default(NetworkDeliveryMethods), 1);
                }
                Close();
            });

            Listeners += cancelBtn.AsRexListener().Subscribe(_ =>
            {
                Close();
            });

            // Re-reads the character from Data by its Info, then rebuilds the slots with the skill
            // from the current opening.
            Listeners += Rexes.UpdateRoleSkillLoadItems.AsRexListener().Subscribe(_ =>
            {
                characterItem = Data.GetPlayerCharacter(characterItem.Info);
                showCharacter(characterItem, sInfo);
            });

            skillView.AddListeners();
        }

        public override void RemoveListeners()
        {
            base.RemoveListeners();
            skillView.RemoveListeners();
        }

        private void ResetView()
        {
            foreach (var skill in skills)
            {
                skill.ResetView();
            }
            TipBag.ResetView();
            TipBag.gameObject.SetActive(false);
        }

        public override void Close()
        {
            // Cleared before base.Close, then ResetView empties every slot and hides the bag.
            HyperlinkCallBack = null;
            base.Close();
            ResetView();
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Reset first so slots and bag items from an earlier opening are not shown while the
            // new data loads.
            ResetView();

            SkillItem = openParam.item;
            characterItem = openParam.characterItem;
            sInfo = openParam.skillInfo;
            isActivated = openParam.isLook;

            if (sInfo == null && SkillItem == null)
            {
                Close();
                return;
            }

            if (SkillItem != null)
            {
                _GongfaId = SkillItem.Item;
                // A skill item that has skills replaces any skillInfo that was passed in with its
                // first skill. With no skills, the passed skillInfo is kept.
                if (SkillItem.GetSkills().Count > 0)
                {
                    sInfo = SkillItem.GetSkills()[0];
                }
            }
            else
            {
                _GongfaId = "";
            }

            showInfo();
            showCharacter(characterItem, sInfo);
        }

        private void showInfo()
        {
            // A SkillInfo takes precedence; the item's own data is shown only when there is no
            // skill.
            skillView.SetCharacterItem(characterItem);
            if (sInfo != null)
            {
                skillView.SetSkillView(sInfo);
                return;
            }
            skillView.SetData(SkillItem);
        }

        private void showCharacter(PlayerCharacterItem character, SkillInfo info)
        {
            // The slot view needs a character, a skill, a nonzero condType and the isLook flag.
            // Any other case falls through to the hiding code at the end.
            if (character != null && info != null && info.condType != 0 && isActivated)
            {
                sInfo = info;
                characterItem = character;

                if ((info.condType == 2 || info.condType == 4) && !string.IsNullOrEmpty(_GongfaId))
                {
                    var loadedItems = new List<PlayerInventoryItem>();
                    // Find returns null if the character does not hold this gongfa, and then
                    // no items are loaded.
                    var slotProperties = character.Skills.Find(o => o.Item.Equals(_GongfaId))?.GetPropertiesExInfo<SkillSlotProperties>();
                    if (slotProperties != null)
                    {
                        var slot = slotProperties.Items.Find(s => s.SkillId == info.Id);
                        if (slot != null)
                        {
                            loadedItems.AddRange(slot.Items);
                        }
                    }

                    // condArgs[0] is the number of visible slots. For "3", slots 0 to 2 are shown
                    // and the rest of the skills list is hidden.
                    int slotCount = int.Parse(info.condArgs[0]);
                    skillGroup.gameObject.SetActive(info.condType == 2 || info.condType == 4);
                    btnGroup.gameObject.SetActive(info.condType == 2 || info.condType == 4);

                    // Every slot gets data, null when there is no loaded item for it, so hidden or
                    // empty slots drop old items. Index and touch callback are set again on each
                    // refresh.
                    for (int i = 0; i < skills.Count; i++)
                    {
                        PlayerInventoryItem loadedItem = null;
                        if (loadedItems.Count > i)
                        {
                            loadedItem = loadedItems[i];
                        }
                        skills[i].SetData(loadedItem);
                        skills[i].Index = i;
                        skills[i].onTouchGrid = onTouchSkill;
                        skills[i].gameObject.SetActive(i < slotCount);
                    }
                    return;
                }
            }

            // Reached for every case without a slot view, including condTypes other than 2 and 4
            // and an empty gongfa id.
            skillGroup.gameObject.SetActive(false);
            btnGroup.gameObject.SetActive(false);
            TipBag.gameObject.SetActive(false);
        }

        /// <summary>
        /// Builds the request from the open character, gongfa id, current skill, last touched slot,
        /// and the item's NumRid and full Count. The result and error handlers are empty, so the
        /// view changes only when the UpdateRoleSkillLoadItems listener fires.
        /// </summary>
        private void onPutItemSkill(PlayerInventoryItem item)
        {
            var sender = Get<BattleModelSender>();
            if (sender != null)
            {
                var future = sender.SendOnLoadSkillItem(new OnLoadSkillItem
                {
                    Character = characterItem.Info,
                    GongfaId = _GongfaId,
                    ItemNumRid = item.NumRid,
                    ItemCount = item.Count,
                    SkillId = sInfo.Id,
                    Slot = SelectIndex
                }, default(NetworkDeliveryMethods), 1);

                future.OnResult(result => { }).OnError(error => { });
            }
        }

        private void onTouchSkill(int index)
        {
            if (string.IsNullOrEmpty(_GongfaId) || sInfo == null)
            {
                return;
            }

            SelectIndex = index;
            TipBag.gameObject.SetActive(true);

            var bagItems = new List<PlayerInventoryItem>();
            // condType 2 lists Fight-tagged items and 4 lists Fight2. Any other condType leaves
            // the bag empty.
            if (sInfo.condType == 2)
            {
                bagItems.AddRange(Data.NewBag.GetBagItemByTag(ItemTag.Fight));
            }
            else if (sInfo.condType == 4)
            {
                bagItems.AddRange(Data.NewBag.GetBagItemByTag(ItemTag.Fight2));
            }

            int extraAp = 0;
            // Extra AP comes from condArgs[1] only when condArgs has exactly 2 or 4 entries. For
            // example, ["3","5"] gives 5, while ["3"] or an empty second entry gives 0.
            if (sInfo.condArgs.Count == 2 || sInfo.condArgs.Count == 4)
            {
                if (!string.IsNullOrEmpty(sInfo.condArgs[1]))
                {
                    extraAp = int.Parse(sInfo.condArgs[1]);
                }
            }

            TipBag.ExtraAp = extraAp;
            TipBag.SetData(bagItems);
            // Set after SetData, so a pick calls onPutItemSkill with the SelectIndex stored above.
            TipBag.onSelectItemCall = onPutItemSkill;
        }

        protected void OnHyperlinkTextInfo(string info)
        {
            // Calls the callback once per link, in text order, with the href value. Two links give
            // two calls, and a null callback gives none.
            foreach (Match match in s_HrefRegex.Matches(info))
            {
                Group link = match.Groups[1];
                HyperlinkCallBack?.Invoke(link.Value);
            }
        }
    }
}
