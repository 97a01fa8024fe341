using System;
using System.Collections.Generic;

namespace Melvitor.Rex
{
    /// <summary>
    /// The subscribers of one channel. Callbacks run in subscription order; one added or removed
    /// while the channel fires takes effect from the next value.
    /// </summary>
    public sealed class RexChannel<T>
    {
        readonly List<Action<T>> _callbacks = new List<Action<T>>();
        readonly object _lock = new object();

        public bool HasValue { get; private set; }
        public T Value { get; private set; }

        public IRexHandle Subscribe(Action<T> callBack)
        {
            if (callBack == null) throw new ArgumentNullException(nameof(callBack));
            lock (_lock)
                _callbacks.Add(callBack);
            return new ActionHandle(() =>
            {
                lock (_lock)
                    _callbacks.Remove(callBack);
            });
        }

        public void Publish(T value)
        {
            Action<T>[] callbacks;
            lock (_lock)
            {
                Value = value;
                HasValue = true;
                callbacks = _callbacks.ToArray();
            }
            foreach (var callback in callbacks)
                callback(value);
        }

        public void Store(T value)
        {
            lock (_lock)
            {
                Value = value;
                HasValue = true;
            }
        }
    }

    /// <summary>
    /// A Rex value or action: its channel.
    /// </summary>
    public interface IRexSource
    {
        object Channel { get; }
    }

    /// <summary>
    /// A subscription that knows the channel it listens to.
    /// </summary>
    public interface IRexSourced
    {
        object Source { get; }
    }

    /// <summary>
    /// A listener over one channel; disposing it ends every subscription made through it.
    /// </summary>
    public sealed class RexChannelListener<T> : IRexListener<T>, IRexSourced
    {
        readonly RexChannel<T> _channel;
        readonly List<IRexHandle> _handles = new List<IRexHandle>();

        public RexChannelListener(RexChannel<T> channel)
        {
            _channel = channel;
        }

        public object Source => _channel;

        public IRexHandle Subscribe(Action<T> callBack)
        {
            var handle = _channel.Subscribe(callBack);
            _handles.Add(handle);
            return this;
        }

        /// <summary>
        /// Sends the channel's last value to every subscriber (nothing when it never had one).
        /// </summary>
        public IRexHandle Push()
        {
            if (_channel.HasValue)
                _channel.Publish(_channel.Value);
            return this;
        }

        public void Dispose()
        {
            foreach (var handle in _handles)
                handle.Dispose();
            _handles.Clear();
        }
    }

    /// <summary>
    /// A listener that hands on each value of another listener converted.
    /// </summary>
    public sealed class ConvertedListener<TIn, TOut> : IRexListener<TOut>, IRexSourced
    {
        readonly IRexListener<TIn> _source;
        readonly System.Func<TIn, TOut> _convert;

        public ConvertedListener(IRexListener<TIn> source, System.Func<TIn, TOut> convert)
        {
            _source = source;
            _convert = convert;
        }

        public object Source => (_source as IRexSourced)?.Source;

        public IRexHandle Subscribe(Action<TOut> callBack)
        {
            _source.Subscribe(v => callBack(_convert(v)));
            return this;
        }

        public IRexHandle Push()
        {
            _source.Push();
            return this;
        }

        public void Dispose() => _source.Dispose();

        /// <summary>
        /// The value as TOut: the value itself, or wrapped in or taken out of an ActionArgument.
        /// </summary>
        public static TOut Convert(TIn value)
        {
            object v = value;
            if (v is TOut same)
                return same;
            if (typeof(TOut) == typeof(ActionArgument<TIn>))
                return (TOut)(object)new ActionArgument<TIn>(value);
            var arg1 = v?.GetType().GetField("Arg1");
            if (arg1 != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(ActionArgument<>))
                return (TOut)arg1.GetValue(v);
            return (TOut)v;
        }
    }

    /// <summary>
    /// A typed value on a tree key. Every set notifies the listeners, also when the value is the
    /// same, so a property can be used as a signal.
    /// </summary>
    public class RexProperty<T> : IRexSource
    {
        readonly RexChannel<T> _channel;

        public object Channel => _channel;

