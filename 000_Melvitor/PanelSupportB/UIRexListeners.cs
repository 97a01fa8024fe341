using System;
using System.Collections.Generic;
using Melvitor.Rex;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Melvitor.UnityRex
{
    /// <summary>
    /// Rex listeners over Unity UI events: a Button's clicks (the value is the clicked button's name) and a
    /// Toggle's isOn changes. Each subscription adds a listener to the control's event; disposing the
    /// returned handle (or the listener) removes it again.
    /// </summary>
    public static class UIRexListenerExtensions
    {
        public static IRexListener<object> AsRexListener(this Button button)
        {
            return new UnityEventListener<object>(
                call => { UnityAction a = () => call(button.name); button.onClick.AddListener(a); return () => button.onClick.RemoveListener(a); },
                null);
        }

        public static IRexListener<bool> AsRexListener(this Toggle toggle)
        {
            return new UnityEventListener<bool>(
                call => { UnityAction<bool> a = v => call(v); toggle.onValueChanged.AddListener(a); return () => toggle.onValueChanged.RemoveListener(a); },
                () => (true, toggle.isOn));
        }

        sealed class UnityEventListener<T> : IRexListener<T>
        {
            readonly Func<Action<T>, Action> _attach;
            readonly Func<(bool has, T value)> _current;
            readonly List<(Action<T> call, IRexHandle handle)> _subscriptions = new List<(Action<T>, IRexHandle)>();

            public UnityEventListener(Func<Action<T>, Action> attach, Func<(bool, T)> current)
            {
                _attach = attach;
                _current = current;
            }

            public IRexHandle Subscribe(Action<T> callBack)
            {
                var detach = _attach(callBack);
                (Action<T>, IRexHandle) entry = default;
                var handle = new ActionHandle(() =>
                {
                    detach();
                    _subscriptions.Remove(entry);
                });
                entry = (callBack, handle);
                _subscriptions.Add(entry);
                return handle;
            }

            /// <summary>
            /// Replays the control's current state (a Toggle's isOn) to the subscribers; a Button has
            /// no state, so nothing is replayed.
            /// </summary>
            public IRexHandle Push()
            {
                if (_current != null)
                {
                    var (has, value) = _current();
                    if (has)
                        foreach (var s in _subscriptions.ToArray())
                            s.call(value);
                }
                return this;
            }

            public void Dispose()
            {
                foreach (var s in _subscriptions.ToArray())
                    s.handle.Dispose();
                _subscriptions.Clear();
            }
        }
    }
}
