/*
 * Base for role info pages: SetData always stores the character in TempDisplayData but passes it
 * on to the view only while the page is active in the hierarchy. Show activates the page, calls
 * AddListener and re-applies the stored data. Hide deactivates the page and disposes the
 * listeners.
 */
using Melvitor.UnityRex;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoPageBase : ViewBehaviour<PlayerCharacterItem>
    {
        protected PlayerCharacterItem TempDisplayData;

        public int roleIndex;

        protected virtual void AddListener()
        {

        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
            AddListener();
            if(TempDisplayData != null)
            {
                SetData(TempDisplayData);
            }
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
            Listeners?.Dispose();
        }

        public override void SetData(PlayerCharacterItem displayedData)
        {
            TempDisplayData = displayedData;
            // While inactive, display waits until Show re-applies the stored data.
            if (gameObject.activeInHierarchy)
            {
                base.SetData(displayedData);
            }
        }

        public virtual void SetIndex(int index)
        {
            roleIndex = index;
        }

        public virtual void SetRedPoint()
        {

        }
    }
}
