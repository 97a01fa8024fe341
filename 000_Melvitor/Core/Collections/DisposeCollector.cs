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
        /// Takes an item out without disposing it; given a Rex source (a value or an action), ends
        /// and takes out every subscription to that source.
        /// </summary>
        public static DisposeCollector operator -(DisposeCollector collector, object item)
        {
            if (collector == null || item == null)
                return collector;
            if (item is IDisposable d && collector._items.Remove(d))
                return collector;
            var source = (item as Melvitor.Rex.IRexSource)?.Channel;
            if (source == null)
                return collector;
            for (int i = collector._items.Count - 1; i >= 0; i--)
            {
                if (collector._items[i] is Melvitor.Rex.IRexSourced sourced && sourced.Source == source)
                {
                    var handle = collector._items[i];
                    collector._items.RemoveAt(i);
                    handle.Dispose();
                }
            }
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
