/*
 * A Stopped-intent context that carries the values an entity held when it stopped, pooled per
 * thread. Get takes an instance from the current thread's stack and attaches the data. GetValue
 * copies that data into a type-keyed dictionary on first use. Recycle clears the instance and
 * pushes it back.
 */
using Melvitor.Collections;
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem
{
    internal class StoppedValueContext : ValueContext
    {
        /// <summary>
        /// Marked ThreadStatic, so each thread builds its own stack on first access, and instances
        /// recycled on a thread are reused only on that thread.
        /// </summary>
        [ThreadStatic]
        private static Stack<StoppedValueContext> _pool;

        private static Stack<StoppedValueContext> Pool => _pool ?? (_pool = new Stack<StoppedValueContext>());

        private IEnumerable<KeyValuePair<int, object>> _datas;
        private Dictionary<Type, object> _values;
        private bool _valueCopied = false;

        public StoppedValueContext() : base(SetValueIntent.Stopped)
        {
        }

        /// <inheritdoc/>
        public override T GetValue<T>()
        {
            // Once copied, later changes to the source enumerable are no longer seen.
            if (_valueCopied)
            {
                return _values.GetValueOrDefault(typeof(T)) as T;
            }
            else if(_datas != null)
            {
                if(_values == null)
                {
                    _values = new Dictionary<Type, object>();
                }

                foreach (var kvp in _datas)
                {
                    // Keyed by each value's runtime type. Two entries of the same type keep only
                    // the last one, and a lookup by a base type finds nothing.
                    _values[kvp.Value.GetType()] = kvp.Value;
                }
                _valueCopied = true;

                return _values.GetValueOrDefault(typeof(T)) as T;
            }
            else
            {
                return default;
            }
        }

        public static StoppedValueContext Get(IEnumerable<KeyValuePair<int, object>> datas)
        {
            var value = Pool.PopOrCreate(() => new StoppedValueContext());
            value._datas = datas;

            return value;
        }
        public static void Recycle(StoppedValueContext context)
        {
            context._values?.Clear();
            context._datas = null;
            // Resetting the flag makes the next GetValue copy the new data, while the emptied
            // dictionary is kept for reuse.
            context._valueCopied = false;

            Pool.Push(context);
        }
    }
}
