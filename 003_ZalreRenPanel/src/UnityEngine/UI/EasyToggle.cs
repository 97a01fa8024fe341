/*
 * Drives two CanvasGroups from the on/off state of a Unity Toggle and re-publishes that state as a
 * subscribable listener. On Awake, EasyToggle subscribes to the Toggle on the same GameObject and
 * copies each change into IsOn. The IsOn setter shows CheckGound and hides BackGound when the
 * value is on, and does the reverse when it is off, then raises onValueChanged. EasyToggleClick
 * wraps onValueChanged so that other components, such as text colourers, can subscribe through
 * AsRexListener and later unhook with Dispose.
 */
using System;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class EasyToggle : ViewBehaviour
    {
        public Toggle.ToggleEvent onValueChanged;
        public CanvasGroup BackGound;
        public CanvasGroup CheckGound;

        private bool _isOn = true;
        public bool IsOn
        {
            get
            {
                return _isOn;
            }
            set
            {
                // The stored value changes even when neither CanvasGroup is assigned.
                _isOn = value;
                if (BackGound != null)
                {
                    // When on, the background is fully transparent and ignores input and raycasts,
                    // so only the checked group can be seen and clicked.
                    BackGound.alpha = value ? 0 : 1;
                    BackGound.interactable = !value;
                    BackGound.blocksRaycasts = !value;
                }
                if (CheckGound != null)
                {
                    CheckGound.alpha = value ? 1 : 0;
                    CheckGound.interactable = value;
                    CheckGound.blocksRaycasts = value;
                    // onValueChanged is invoked inside the CheckGound block, so it fires only when
                    // CheckGound is assigned.
                    onValueChanged.Invoke(_isOn);
                }
            }
        }

        public IRexListener<bool> AsRexListener()
        {
            // Unity's overloaded == makes this check true for a destroyed component, and not only
            // for a real null.
            if (this == null)
            {
                throw new ArgumentNullException();
            }
            return new EasyToggleClick(this);
        }

        protected override void Awake()
        {
            base.Awake();
            // Any earlier subscriptions held in Listeners are disposed before the new one is
            // added.
            Listeners?.Dispose();


            Listeners += GetComponent<Toggle>().AsRexListener().Subscribe((bool isOn) =>
            {
                IsOn = isOn;
            });

            // The Toggle's current value is applied once, so the CanvasGroups match it before any
            // change arrives.
            IsOn = GetComponent<Toggle>().isOn;
        }
    }

    /// <summary>
    /// EasyToggleClick adapts onValueChanged to IRexListener. The constructor hooks OnClick
    /// straight away, Subscribe adds callbacks, and Dispose clears every callback and unhooks
    /// OnClick.
    /// </summary>
    internal class EasyToggleClick : IRexListener<bool>
    {
        private EasyToggle _toggle;
        private Action<bool> _callBack;

        public EasyToggleClick(EasyToggle toggle)
        {
            if (toggle == null)
            {
                throw new ArgumentException();
            }

            _toggle = toggle;
            _toggle.onValueChanged.AddListener(OnClick);
        }

        public IRexHandle Subscribe(Action<bool> callBack)
        {
            _callBack += callBack;
            // The same object acts as the handle, so disposing the handle detaches all callbacks
            // added through this instance.
            return this;
        }

        public IRexHandle Push()
        {
            return this;
        }

        public void Dispose()
        {
            _callBack = null;
            _toggle.onValueChanged.RemoveListener(OnClick);
        }

        private void OnClick(bool value)
        {
            _callBack?.Invoke(value);
        }
    }


}
