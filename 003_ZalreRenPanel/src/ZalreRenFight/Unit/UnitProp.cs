/*
 * Drives the animations of one battle unit card on top of the HP, shield and buff display
 * inherited from UnitPropBase. SetData picks the icon and ends in OnBack, which lowers the icon,
 * shows the inactive background and starts the idle loop. SetReadyAtk raises the icon onto the
 * active background, and OnBack undoes it. Attack and hit reactions first clear the icon's tweens;
 * after a hit, the card hides if the unit died or resumes idling.
 */
using System.Linq;
using DG.Tweening;
using Melvitor;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;


namespace ZalreRenFight.Unit
{
    public class UnitProp : UnitPropBase
    {
        Image Bgimage;
        public Sprite ActiveBg;
        public Sprite UnactiveBg;

        public RoleShapeIconView UnitShapeIcon;

        /// <summary>
        /// Index 0 is the icon's anchored Y at rest and index 1 its raised Y when ready to attack;
        /// OnBack and SetReadyAtk read these slots directly.
        /// </summary>
        public int[] IconPosYList = new int[2];

        Sequence AtkAction;

        public override void SetData(UnitProps displayedData)
        {
            base.SetData(displayedData);

            if (displayedData != null)
            {
                var unitData = DisplayedData;
                var dataMgr = Get<DataManager>();

                // The second argument is true only for the player's own character: a non-enemy
                // whose RoleId matches the cached character Info.
                UnitShapeIcon.SetMode(ShapeIconViewType.All, !unitData.IsEnemy && unitData.RoleId == dataMgr.dataCache.Data.Charater.Info);
                if (unitData.Shape != null)
                {
                    UnitShapeIcon.SetData(unitData.Shape);
                }
                else
                {
                    UnitShapeIcon.SetImg(unitData.Icon);
                }


                OnBack();
            }
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            UnitShapeIcon.ResetTween();
            OnBack();
        }

        /// <summary>
        /// Plays a lunge on the icon and fires afterCallback partway through, after the two wind-up
        /// moves, so the hit lands mid-motion; the last step brings the icon back to (0, 0).
        /// </summary>
        public override void OnAtkAction(UnityAction afterCallback)
        {
            base.OnAtkAction(afterCallback);
            UnitShapeIcon.ResetTween();

            if (AtkAction != null)
            {
                AtkAction.Kill(false);
            }

            Sequence s = DG.Tweening.DOTween.Sequence().SetId("OnAtkAction");

            s.Append(UnitShapeIcon.DOMove(new Vector2(-19f, -71f), 0.2f));
            s.Append(UnitShapeIcon.DOMove(new Vector2(-21f, -77f), 0.1f).SetDelay(0.1f));

            s.AppendCallback(() =>
            {
                afterCallback?.Invoke();
            });//发起攻击

            s.Append(UnitShapeIcon.DOMove(new Vector2(12f, 36f), 0.2f));
            s.Append(UnitShapeIcon.DOMove(new Vector2(-37f, 26f), 0.1f));
            s.Append(UnitShapeIcon.DOMove(new Vector2(0, 0), 0.3f));

            s.SetAutoKill();

        }

        /// <summary>
        /// Runs two sequences at once: a quick squash to 0.9 scale and back, and two red-to-white
        /// flashes lasting 0.8 seconds in total.
        /// </summary>
        public override void OnBeAtkAction()
        {
            UnitShapeIcon.ResetTween();
            Sequence s = DG.Tweening.DOTween.Sequence();

            s.Append(UnitShapeIcon.DOScale(new Vector2(0.9f, 0.9f), 0.1f));
            s.Append(UnitShapeIcon.DOScale(new Vector2(1f, 1f), 0.1f));

            Sequence d = DG.Tweening.DOTween.Sequence();
            d.Append(UnitShapeIcon.DOColor(Color.red, 0.2f));
            d.Append(UnitShapeIcon.DOColor(Color.white, 0.2f));

            d.Append(UnitShapeIcon.DOColor(Color.red, 0.2f));
            d.Append(UnitShapeIcon.DOColor(Color.white, 0.2f));
            // Only the colour sequence's end decides what follows: a dead unit's card is hidden, a
            // living one returns to the idle loop.
            d.OnComplete(() =>
            {
                if (DisplayedData != null && DisplayedData.IsDeath)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    this.PlayWaitAnim();
                }
            });

            s.SetAutoKill();


        }




        public void OnMove(int x,int y,float time)
        {
            transform.DOMove(new Vector3(x, y), time);
        }

        public override void OnBack(float time = 0)
        {
            
            // Zero means no duration was given, so the slide back takes 0.1 seconds.
            if (time == 0) time = 0.1f;

            UnitShapeIcon.GetComponent<RectTransform>().DOAnchorPosY(IconPosYList[0], time);
            SetBgImgIndexImg(0);

            base.OnBack(time);
            PlayWaitAnim();
        }

        public override void SetReadyAtk()
        {
            // Returning early keeps repeated calls from restarting the raise tween and idle loop.
            if (IsReadyAtk)
            {
                return;
            }


            SetBgImgIndexImg(1);
            UnitShapeIcon.GetComponent<RectTransform>().DOAnchorPosY(IconPosYList[1], 0.2f);

            base.SetReadyAtk();
            PlayWaitAnim();
        }

        /// <summary>
        /// Index 0 selects UnactiveBg and any other value ActiveBg, then tweens the size toward the
        /// sprite bounds times 100, e.g. bounds 1.5 by 0.8 give 150 by 80 over 0.2 seconds.
        /// </summary>
        public void SetBgImgIndexImg(int index)
        {
            if (Bgimage == null) { Bgimage = GetComponent<Image>(); }
            Bgimage.sprite = index==0? UnactiveBg : ActiveBg;

            Bgimage.GetComponent<RectTransform>().DOSizeDelta(new Vector2(Bgimage.sprite.bounds.size.x, Bgimage.sprite.bounds.size.y)*100, 0.2f);
        }
        /// <summary>
        /// Stops AtkAction if set and clears the icon's tweens, then starts a yoyo scale to 1.03
        /// and a yoyo offset to (0, 5), each 1.2 seconds per leg with loop count -1.
        /// </summary>
        public void PlayWaitAnim()
        {
            if (AtkAction != null)
            {
                AtkAction.Kill(false);
            }

            UnitShapeIcon.ResetTween();
            UnitShapeIcon.DOScale(new Vector2(1.03f, 1.03f), 1.2f, -1, LoopType.Yoyo);
            UnitShapeIcon.DOMove(new Vector2(0f, 5f), 1.2f, -1, LoopType.Yoyo);
        }
    }
}
