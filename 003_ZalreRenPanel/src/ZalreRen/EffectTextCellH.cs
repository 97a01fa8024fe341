/*
 * Shows an effect as a fixed label, its name and a hidden tip holding its description, with an
 * optional pooled line effect under the name for advance previews. Holding mainObj shows the tip
 * when there is a description and sets DataManager's touch flags. Releasing hides the tip and
 * clears only IsTouchHold. RegMsg hooks these handlers and registers their removal on Listeners,
 * which RemoveMgs disposes.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen
{
    public class EffectTextCellH : ViewBehaviour<EffectInfo>
    {
        public Text title;
        public Text desc;
        public GameObject mainObj;
        public GameObject PropertiesTips;//炼诀词条长按显示
        public Text TipTx;
        private int Index;

        GameObject LineEffect;
        void Start()
        {

        }

        public void SetIndex(int index)
        {
            Index = index;
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            title.text = "效果:";
            desc.text = DisplayedData.Name;
            TipTx.text = DisplayedData.Desc;
        }

        public void SetAdvance(bool b)
        {
            if (b)
            {
                // True requests the pooled effect under desc and keeps it in LineEffect once it is
                // loaded. False returns the held effect to the pool.
                ObjectPool.Instance.GetObj("LZ_JHSX",
                    (GameObject obj) =>
                    {
                        if (obj != null)
                        {
                            LineEffect = obj;
                        }
                    }, desc.transform);
                return;
            }
            if (LineEffect != null)
            {
                ObjectPool.Instance.RecycleObj(LineEffect);
                LineEffect = null;
            }
        }

        private void OnHoldPeculiaritiesObj(GameObject obj)
        {
            // Effects without a description show no tip and leave the touch flags as they were.
            if (string.IsNullOrEmpty(DisplayedData.Desc))
            {
                return;
            }
            PropertiesTips.gameObject.SetActive(true);
            Get<DataManager>().IsTouchHold = true;
            Get<DataManager>().IsTouchRefineObj = true;
        }

        private void OnUpPeculiaritiesObj(GameObject obj)
        {
            PropertiesTips.gameObject.SetActive(false);
            Get<DataManager>().IsTouchHold = false;
        }
        public void RegMsg()
        {
            var trigger = EventTriggerListener.Get(mainObj);
            trigger.onDown += OnHoldPeculiaritiesObj;
            trigger.onUp += OnUpPeculiaritiesObj;
            Listeners += new Melvitor.Rex.ActionHandle(() => { trigger.onDown -= OnHoldPeculiaritiesObj; trigger.onUp -= OnUpPeculiaritiesObj; });
        }
        public void RemoveMgs()
        {
            Listeners?.Dispose();
        }
    }
}
