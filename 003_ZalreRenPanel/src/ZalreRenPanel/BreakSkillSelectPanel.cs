/*
 * Lets the player pick one skill for a character's current break event and sends the choice
 * through CoreModelSender. Awake collects one SkillView per child of the toggle group, in child
 * order. Open fills those views from CurBreakEvent.Skills, so view i stands for skill i. The
 * confirm button maps the active toggle back to that index and sends SelectRoleDestiny. On the
 * result it updates the character's matching level entry and closes.
 */
using DG.Tweening;
using System.Collections.Generic;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel
{
    public class BreakSkillSelectPanel : BasePanel
    {
        public static string Name = "Panel_BreakSkillSelect";

        public Button sureBtn;
        public ToggleGroup SkillGp;

        private List<SkillView> skillViews = new List<SkillView>();

        private PlayerCharacterItem characterItem;

        protected override void Awake()
        {
            base.Awake();
            // Child order fixes each view's index, which onClickSure later uses to find the chosen
            // skill in the same list position.
            for(int i = 0;i < SkillGp.transform.childCount;i++)
            {
                skillViews.Add(SkillGp.transform.GetChild(i).GetComponent<SkillView>());
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            if(openParam == null || openParam.characterItem == null || openParam.characterItem.CurBreakEvent == null )
            {
                Close();
                return;
            }

            characterItem = openParam.characterItem;
            var skills = characterItem.CurBreakEvent.Skills;
            // Views beyond the skill count get null: with three views and two skills, views 0 and
            // 1 show skills and view 2 is cleared.
            for(int i = 0; i < skillViews.Count ;i++)
            {
                if(i < skills.Count)
                {
                    skillViews[i].SetData(DataStorage.GetObject<SkillInfo>(skills[i]));
                }
                else
                {
                    skillViews[i].SetData(null);
                }
            }

        }

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += sureBtn.AsRexListener().Subscribe(_ =>
            {
                onClickSure();
            });
        }

        private void onClickSure()
        {
            var tog = SkillGp.GetFirstActiveToggle();
            // Nothing is sent until some toggle in the group is on.
            if (tog == null) return ;
            var view  = tog.GetComponent<SkillView>();

            // The view's position in skillViews is the index of the skill Open gave it, so it
            // indexes Skills directly.
            var skillKey = characterItem.CurBreakEvent.Skills[skillViews.IndexOf(view)];            

            Get<CoreModelSender>().SendSelectRoleDestiny(new SelectRoleDestiny()
            {
                Lv = characterItem.CurBreakEvent.Lv,
                Character = characterItem.Info,
                Destiny = skillKey
            }).OnResult(_ =>
            {
                // The result's Lv picks the entry to update; if no entry has that level, neither
                // BreakSkill nor CurBreakEvent changes, but the panel still closes.
                var item = characterItem.LvSpecBreakItem.Find(o=>o.Lv == _.Lv);
                if(item != null)
                {
                    item.BreakSkill = _.BreakSkill;
                    characterItem.CurBreakEvent = _.CurBreakEvent;
                }
                Close();
            });
        }
    }
}
