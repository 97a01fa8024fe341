using System;

namespace Melvitor.Rex
{
    /// <summary>
    /// A live subscription or registration; disposing it ends it.
    /// </summary>
    public interface IRexHandle : IDisposable
    {
    }

    /// <summary>
    /// A source of values that callbacks can subscribe to.
    /// </summary>
    public interface IRexListener<T> : IRexHandle
    {
        /// <summary>
        /// Adds a callback; the returned handle ends the subscription.
        /// </summary>
        IRexHandle Subscribe(Action<T> callBack);

        /// <summary>
        /// Replays the current state to the subscribers.
        /// </summary>
        IRexHandle Push();
    }

    /// <summary>
    /// Handles values of one type sent through <see cref="Melvitor.Rex.Mapping.RexMapper.Handle{T}"/>.
    /// </summary>
    public interface IRexHandler<T>
    {
        void Handle(T value);
    }

    /// <summary>
    /// A handle that runs an action once when disposed.
    /// </summary>
    public sealed class ActionHandle : IRexHandle
    {
        Action _dispose;

        public ActionHandle(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            var d = _dispose;
            _dispose = null;
            d?.Invoke();
        }
    }

    /// <summary>
    /// Operators over listeners.
    /// </summary>
    public static class RexListenerExtensions
    {
        /// <summary>
        /// Passes on only the values that match the predicate.
        /// </summary>
        public static IRexListener<T> Where<T>(this IRexListener<T> source, Func<T, bool> predicate)
        {
            return new FilteredListener<T>(source, predicate);
        }

        sealed class FilteredListener<T> : IRexListener<T>
        {
            readonly IRexListener<T> _source;
            readonly Func<T, bool> _predicate;

            public FilteredListener(IRexListener<T> source, Func<T, bool> predicate)
            {
                _source = source;
                _predicate = predicate;
            }

            public IRexHandle Subscribe(Action<T> callBack)
            {
                return _source.Subscribe(v =>
                {
                    if (_predicate(v))
                        callBack(v);
                });
            }

            public IRexHandle Push()
            {
                return _source.Push();
            }

            public void Dispose()
            {
                _source.Dispose();
            }
        }
    }
}
