/*
 * A battle unit view that extends UnitPropBase with a portrait, a click handler, a segmented
 * shield bar, action-point icons and hit animations. Init must run before the rest. It wires the
 * button to SelectUnitCall, collects the shield segments already under SlotLayer and records the
 * rest positions of the two role transforms, which the hit and ready motions return to. SetData
 * and SetView load and scale the portrait only when the unit has no Shape, and UpdateDisplay
 * redraws the shield bar from the unit's DamageShield values. OnBeAtkAction plays a
 * shake-and-flash sequence and hides the unit at its end if the unit has died.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.Extensions.Unity;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using Transform = UnityEngine.Transform;

namespace ZalreRenFight.Unit
{
    public class EnemyUnitProp : UnitPropBase
    {

        /// <summary>
        /// 敌方对象头像
        /// </summary>
        public Image UnitImg;

        /// <summary>
        /// 按钮
        /// </summary>
        public Button btn;

        public GameObject NtrIconObj;

        [Header("黄条")] public GameObject HuangObj;
        public Slider HuangBar;
        public RectTransform SlotLayer;
        public RectTransform RoleNodeObj;
        public RectTransform RoleLayerObj;
        public GameObject BarSlotObj;

        /// <summary>
        /// Shield segments under SlotLayer except its first child. SetSlotPos takes extra segments
        /// from the pool and returns surplus ones to it.
        /// </summary>
        private List<GameObject> barSlot;

        [Header("行动点")]public List<IndexedImage> ActPoints;

        /// <summary>
        /// Rest positions captured in Init. The hit shake offsets from them, and its end and
        /// SetReadyAtk restore them.
        /// </summary>
        private Vector3 roleNodePos;
        private Vector3 roleLayerPos;

        private OnSelectUnitCall selectUnitCall;

        public OnSelectUnitCall SelectUnitCall
        {
            get { return selectUnitCall; }
            set { selectUnitCall = value; }
        }

        private Vector3 _scale = Vector3.one;
        
        public Vector3 Scale => _scale;

        public Vector3 pos;

        /// <summary>
        /// Distance the role transforms jump on x and y when hit. BeAtkValue is the extra sway on x
        /// around that offset.
        /// </summary>
        private int moveValue = 15;

        private int BeAtkValue = 3;

        /// <summary>
        /// Duration in seconds of each step of the hit sequence.
        /// </summary>
        private float acttime  = 0.1f;

        /// <summary>
        /// 设置缩放
        /// </summary>
        public void SetScale(int v)
        {
            // v is a percentage: SetScale(80) gives 0.8 on every axis. It takes effect the next
            // time SetView runs.
            _scale.x =  v  / 100f;
            _scale.y =  v / 100f;
            _scale.z =  v / 100f;

        }

        public void SetPos(Vector3 p)
        {
            // Target anchored position that OnBack tweens to.
            pos = p;
        }

        public override void Init()
        {
            base.Init();

            if (this.btn != null)
            {
                Listeners += btn.AsRexListener().Subscribe(o =>
                {
                    if (selectUnitCall != null)
                    {
                        // Passes the unit's battle slot and side. Without a callback, the click
                        // does nothing.
                        selectUnitCall(DisplayedData.BattlePos, DisplayedData.IsEnemy);
                    }
                    
                });
            }

            barSlot = new List<GameObject>();
            for (int i = 0, max = SlotLayer.childCount; i < max; i++)
            {
                //0作为预设在buider中'
                if (i == 0)
                {
                   continue;
                }

                Transform child = SlotLayer.GetChild(i);
                barSlot.Add(child.gameObject);
            }

            // Captured once, so later moves always return to these positions rather than to
            // wherever a tween left them.
            roleNodePos = RoleNodeObj.localPosition;
            roleLayerPos = RoleLayerObj.localPosition;
        }

        public override void SetData(UnitProps displayedData)
        {
            base.SetData(displayedData);
            
            if (displayedData != null)
            {
                NtrIconObj.SetActive(displayedData.HasNtrIcon);

                if (DisplayedData.Shape == null)
                {
                    // Enemies use Url and the player's own units use MyUrl.
                    TextureLoadHelper.SetSprite(UnitImg,DisplayedData.IsEnemy? DisplayedData.Url:DisplayedData.MyUrl, true);
                }
            }

        }
        
        protected override void SetView()
        {
            base.SetView();
            if (DisplayedData.Shape == null)
            {
                // The two scales multiply: SetScale(80) with a unit Scale of 150 gives 0.8 × 1.5 =
                // 1.2.
                UnitImg.transform.localScale = Scale*(DisplayedData.Scale/100f);
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

                // The yellow bar shows only for units with a positive shield maximum.
                HuangObj.SetActive(DisplayedData.Attr.DamageShieldMax > 0);
                if (DisplayedData.Attr.DamageShieldMax > 0)
                {
                    SetSlotPos(DisplayedData.Attr.DamageShield, DisplayedData.Attr.DamageShieldMax);
                }
        }

        public void UpdateActPoint()
        {
            // Icons show only for enemies with at least one skill. The first skill's ActPoint
            // decides how many icons are visible.
            if (DisplayedData.Skills.Count > 0 && DisplayedData.IsEnemy)
            {
                SkillInfo skillInfo= DataStorage.GetObject<SkillInfo>(DisplayedData.Skills[0]);
                int Index = 0;
                foreach (var image in ActPoints)
                {
                    
                    image.gameObject.SetActive(Index<skillInfo.ActPoint);

                    // Visible icons below the unit's ActPoint get index 1 and the rest get 0. A
                    // skill cost of 3 with ActPoint 2 gives 1, 1, 0.
                    image.UpdateIndex(DisplayedData.ActPoint>Index?1:0);
                    Index++;

                }
            }
            else
            {
                foreach (var image in ActPoints)
                {
                    image.gameObject.SetActive(false);
                }
            }
            
        }

        private void SetSlotPos(int huangVal, int maxHuangVal)
        {
            float max = maxHuangVal;
            // A negative shield shows as empty.
            float val = Math.Max(huangVal, 0);
            // One segment stands for 20000 shield. Indices below barNum - 1 are kept, so a maximum
            // of 60000 keeps two segments and 20000 keeps none. The loop runs from the top so
            // removals never shift an index still to be visited.
            float barNum = max / 20000;
            for (int i = (int) Math.Max(barSlot.Count, barNum) - 1; i >= 0; i--)
            {
                if (i < barNum - 1)
                {
                    if (i < barSlot.Count)
                    {
                        barSlot[i].SetActive(true);
                    }
                    else
                    {
                        // When the top needed index lies past the list, this adds every missing
                        // segment from Count up to i at once, so the lower indices then find
                        // theirs present.
                        for (int j = barSlot.Count - 1; j < i; j++)
                        {
                            var obj = ObjectPool.GetInstance().GetObj("BarSlotObj", BarSlotObj);
                            obj.transform.SetParent(SlotLayer, false);
                            barSlot.Add(obj);
                        }
                    }
                }
                else
                {
                    if (i < barSlot.Count)
                    {
                        // Returns surplus segments to the pool under the same key they are taken
                        // with.
                        ObjectPool.GetInstance().RecycleObj(barSlot[i], "BarSlotObj");
                        barSlot.RemoveAt(i);
                    }
                }
            }

            // The slider works in units of 10000: a maximum of 60000 with a shield of 35000 reads
            // 3.5 of 6.
            HuangBar.maxValue = (max / 10000f);
            HuangBar.value = (val / 10000f);
        }


        public override void OnAtkAction(UnityAction afterCallback)
        {
            base.OnAtkAction(afterCallback);


            // The sequence holds no tweens; it exists only so afterCallback runs when it
            // completes.
            DG.Tweening.Sequence seq = DOTween.Sequence();

            seq.OnComplete(() =>
            {
                if (afterCallback != null)
                {
                    afterCallback();
                }
            });
           
            seq.SetAutoKill(true);
        }

        public override void OnBeAtkAction()
        {
            DG.Tweening.Sequence seq = DOTween.Sequence();
            // The id joins a fixed prefix and the battle slot, so each unit's hit sequence has its
            // own DOTween id.
            seq.SetId("mbeAtk"+DisplayedData.BattlePos);
            seq.SetAutoKill(true);
            if (RoleNodeObj != null && RoleLayerObj != null)
            {
                // First step: both role transforms jump by moveValue on x and y while the portrait
                // turns red, all within acttime.
                seq.Append(RoleNodeObj.DOLocalMove(new Vector3(roleNodePos.x + moveValue, roleNodePos.y + moveValue, 0), acttime));
                seq.Join(RoleLayerObj.DOLocalMove(new Vector3(roleLayerPos.x + moveValue, roleLayerPos.y + moveValue, 0), acttime));
                seq.Join(UnitImg.DOColor(Color.red,acttime));
            }
            else
            {
                seq.Append(UnitImg.DOColor(Color.red,acttime));
            }
            
            seq.Append(UnitImg.DOColor(Color.white,acttime));
            if (RoleNodeObj != null && RoleLayerObj != null)
            {
                // The next three steps sway x around the jumped position while the color flips
                // white, red, white. From a rest x of 0, x goes 15, 18, 12, 18 over 0.4 seconds in
                // total.
                seq.Join(RoleLayerObj.DOLocalMoveX(roleLayerPos.x + moveValue + BeAtkValue, acttime)); 
                seq.Join(RoleNodeObj.DOLocalMoveX(roleNodePos.x + moveValue + BeAtkValue, acttime));
            }
            seq.Append(UnitImg.DOColor(Color.red,acttime));
            if (RoleNodeObj != null && RoleLayerObj != null)
            {
                seq.Join(RoleLayerObj.DOLocalMoveX(roleLayerPos.x + moveValue - BeAtkValue, acttime));
                seq.Join(RoleNodeObj.DOLocalMoveX(roleNodePos.x + moveValue - BeAtkValue, acttime));
            }
            seq.Append(UnitImg.DOColor(Color.white,acttime));
            if (RoleNodeObj != null && RoleLayerObj != null)
            {
                seq.Join(RoleLayerObj.DOLocalMoveX(roleLayerPos.x + moveValue + BeAtkValue, acttime)); 
                seq.Join(RoleNodeObj.DOLocalMoveX(roleNodePos.x + moveValue + BeAtkValue, acttime));
            }
            seq.OnComplete(() =>
            {
                if (RoleNodeObj != null && RoleLayerObj != null)
                {
                    // Restores the rest positions, since the sequence ends 18 off on x and 15 off
                    // on y.
                    RoleNodeObj.localPosition = roleNodePos;
                    RoleLayerObj.localPosition = roleLayerPos;
                }
                //回收
                if (DisplayedData != null && DisplayedData.IsDeath)
                {
                    // A unit that died during the hit is hidden only after its animation finishes.
                    gameObject.SetActive(false);
                }

            });
        }

        public override void OnBack(float time = 0)
        {
            // Tweens the anchored position to pos over time, which is 0 by default.
            GetComponent<RectTransform>().DOAnchorPos(pos, time);
            base.OnBack(time);
        }

        public override void SetReadyAtk()
        {
            if (RoleNodeObj != null && RoleLayerObj != null)
            {
                // Clears any leftover hit offset before the ready move.
                RoleNodeObj.localPosition = roleNodePos;
                RoleLayerObj.localPosition = roleLayerPos;
            }
            
            // Enemies step down 50 units and the player's units step up 50, over 0.2 seconds.
            float targetY = transform.localPosition.y + (DisplayedData.IsEnemy ? -50 : 50);
            transform.DOLocalMoveY(targetY, 0.2f);
            
            base.SetReadyAtk();
        }
    }
}
