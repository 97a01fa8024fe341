/*
 * Colours the first Text found under this object's Toggle, using OnColor when the toggle is on and
 * OffColor when it is off. Awake only subscribes to later changes. OnValidate, which runs in the
 * editor, applies the current colour immediately and then subscribes again. Both methods dispose
 * the previous Listeners first, so repeated calls do not stack callbacks.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
namespace UnityEngine.UI
{
    public class ToggleTextPlus : ViewBehaviour
    {
        public Color OnColor = Color.black;
        public Color OffColor = Color.white;
        protected override void Awake()
        {
            base.Awake();
            var toggle = GetComponent<Toggle>();

            Listeners?.Dispose();

            if (toggle)
            {
                Listeners += toggle.AsRexListener().Subscribe((bool isOn) =>
                {
                    // GetComponentInChildren searches the Toggle's own GameObject and then its
                    // descendants, and the Text is looked up again on each change.
                    var text = toggle.GetComponentInChildren<Text>();
                    if (text != null)
                    {
                        text.color = isOn ? OnColor : OffColor;
                    }
                });
            }
        }

        private void OnValidate()
        {
            var toggle = GetComponent<Toggle>();
            // The colour for the current isOn state is applied at once, so the inspector preview
            // matches the toggle without waiting for a change.
            toggle.GetComponentInChildren<Text>().color = toggle.isOn ? OnColor : OffColor;

            Listeners?.Dispose();

            if (toggle)
            {
                Listeners += toggle.AsRexListener().Subscribe((bool isOn) =>
                {
                    var text = toggle.GetComponentInChildren<Text>();
                    if (text != null)
                    {
                        text.color = isOn ? OnColor : OffColor;
                    }
                });
            }
        }
    }
}
