using System;
using System.Collections.Generic;

namespace Melvitor.Collections
{
    /// <summary>
    /// The shared empty array of T.
    /// </summary>
    public static class EmptyArray<T>
    {
        public static readonly T[] Empty = new T[0];
    }

    /// <summary>
    /// A ring of a fixed number of slots read from a cursor: index 0 is the slot at the cursor and
    /// indexes wrap around, so index Length is index 0 again.
    /// </summary>
    public class CappedArray<T>
    {
        readonly T[] _items;
        int _cursor;

        public CappedArray(int length)
        {
            if (length <= 0)
                throw new ArgumentOutOfRangeException(nameof(length));
            _items = new T[length];
        }

        /// <summary>
        /// The number of slots.
        /// </summary>
        public int Length => _items.Length;

        public T this[int index]
        {
            get => _items[Wrap(_cursor + index)];
            set => _items[Wrap(_cursor + index)] = value;
        }

        /// <summary>
        /// The slot at index 0.
        /// </summary>
        public T FirstValue => _items[_cursor];

        /// <summary>
        /// Moves the cursor one slot back, so the last slot becomes index 0 and every other slot's
        /// index grows by one.
        /// </summary>
        public void MoveCursorBackward()
        {
            _cursor = Wrap(_cursor - 1);
        }

        /// <summary>
        /// Puts the item at a new index 0, over the last slot.
        /// </summary>
        public void AddFirst(T item)
        {
            MoveCursorBackward();
            _items[_cursor] = item;
        }

        int Wrap(int index)
        {
            index %= _items.Length;
            return index < 0 ? index + _items.Length : index;
        }
    }

    /// <summary>
    /// Keys mapped to sets of values: a value stands at most once under a key, and may stand under
    /// several keys.
    /// </summary>
    public class UniqueMultiDictionary<TKey, TValue>
    {
        readonly Dictionary<TKey, HashSet<TValue>> _values = new Dictionary<TKey, HashSet<TValue>>();
        readonly Dictionary<TValue, HashSet<TKey>> _keys = new Dictionary<TValue, HashSet<TKey>>();

        /// <summary>
        /// The values under the key; empty when there are none.
        /// </summary>
        public IEnumerable<TValue> this[TKey key] => _values.TryGetValue(key, out var set) ? set : (IEnumerable<TValue>)EmptyArray<TValue>.Empty;

        /// <summary>
        /// Adds the value under the key; false when it already stands there.
        /// </summary>
        public bool Add(TKey key, TValue value)
        {
            if (!_values.TryGetValue(key, out var set))
                _values[key] = set = new HashSet<TValue>();
            if (!set.Add(value))
                return false;
            if (!_keys.TryGetValue(value, out var keys))
                _keys[value] = keys = new HashSet<TKey>();
            keys.Add(key);
            return true;
        }

        /// <summary>
        /// Removes the value from under the key; false when it did not stand there.
        /// </summary>
        public bool Remove(TKey key, TValue value)
        {
            if (!_values.TryGetValue(key, out var set) || !set.Remove(value))
                return false;
            if (set.Count == 0)
                _values.Remove(key);
            if (_keys.TryGetValue(value, out var keys))
            {
                keys.Remove(key);
                if (keys.Count == 0)
                    _keys.Remove(value);
            }
            return true;
        }

        /// <summary>
        /// Removes the value from under every key.
        /// </summary>
        public void RemoveAllValues(TValue value)
        {
            if (!_keys.TryGetValue(value, out var keys))
                return;
            _keys.Remove(value);
            foreach (var key in keys)
            {
                var set = _values[key];
                set.Remove(value);
                if (set.Count == 0)
                    _values.Remove(key);
            }
        }

        public int GetValueCount(TKey key) => _values.TryGetValue(key, out var set) ? set.Count : 0;

        public bool Contains(TKey key, TValue value) => _values.TryGetValue(key, out var set) && set.Contains(value);
    }

    /// <summary>
    /// Helpers over the standard collections.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Takes the top item, or a new one from the creation when the stack is empty.
        /// </summary>
        public static T PopOrCreate<T>(this Stack<T> stack, Func<T> creation)
        {
            return stack.Count > 0 ? stack.Pop() : creation();
        }

        /// <summary>
        /// The item at the index, or the default when the list is null or the index is outside it.
        /// </summary>
        public static T GetListItemSafe<T>(this IList<T> list, int index)
        {
            if (list == null || index < 0 || index >= list.Count)
                return default;
            return list[index];
        }

        /// <summary>
        /// The items that are not null.
        /// </summary>
        public static IEnumerable<T> SkipNull<T>(this IEnumerable<T> source) where T : class
        {
            foreach (var item in source)
            {
                if (item != null)
                    yield return item;
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        public static void Foreach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Removes the key and returns its value; the default when the key was not there.
        /// </summary>
        public static TValue RemoveAndGet<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.Remove(key, out var value) ? value : default;
        }

        /// <summary>
        /// The value under the key; when there is none, one from the creation, stored under it.
        /// </summary>
        public static TValue GetValueOrCreate<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, Func<TValue> creation)
        {
            if (!dictionary.TryGetValue(key, out var value))
            {
                value = creation();
                dictionary.Add(key, value);
            }
            return value;
        }
    }
}
