using System.Collections.Generic;

namespace Melvitor.Collections
{
    /// <summary>
    /// A stack of reusable instances.
    /// </summary>
    public class Pool<T> where T : class, new()
    {
        readonly Stack<T> _items = new Stack<T>();

        public int Count => _items.Count;

        /// <summary>
        /// Takes a pooled instance, or a new one when the pool is empty.
        /// </summary>
        public T Get() => PopOrCreate();

        public T PopOrCreate() => _items.Count > 0 ? _items.Pop() : new T();

        /// <summary>
        /// Takes a pooled instance, or null when the pool is empty.
        /// </summary>
        public T Pop() => _items.Count > 0 ? _items.Pop() : null;

        public void Push(T item)
        {
            if (item != null)
                _items.Push(item);
        }

        public void Recycle(T item) => Push(item);
    }
}
