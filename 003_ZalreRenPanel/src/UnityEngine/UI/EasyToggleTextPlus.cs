/*
 * Colours the Text on this GameObject with OnColor or OffColor whenever the referenced EasyToggle
 * changes. Awake and OnValidate (the editor-time callback) both dispose the current subscriptions
 * and subscribe again. No colour is applied until the first change arrives. The Awake version
 * looks up the Text on each change, while the OnValidate version uses the Text it found when it
 * was called.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
namespace UnityEngine.UI
{
    public class EasyToggleTextPlus : ViewBehaviour
    {
        public EasyToggle easyToggle;

        public Color OnColor = Color.black;
        public Color OffColor = Color.black;

        protected override void Awake()
        {
            base.Awake();
            Listeners?.Dispose();

            // Unity's bool conversion treats an unassigned or destroyed EasyToggle as false, so no
            // subscription is made in that case.
            if (easyToggle)
            {
                Listeners += easyToggle.AsRexListener().Subscribe((bool isOn) =>
                {
                    var text = GetComponent<Text>();
                    if (text != null)
                    {
                        text.color = isOn ? OnColor : OffColor;
                    }
                });
            }
        }

        private void OnValidate()
        {
            // The Text is captured once here, so the callback keeps using this reference even if
            // the component changes later.
            var text = GetComponent<Text>();

            Listeners?.Dispose();

            if (easyToggle)
            {
                Listeners += easyToggle.AsRexListener().Subscribe((bool isOn) =>
                {
                    if (text != null)
                    {
                        text.color = isOn ? OnColor : OffColor;
                    }
                });
            }
        }
    }
}
