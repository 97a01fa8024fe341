/*
 * A confirmation view that compares a character's currently equipped skill with a candidate skill
 * and, on confirm, asks the server to equip the candidate into a given slot. SetData stores the
 * two inventory items, the character and the slot, then shows the view only when all are present
 * and the slot is above zero. UpdateDisplay fills the two SkillInfoTipView children, and HideView
 * hides them again. Subscriptions are made in AddListeners and released in RemoveListeners, which
 * also cascade to both child views.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class ChangeSkillView : ViewBehaviour
    {
        public Button CloseBtn;
        public Image EquipImg;
        public Image CloseImg;
        public Button ChangeBtn;
        public SkillInfoTipView CurSkillView;
        public SkillInfoTipView SelectSkillView;

        PlayerCharacterItem characterItem;
        PlayerInventoryItem SelectSkillItem;
        PlayerInventoryItem CurSkillItem;
        int SelectPos;
        /// <summary>
        /// Both Awake and SetData call Init, so this flag makes the two sprite loads run only once,
        /// whichever call comes first.
        /// </summary>
        bool isInit;
        protected override void Awake()
        {
            base.Awake();
            Init();
        }

        void Init()
        {
            if(isInit)
            {
                return;
            }
            TextureLoadHelper.SetSprite(EquipImg, "GF_YZB02");
            TextureLoadHelper.SetSprite(CloseImg, "ZP_TC_GuanB");
            isInit = true;
        }

        public void AddListeners()
        {
            Listeners += CloseBtn.AsRexListener().Subscribe(_ =>
            {
                HideView();
            });

            Listeners += ChangeBtn.AsRexListener().Subscribe(_ =>
            {
                // The equip type comes from the candidate item's extra info. If the item carries
                // none, an error message is shown and the view stays open.
                var exInfo = SelectSkillItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
                if(exInfo != null)
                {
                    var pos = SelectPos;
                    var spellType = exInfo.GonfaType;
                    var changeReq = Get<BattleModelSender>().SendActiveSkillEquip(new ActiveSkillEquip
                    {
                        Character = characterItem.Info,
                        Item = SelectSkillItem.Item,
                        Pos = pos,
                        Type = spellType
                    });
                    // The success message waits for the server reply, but HideView below runs at
                    // once. The view is therefore already hidden when the reply arrives.
                    changeReq.OnResult(_ =>
                    {
                        TipMgr.ShowMsg("更换成功");
                    });
                    HideView();
                }
                else
                {
                    TipMgr.ShowMsg("技能错误");
                }
            });
            CurSkillView.AddListeners();
            SelectSkillView.AddListeners();
        }
        public void RemoveListeners()
        {
            Listeners?.Dispose();
            CurSkillView.RemoveListeners();
            SelectSkillView.RemoveListeners();
        }

        /// <summary>
        /// SkillItem1 is the equipped skill and SkillItem2 is the candidate. All four fields are
        /// assigned before the check, so a rejected call, for example with pos 0, still replaces
        /// the stored values but leaves the view inactive.
        /// </summary>
        public void SetData(PlayerInventoryItem SkillItem1, PlayerInventoryItem SkillItem2, PlayerCharacterItem role, int pos)
        {
            Init();
            CurSkillItem = SkillItem1;
            SelectSkillItem = SkillItem2;
            characterItem = role;
            SelectPos = pos;
            if(CurSkillItem == null || SelectSkillItem == null || characterItem == null || SelectPos <=0)
            {
                return;
            }
            gameObject.SetActive(true);
            UpdateDisplay();
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Each tip view gets the character before its item.
            CurSkillView.SetCharacterItem(characterItem);
            SelectSkillView.SetCharacterItem(characterItem);
            CurSkillView.SetData(CurSkillItem);
            EquipImg.gameObject.SetActive(true);
            CloseImg.gameObject.SetActive(true);
            SelectSkillView.SetData(SelectSkillItem);
        }

        /// <summary>
        /// UpdateDisplay turns the two images back on when the view is shown again.
        /// </summary>
        public void HideView()
        {
            gameObject.SetActive(false);
            EquipImg.gameObject.SetActive(false);
            CloseImg.gameObject.SetActive(false);
        }

        
    }
}
