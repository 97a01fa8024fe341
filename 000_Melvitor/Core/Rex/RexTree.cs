using System;
using System.Collections.Generic;

namespace Melvitor.Rex
{
    /// <summary>
    /// A named set of channels. Rex values and actions created on the same tree with the same key
    /// share one channel, so they see each other's values and listeners.
    /// </summary>
    public class RexTree
    {
        /// <summary>
        /// The tree shared by the whole application.
        /// </summary>
        public static readonly RexTree Global = new RexTree("Global");

        readonly Dictionary<string, object> _nodes = new Dictionary<string, object>();
        readonly object _lock = new object();

        public RexTree(string name = null)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The node stored under the key, created by the factory on first use.
        /// A key already holding a node of another type fails, since two members would then
        /// disagree on the channel's payload.
        /// </summary>
        public TNode GetOrCreateNode<TNode>(string key, Func<TNode> factory) where TNode : class
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (_lock)
            {
                if (_nodes.TryGetValue(key, out var existing))
                {
                    return existing as TNode ?? throw new InvalidOperationException($"Rex key '{key}' is already used with {existing.GetType().Name}");
                }
                var node = factory();
                _nodes[key] = node;
                return node;
            }
        }

        public bool ContainsKey(string key)
        {
            lock (_lock)
                return _nodes.ContainsKey(key);
        }
    }
}
