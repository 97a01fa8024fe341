using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Rex;

namespace Melvitor.Rex.Mapping
{
    /// <summary>
    /// Maps types to the objects that provide them (services such as senders and subsystems) and
    /// to the handlers of values sent with <see cref="Handle{T}"/>.
    /// </summary>
    public class RexMapper
    {
        /// <summary>
        /// The mapper shared by the whole application.
        /// </summary>
        public static readonly RexMapper Global = new RexMapper();

        readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        readonly Dictionary<Type, List<Delegate>> _handlers = new Dictionary<Type, List<Delegate>>();
        readonly object _lock = new object();

        /// <summary>
        /// Registers the object as the provider of T; a later provider replaces an earlier one.
        /// The returned handle removes it again if it is still the provider.
        /// </summary>
        public IRexHandle Provide<T>(T value)
        {
            return Provide(typeof(T), value);
        }

        public IRexHandle Provide(Type type, object value)
        {
            lock (_lock)
                _services[type] = value;
            return new ActionHandle(() => Unprovide(type, value));
        }

        public void Unprovide(Type type, object value)
        {
            lock (_lock)
            {
                if (_services.TryGetValue(type, out var current) && ReferenceEquals(current, value))
                    _services.Remove(type);
            }
        }

        /// <summary>
        /// The provider of T; when none was provided under T itself, the first provider whose
        /// object is a T. Null when there is none. A destroyed Unity object counts as none.
        /// </summary>
        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        public object Get(Type type)
        {
            lock (_lock)
            {
                if (_services.TryGetValue(type, out var value))
                    return IsAlive(value) ? value : null;
                foreach (var v in _services.Values)
                {
                    if (type.IsInstanceOfType(v) && IsAlive(v))
                        return v;
                }
                return null;
            }
        }

        static bool IsAlive(object value)
        {
            // A destroyed Unity object equals null through its own Equals.
            return value != null && !value.Equals(null);
        }

        /// <summary>
        /// Adds a handler for values of T; the returned handle removes it.
        /// </summary>
        public IRexHandle ProvideHandler<T>(Action<T> handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            lock (_lock)
            {
                if (!_handlers.TryGetValue(typeof(T), out var list))
                    _handlers[typeof(T)] = list = new List<Delegate>();
                list.Add(handler);
            }
            return new ActionHandle(() =>
            {
                lock (_lock)
                {
                    if (_handlers.TryGetValue(typeof(T), out var list))
                        list.Remove(handler);
                }
            });
        }

        public IRexHandle ProvideHandler<T>(IRexHandler<T> handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            return ProvideHandler<T>(handler.Handle);
        }

        readonly List<(Type type, Func<string, object> producer, Func<string, bool> accepts)> _producers = new List<(Type, Func<string, object>, Func<string, bool>)>();
        readonly Dictionary<Type, Func<object, string, object>> _assemblers = new Dictionary<Type, Func<object, string, object>>();

        /// <summary>
        /// Adds a producer of T objects by name (for the names it accepts, all when null).
        /// </summary>
        public IRexHandle ProvideProducer<T>(Func<string, T> producer, Func<string, bool> accepts = null)
        {
            var entry = (typeof(T), (Func<string, object>)(name => producer(name)), accepts);
            lock (_lock)
                _producers.Add(entry);
            return new ActionHandle(() =>
            {
                lock (_lock)
                    _producers.Remove(entry);
            });
        }

        /// <summary>
        /// An object of T made by the newest producer that accepts the name and makes one; the
        /// default when none does.
        /// </summary>
        public T Produce<T>(string name)
        {
            (Type type, Func<string, object> producer, Func<string, bool> accepts)[] producers;
            lock (_lock)
                producers = _producers.ToArray();
            foreach (var p in producers.Reverse())
            {
                if (!typeof(T).IsAssignableFrom(p.type) || (p.accepts != null && !p.accepts(name)))
                    continue;
                var value = p.producer(name);
                if (value is T t && !value.Equals(null))
                    return t;
            }
            return default;
        }

        /// <summary>
        /// Sets the assembler that builds T objects for a target.
        /// </summary>
        public IRexHandle ProvideAssembler<T>(Func<object, string, T> assembler)
        {
            Func<object, string, object> entry = (target, name) => assembler(target, name);
            lock (_lock)
                _assemblers[typeof(T)] = entry;
            return new ActionHandle(() =>
            {
                lock (_lock)
                {
                    if (_assemblers.TryGetValue(typeof(T), out var current) && current == entry)
                        _assemblers.Remove(typeof(T));
                }
            });
        }

        public T Assemble<T>(object target, string name)
        {
            Func<object, string, object> assembler;
            lock (_lock)
                _assemblers.TryGetValue(typeof(T), out assembler);
            return assembler != null ? (T)assembler(target, name) : default;
        }

        /// <summary>
        /// Sends the value to every handler of T, the newest first. Returns false when no handler
        /// took it.
        /// </summary>
        public bool Handle<T>(T value)
        {
            Delegate[] handlers;
            lock (_lock)
            {
                if (!_handlers.TryGetValue(typeof(T), out var list) || list.Count == 0)
                    return false;
                handlers = list.ToArray();
            }
            foreach (var h in handlers.Reverse())
                ((Action<T>)h)(value);
            return true;
        }
    }
}
