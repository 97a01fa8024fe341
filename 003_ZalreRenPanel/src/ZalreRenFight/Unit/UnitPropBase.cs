/*
 * Shared base for battle unit cards: it turns a UnitProps into an HP label, HP and shield bars and
 * a row of pooled buff icons, and tracks whether the unit is raised ready to attack. SetData runs
 * Init, then the base view's SetData. UpdateDisplay rebuilds everything from DisplayedData and
 * ends with the SetView hook. The attack and hit methods are empty here so subclasses can fill
 * them.
 */
using System.Collections.Generic;

using Melvitor;
using Melvitor.UnityRex;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.BattleModels;

namespace ZalreRenFight.Unit
{
    
    // 公共部分动画
    public class UnitPropBase : ViewBehaviour<UnitProps>
    {
        #region Properties

        public RectTransform BelowLayer;
        public RectTransform TopLayer;
        public RectTransform BuffGroup;
        public Slider HpBar;
        public Slider ShieldBar;
        public Text HpValueTx;

        [Header("buff预设")]
        public FightBuffIcon BuffPrefs;

        protected bool IsInit = false;
        protected bool isSetData = false;

        protected bool _isReadyAtk;
        public bool IsReadyAtk { 
            get { return _isReadyAtk; }
            set
            {
                _isReadyAtk = value;
            }
        }

        #endregion

        public virtual void Init()
        {
            // The body runs once per instance, so a later SetData does not reset IsReadyAtk.
            if (IsInit)
            {
                return;
            }

            IsInit = true;
            IsReadyAtk = false;
        }

        public override void SetData(UnitProps displayedData)
        {
            Init();
            isSetData = true;
            base.SetData(displayedData);
        }

        protected virtual void SetView()
        {
            if (DisplayedData == null) return;
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            var shieldeValue = DisplayedData.GetShieldTotalValue();
            if (shieldeValue > 0)
            {
                // HP and shield show as values divided by 100 and rounded up, e.g. Hp 1050 with
                // shield 230 reads 11+(3).
                HpValueTx.text = Mathf.CeilToInt(DisplayedData.Attr.Hp / 100f).ToString() + "+(" + Mathf.CeilToInt(shieldeValue/ 100f).ToString() + ")";
            }
            else
            {
                HpValueTx.text = (Mathf.CeilToInt((DisplayedData.Attr.Hp + shieldeValue )/ 100f).ToString() ?? "");
            }
            // Both bars share one scale so the shield fits: HpMax 2000, Hp 1500 and shield 800
            // give a total of 2300, an HP bar at 0.65, and a shield bar drawn to HP plus shield at
            // 1.0.
            var totalValue = Mathf.Max(DisplayedData.Attr.HpMax, DisplayedData.Attr.Hp + shieldeValue);
            HpBar.value = (float)DisplayedData.Attr.Hp/ totalValue;
            ShieldBar.value = ((float)DisplayedData.Attr.Hp + shieldeValue) / totalValue;

            // The i-- and i++ cancel out, so every pass recycles and removes the first icon until
            // the list is empty.
            for (int i = 0; i < buffList.Count; i--, i++)
            {
                buffList[i].transform.SetParent(null,false);
                ObjectPool.Instance.RecycleObj(buffList[i].gameObject);
                buffList.RemoveAt(i);                    
            }

            foreach (var buffInfo in DisplayedData.Buff)
            {
                var buffIcon = GetBuffIconObject();

                buffIcon.SetData(buffInfo);
                buffList.Add(buffIcon);
            }

            isSetData = false;
            SetView();

        }

        protected FightBuffIcon GetBuffIconObject()
        {
            var obj = ObjectPool.Instance.GetObj<FightBuffIcon>(BuffPrefs.gameObject, BuffGroup);
            return obj;
        }

        public virtual void OnAtkAction(UnityAction afterCallback)
        {
        }

        public virtual void OnBeAtkAction()
        {

        }

        public virtual void OnBack(float time = 0)
        {
            IsReadyAtk = false;
        }

        public virtual void SetReadyAtk()
        {
            IsReadyAtk = true;
        }

        /// <summary>
        /// Icons currently shown under BuffGroup, kept so the next UpdateDisplay can return them to
        /// the pool.
        /// </summary>
        List<FightBuffIcon> buffList = new List<FightBuffIcon>();
    }
}
