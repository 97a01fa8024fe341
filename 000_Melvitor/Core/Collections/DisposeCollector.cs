using System;
using System.Collections.Generic;

namespace Melvitor.Collections
{
    /// <summary>
    /// Collects disposables (listener handles) so they can be disposed together.
    /// A null collector plus a handle gives a new collector, so `Listeners += handle` works on an
    /// unset field.
    /// </summary>
    public class DisposeCollector : IDisposable
    {
        readonly List<IDisposable> _items = new List<IDisposable>();

        public int Count => _items.Count;

        public void Add(IDisposable item)
        {
            if (item != null)
                _items.Add(item);
        }

        public static DisposeCollector operator +(DisposeCollector collector, IDisposable item)
        {
            collector ??= new DisposeCollector();
            collector.Add(item);
            return collector;
        }

        /// <summary>
        /// Disposes every collected item, newest first, and empties the collector.
        /// </summary>
        public void Dispose()
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                var item = _items[i];
                _items.RemoveAt(i);
                item.Dispose();
            }
        }
    }
}
