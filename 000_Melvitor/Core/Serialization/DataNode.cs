/*
 * Holds a data tree in DataNode, where each node has a primitive value, named children or a list
 * of items, and converts it to and from JSON text and UTF-8 bytes. DataNodeReader and
 * DataNodeWriter are the IDataReader and IDataWriter views that ObjectType and the type infos use
 * to walk and build a tree, and DataNodeArrayWriter appends list items. Reading tolerates missing
 * nodes by handing out a shared empty reader. Writing creates children on demand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Melvitor
{
    /// <summary>
    /// One node of a data tree, the form every model is written in: on the wire, in data files and
    /// when cloned. A node holds a primitive value, named children or a list of items.
    /// </summary>
    public sealed class DataNode
    {
        /// <summary>
        /// After FromJson, Value is a string, bool, long or double. ToJsonNode turns any other type
        /// into invariant-culture text.
        /// </summary>
        public object Value;
        public Dictionary<string, DataNode> Children;
        public List<DataNode> Items;

        /// <summary>
        /// A node with an empty children dictionary or an empty list is not empty. MarkObject
        /// relies on this so that an object with no fields is not read back as null.
        /// </summary>
        public bool IsEmpty => Value == null && Children == null && Items == null;

        public DataNode GetChild(string name)
        {
            if (Children != null && Children.TryGetValue(name, out var child))
                return child;
            return null;
        }

        /// <summary>
        /// Creates the dictionary and the child on first use, so writers can address any path
        /// without checks.
        /// </summary>
        public DataNode GetOrAddChild(string name)
        {
            Children ??= new Dictionary<string, DataNode>();
            if (!Children.TryGetValue(name, out var child))
                Children[name] = child = new DataNode();
            return child;
        }

        public IDataReader AsReader() => new DataNodeReader(this);

        public IDataWriter AsWriter() => new DataNodeWriter(this);

        #region Json

        /// <summary>
        /// The node as JSON: values as JSON primitives, children as an object, items as an array.
        /// </summary>
        public string ToJson(bool indented = false)
        {
            return ToJsonNode()?.ToJsonString(new JsonSerializerOptions { WriteIndented = indented, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }) ?? "null";
        }

        public JsonNode ToJsonNode()
        {
            // Items win over Children, and Children over Value. A node holding more than one of
            // them loses the others in JSON.
            if (Items != null)
            {
                var array = new JsonArray();
                foreach (var item in Items)
                    array.Add(item?.ToJsonNode());
                return array;
            }
            if (Children != null)
            {
                var obj = new JsonObject();
                foreach (var pair in Children)
                    obj[pair.Key] = pair.Value?.ToJsonNode();
                return obj;
            }
            switch (Value)
            {
                case null: return null;
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case long l: return JsonValue.Create(l);
                case double d: return JsonValue.Create(d);
                // Other value types, such as an int or a DateTime, become invariant-culture
                // strings and read back as strings.
                default: return JsonValue.Create(Convert.ToString(Value, CultureInfo.InvariantCulture));
            }
        }

        public static DataNode FromJson(string json)
        {
            // Comments and trailing commas are accepted; any other malformed JSON makes
            // JsonNode.Parse throw.
            return FromJsonNode(JsonNode.Parse(json, documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }));
        }

        public static DataNode FromJsonNode(JsonNode json)
        {
            var node = new DataNode();
            switch (json)
            {
                // A JSON null becomes an empty node, which readers treat as absent.
                case null:
                    break;
                case JsonArray array:
                    node.Items = array.Select(FromJsonNode).ToList();
                    break;
                case JsonObject obj:
                    node.Children = new Dictionary<string, DataNode>();
                    foreach (var pair in obj)
                        node.Children[pair.Key] = FromJsonNode(pair.Value);
                    break;
                case JsonValue value:
                    var element = value.GetValue<JsonElement>();
                    switch (element.ValueKind)
                    {
                        case JsonValueKind.String: node.Value = element.GetString(); break;
                        case JsonValueKind.True: node.Value = true; break;
                        case JsonValueKind.False: node.Value = false; break;
                        case JsonValueKind.Number:
                            // An integer that fits in a long stays a long, so ReadInt64 gets it
                            // exactly. Values such as 1.5 or 1e30 become double.
                            if (element.TryGetInt64(out var l)) node.Value = l;
                            else node.Value = element.GetDouble();
                            break;
                    }
                    break;
            }
            return node;
        }

        public byte[] ToBytes() => Encoding.UTF8.GetBytes(ToJson());

        public static DataNode FromBytes(byte[] data) => FromJson(Encoding.UTF8.GetString(data));

        #endregion
    }

    internal sealed class DataNodeReader : IDataReader
    {
        /// <summary>
        /// Shared reader for missing children. Its node is null, so it has no value, and each Node
        /// call on it returns itself, so chained lookups never fail.
        /// </summary>
        static readonly DataNodeReader Empty = new DataNodeReader(null);
        readonly DataNode _node;

        public DataNodeReader(DataNode node)
        {
            _node = node;
        }

        public DataNode DataNode => _node;

        public IDataReader Node(string name)
        {
            var child = _node?.GetChild(name);
            return child != null ? new DataNodeReader(child) : Empty;
        }

        /// <summary>
        /// Yields nothing when the child is missing or is not a list. The readers are built into a
        /// list at once.
        /// </summary>
        public IEnumerable<IDataReader> Nodes(string name)
        {
            var child = _node?.GetChild(name);
            if (child?.Items == null)
                return Array.Empty<IDataReader>();
            return child.Items.Select(i => (IDataReader)new DataNodeReader(i)).ToList();
        }

        public bool HasValue => _node != null && !_node.IsEmpty;

        public object Value => _node?.Value;
    }

    internal sealed class DataNodeWriter : IDataWriter
    {
        readonly DataNode _node;

        public DataNodeWriter(DataNode node)
        {
            _node = node;
        }

        public IDataWriter Node(string name) => new DataNodeWriter(_node.GetOrAddChild(name));

        /// <summary>
        /// Replaces any earlier list under the name. Count only sets capacity, with a negative
        /// count treated as zero; items are then added one at a time through Item.
        /// </summary>
        public IDataArrayWriter Nodes(string name, int count)
        {
            var child = _node.GetOrAddChild(name);
            child.Items = new List<DataNode>(Math.Max(count, 0));
            return new DataNodeArrayWriter(child);
        }

        public void SetValue(object value)
        {
            _node.Value = value;
        }

        /// <summary>
        /// Gives the node an empty children dictionary, so IsEmpty turns false and the node writes
        /// to JSON as {} instead of null.
        /// </summary>
        public void MarkObject()
        {
            _node.Children ??= new Dictionary<string, DataNode>();
        }
    }

    internal sealed class DataNodeArrayWriter : IDataArrayWriter
    {
        readonly DataNode _node;

        public DataNodeArrayWriter(DataNode node)
        {
            _node = node;
        }

        public IDataWriter Item()
        {
            var item = new DataNode();
            _node.Items.Add(item);
            return new DataNodeWriter(item);
        }

        /// <summary>
        /// Items join the list as soon as they are created, so there is nothing left to do here.
        /// </summary>
        public void Finish()
        {
        }
    }
}