        public RexProperty(RexTree tree, string key)
        {
            _channel = (tree ?? RexTree.Global).GetOrCreateNode(key, () => new RexChannel<T>());
        }

        public RexProperty() : this(new RexTree(), "Value")
        {
        }

        public T Value
        {
            get => _channel.Value;
            set => _channel.Publish(value);
        }

        /// <summary>
        /// Stores a value without notifying anyone.
        /// </summary>
        public void SetValueSilently(T value) => _channel.Store(value);

        public IRexListener<T> AsRexListener() => new RexChannelListener<T>(_channel);

        /// <summary>
        /// A listener that receives each value as TOut.
        /// </summary>
        public IRexListener<TOut> AsRexListener<TOut>() => new ConvertedListener<T, TOut>(AsRexListener(), ConvertedListener<T, TOut>.Convert);
    }

    /// <summary>
    /// An event on a tree key, with a payload.
    /// </summary>
    public class RexAction<T> : IRexSource
    {
        readonly RexChannel<T> _channel;

        public object Channel => _channel;

        public RexAction(RexTree tree, string key)
        {
            _channel = (tree ?? RexTree.Global).GetOrCreateNode(key, () => new RexChannel<T>());
        }

        public RexAction() : this(new RexTree(), "Action")
        {
        }

        public void Invoke(T value) => _channel.Publish(value);

        public IRexHandle AddActionListener(Action<T> action) => _channel.Subscribe(action);

        /// <summary>
        /// A listener that receives each invocation as an <see cref="ActionArgument{T}"/>.
        /// </summary>
        public IRexListener<ActionArgument<T>> AsRexListener() => new ConvertedListener<T, ActionArgument<T>>(new RexChannelListener<T>(_channel), v => new ActionArgument<T>(v));

        /// <summary>
        /// A listener that receives each invocation as TOut (the ActionArgument or the value).
        /// </summary>
        public IRexListener<TOut> AsRexListener<TOut>() => new ConvertedListener<T, TOut>(new RexChannelListener<T>(_channel), ConvertedListener<T, TOut>.Convert);
    }

    /// <summary>
    /// An event on a tree key, with two payload values.
    /// </summary>
    public class RexAction<T1, T2> : IRexSource
    {
        readonly RexChannel<(T1, T2)> _channel;

        public object Channel => _channel;

        public RexAction(RexTree tree, string key)
        {
            _channel = (tree ?? RexTree.Global).GetOrCreateNode(key, () => new RexChannel<(T1, T2)>());
        }

        public void Invoke(T1 value1, T2 value2) => _channel.Publish((value1, value2));

        public IRexHandle AddActionListener(Action<T1, T2> action) => _channel.Subscribe(v => action(v.Item1, v.Item2));

        public IRexListener<ActionArgument<T1, T2>> AsRexListener() => new ConvertedListener<(T1, T2), ActionArgument<T1, T2>>(new RexChannelListener<(T1, T2)>(_channel), v => new ActionArgument<T1, T2>(v.Item1, v.Item2));
    }

    /// <summary>
    /// An event with no payload.
    /// </summary>
    public class RexAction : IRexSource
    {
        readonly RexChannel<bool> _channel;

        public object Channel => _channel;

        public RexAction(RexTree tree, string key)
        {
            _channel = (tree ?? RexTree.Global).GetOrCreateNode(key, () => new RexChannel<bool>());
        }

        public RexAction() : this(new RexTree(), "Action")
        {
        }

        public void Invoke() => _channel.Publish(true);

        public IRexHandle AddActionListener(Action action) => _channel.Subscribe(_ => action());

        public IRexListener<bool> AsRexListener() => new RexChannelListener<bool>(_channel);
    }

    /// <summary>
    /// A stand-alone event (not on a tree), as data caches raise when a pushed message arrives.
    /// </summary>
    public class RexEventHandle<T> : IRexSource
    {
        readonly RexChannel<T> _channel = new RexChannel<T>();

        public object Channel => _channel;

        public void Invoke(T value) => _channel.Publish(value);

        public IRexHandle AddActionListener(Action<T> action) => _channel.Subscribe(action);

        public IRexListener<T> AsRexListener() => new RexChannelListener<T>(_channel);
    }
}
