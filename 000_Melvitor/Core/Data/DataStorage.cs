using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Melvitor
{
    /// <summary>
    /// What a load does with a key that is already stored for the same type.
    /// </summary>
    public enum DataConflictMode
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }

    /// <summary>
    /// A set of config objects, each stored under a key (its data id).
    /// The text form is one JSON object: for each registered type (full name or type id) an object
    /// that maps keys to the records' fields, e.g.
    /// { "ZalreRen.Models.CityModel.CityInfo": { "City01": { "Name": "..." } } }.
    /// A record may name a subclass with "$type".
    /// </summary>
    public class DataCollection
    {
        readonly Dictionary<string, List<object>> _byKey = new Dictionary<string, List<object>>();
        readonly Dictionary<object, string> _ids = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
        readonly List<object> _objects = new List<object>();

        public int Count => _objects.Count;

        public IEnumerable<object> Objects => _objects;

        public void Clear()
        {
            _byKey.Clear();
            _ids.Clear();
            _objects.Clear();
        }

        /// <summary>
        /// Stores the object under the key. Another object of the same type under that key is
        /// replaced, kept or refused as the mode says.
        /// </summary>
        public void Add(string key, object value, DataConflictMode mode = DataConflictMode.Replace)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (!_byKey.TryGetValue(key, out var list))
                _byKey[key] = list = new List<object>();
            var index = list.FindIndex(o => o.GetType() == value.GetType());
            if (index >= 0)
            {
                if (mode == DataConflictMode.Ignore)
                    return;
                if (mode == DataConflictMode.Error)
                    throw new InvalidOperationException($"Data key '{key}' already holds a {value.GetType().Name}");
                var old = list[index];
                list[index] = value;
                _ids.Remove(old);
                _objects[_objects.IndexOf(old)] = value;
            }
            else
            {
                list.Add(value);
                _objects.Add(value);
            }
            _ids[value] = key;
        }

        /// <summary>
        /// The object stored under the key that is of the type (or derives from it); null when none.
        /// </summary>
        public object GetObject(string key, Type type)
        {
            if (key == null || !_byKey.TryGetValue(key, out var list))
                return null;
            return list.FirstOrDefault(o => type == null || type.IsInstanceOfType(o));
        }

        public IEnumerable<T> GetObjects<T>() => _objects.OfType<T>();

        public string GetDataId(object value) => value != null && _ids.TryGetValue(value, out var id) ? id : null;

        /// <summary>
        /// Reads the JSON text form and stores its records.
        /// </summary>
        public void Load(string text, DataConflictMode mode = DataConflictMode.Replace)
        {
            var root = DataNode.FromJson(text);
            if (root.Children == null)
                return;
            foreach (var typeEntry in root.Children)
            {
                var info = ObjectType.FindClassTypeInfo(typeEntry.Key) ?? throw new InvalidDataException("Unknown data type: " + typeEntry.Key);
                if (typeEntry.Value?.Children == null)
                    continue;
                foreach (var record in typeEntry.Value.Children)
                {
                    var value = info.Read(record.Value.AsReader()) ?? info.CreateInstance();
                    Add(record.Key, value, mode);
                }
            }
        }

        /// <summary>
        /// Writes the stored records in the JSON text form.
        /// </summary>
        public string Save()
        {
            var root = new DataNode();
            foreach (var value in _objects)
            {
                var info = ObjectType.GetClassTypeInfo(value.GetType()) ?? throw new InvalidOperationException("Type is not registered: " + value.GetType().FullName);
                info.Write(root.GetOrAddChild(info.Name).GetOrAddChild(_ids[value]).AsWriter(), value);
            }
            return root.ToJson(true);
        }
    }

    /// <summary>
    /// The game's config data: the objects loaded from the data file, looked up by key and type.
    /// </summary>
    public static class DataStorage
    {
        static readonly DataCollection _data = new DataCollection();

        /// <summary>
        /// Raised after data was loaded or cleared.
        /// </summary>
        public static event Action Reloaded;

        public static DataCollection Data => _data;

        public static void Load(string text, DataConflictMode mode = DataConflictMode.Replace)
        {
            lock (_data)
                _data.Load(text, mode);
            Reloaded?.Invoke();
        }

        /// <summary>
        /// Empties the storage; the flag tells whether listeners hear of it.
        /// </summary>
        public static void Clear(bool notify)
        {
            lock (_data)
                _data.Clear();
            if (notify)
                Reloaded?.Invoke();
        }

        public static void Add(string key, object value, DataConflictMode mode = DataConflictMode.Replace)
        {
            lock (_data)
                _data.Add(key, value, mode);
        }

        public static object GetObject(string key, Type type)
        {
            lock (_data)
                return _data.GetObject(key, type);
        }

        public static T GetObject<T>(string key) => (T)GetObject(key, typeof(T));

        public static IEnumerable<T> GetObjects<T>()
        {
            lock (_data)
                return _data.GetObjects<T>().ToList();
        }

        public static string GetDataId(object value)
        {
            lock (_data)
                return _data.GetDataId(value);
        }
    }

    /// <summary>
    /// Loading data from its packed form: the JSON text form, gzip-compressed.
    /// </summary>
    public static class DataExtensions
    {
        public static void LoadCompressed(this byte[] data, DataConflictMode mode = DataConflictMode.Replace)
        {
            using var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
            using var reader = new StreamReader(input, Encoding.UTF8);
            DataStorage.Load(reader.ReadToEnd(), mode);
        }
    }

    /// <summary>
    /// Values indexed under one or more keys each (null keys are skipped). A missing key gives the
    /// default value.
    /// </summary>
    public class IndexedValue<TKey, TValue>
    {
        readonly Func<TValue, TKey>[] _keySelectors;
        readonly Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();

        public IndexedValue(params Func<TValue, TKey>[] keySelectors)
        {
            _keySelectors = keySelectors;
        }

        public TValue this[TKey key] => key != null && _values.TryGetValue(key, out var v) ? v : default;

        public int Count => _values.Count;

        public void Clear() => _values.Clear();

        public void AddValues(IEnumerable<TValue> values)
        {
            foreach (var value in values)
            {
                foreach (var selector in _keySelectors)
                {
                    var key = selector(value);
                    if (key != null && !(key is string s && s.Length == 0))
                        _values[key] = value;
                }
            }
        }
    }

    /// <summary>
    /// The server's clock as seen from the client: the local clock plus the offset measured when
    /// the server last told its time.
    /// </summary>
    public class RemoteDateTime
    {
        TimeSpan _offset;

        /// <summary>
        /// The server's current time (UTC).
        /// </summary>
        public DateTime RemoteNow => DateTime.UtcNow + _offset;

        public void UpdateRemoteNow(DateTime remoteNow)
        {
            _offset = remoteNow.ToUniversalTime() - DateTime.UtcNow;
        }

        /// <summary>
        /// The server time matching a local time.
        /// </summary>
        public DateTime GetRemoteTime(DateTime localTime) => localTime.ToUniversalTime() + _offset;
    }

    public enum LogMessageType
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
    }
}
