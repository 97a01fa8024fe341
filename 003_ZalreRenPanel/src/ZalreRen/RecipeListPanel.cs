using Melvitor.UnityRex;
using UnityEngine;

namespace ZalreRen
{
    /// <summary>
    /// Wrapper that shows and hides the recipe scroll list.
    /// </summary>
    public class RecipeListPanel : ViewBehaviour
    {      
        public RecipeScrollManager recipeScroll;

        private bool isInit = false;

        private void Init()
        {
            if (isInit) return;

            isInit = true;
        }

        // Start is called before the first frame update
        protected void Start()
        {
            Init();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void AddListeners()
        {
            recipeScroll.AddListeners();
        }

        public void RemoveListeners()
        {
            recipeScroll.RemoveListeners();
        }

        /// <summary>
        /// The list object is shown at once; its recipes are shown only after talent data arrives,
        /// and do not wait for items, whose fetch runs without a callback.
        /// </summary>
        public void Show()
        {
            ShowTween();
            Get<DataManager>().CheckAndGetAllItems(null);
            Get<DataManager>().CheckAndGetTalentAllData(() => {
                recipeScroll.Show();
            });
            
        }

        public void Hide()
        {
            recipeScroll.Hide();
            closeTween();
        }

        public void ShowTween()
        {          
            gameObject.SetActive(true);
        }

        public void closeTween()
        {
            gameObject.SetActive(false);
        }
    }
}
