/*
 * One tab button of the recipe panel menu. It keeps an Index set in the inspector, highlights
 * itself when SetSelect receives that index, and exposes its button clicks so the panel can
 * subscribe to them.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

namespace ZalreRen {
	public class RecipeMemuBtn : ViewBehaviour
	{
		public Image BtnBg;
		public Button btn;
		public Image icon;
		public Text btnTx;
		public Image line;

		public int Index;
		UnityEngine.EventSystems.EventTrigger eventTigger;


		Color normalColor = new Color(0.43f, 0.49f, 0.49f);
		Color selectColor = new Color(255f / 255, 255f / 255, 255f / 255);

        private bool isInit = false;

        /// <summary>
        /// Runs once and hides the selected background and the divider line.
        /// </summary>
        void Init()
        {
            if (isInit) return;

            BtnBg.gameObject.SetActive(false);
            line.gameObject.SetActive(false);
            isInit = true;
        }

        void Start()
        {
            Init();
        }

        /// <summary>
        /// The callback gets the button's event payload. RecipePanel turns that payload into a
        /// string and matches it against the buttons' GameObject names.
        /// </summary>
        public IRexHandle AsRexListener(global::System.Action<object> callback)
        {
            return btn.AsRexListener().Subscribe(callback);
        }

        public int GetIndex() { return Index; }

        /// <summary>
        /// Shows the background and white text only when SelectIndex equals this button's Index.
        /// Otherwise the text uses the grey-teal colour.
        /// </summary>
        public void SetSelect(int SelectIndex)
        {
            bool IsSelect = SelectIndex == Index;
            BtnBg.gameObject.SetActive(IsSelect);
            btnTx.color = IsSelect ? selectColor : normalColor;
        }

        public void ShowLine(bool show)
        {
            line.gameObject.SetActive(show);
        }
    }
}
