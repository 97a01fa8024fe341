/*
 * Keeps the process-wide registry of type infos, found by type, by type id or by full name,
 * together with families, module classes and asset implementations, all under one lock. A lookup
 * that misses runs a lazy scan of the loaded assemblies. The scan creates every IInitialize class
 * once; their constructors register more types, and the lookup then tries again. On top of the
 * registry sit primitive reads that accept loosely typed stored values and their matching writes.
 * It also provides object-level read, write, clone and equality, which dispatch to the registered
 * info or fall back to lists, arrays and Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Melvitor
{
    /// <summary>
    /// The registry of model types and the primitive reads and writes the generated model code
    /// calls. Formatters register their families here; values are then read, written, cloned and
    /// compared through the registered type infos.
    /// </summary>
    public static class ObjectType
    {
        public delegate object ReadDelegate(IDataReader reader);
        public delegate void WriteDelegate(IDataWriter writer, object value);
        public delegate object CloneDelegate(object source, object target, bool autoNew);
        public delegate bool EqualsDelegate(object obj1, object obj2);
        public delegate void ExchangeDelegate(object obj, IExchange exchange);

        /// <summary>
        /// One lock guards all the tables below. It is never held while IInitialize constructors
        /// run, so those constructors can register types themselves.
        /// </summary>
        static readonly object _lock = new object();
        static readonly Dictionary<Type, TypeInfo> _byType = new Dictionary<Type, TypeInfo>();
        static readonly Dictionary<string, TypeInfo> _byId = new Dictionary<string, TypeInfo>();
        static readonly Dictionary<string, TypeInfo> _byName = new Dictionary<string, TypeInfo>();
        static readonly Dictionary<string, TypeFamily> _families = new Dictionary<string, TypeFamily>();
        static readonly HashSet<Type> _moduleTypes = new HashSet<Type>();
        static readonly Dictionary<string, List<Type>> _assetImplements = new Dictionary<string, List<Type>>();
        /// <summary>
        /// An assembly is added before its scan starts, so a lookup made from inside one of its
        /// constructors does not scan it a second time.
        /// </summary>
        static readonly HashSet<Assembly> _initializedAssemblies = new HashSet<Assembly>();

        #region Registry

        /// <summary>
        /// Registering the same type, name or id again replaces the earlier entry. A type without
        /// an id can be found only by type or by full name.
        /// </summary>
        internal static void Register(TypeInfo info)
        {
            lock (_lock)
            {
                _byType[info.Type] = info;
                _byName[info.Type.FullName] = info;
                if (info.Id != null)
                    _byId[info.Id] = info;
            }
        }

        /// <summary>
        /// TypeFamily has already registered each of these types when it was added, so this loop
        /// writes the same entries again.
        /// </summary>
        public static void RegisterFamily(TypeFamily family)
        {
            lock (_lock)
                _families[family.Id] = family;
            foreach (var info in family.Types)
                Register(info);
        }

        /// <summary>
        /// Records the class that names a model module (the static class a family is generated
        /// from).
        /// </summary>
        public static void RegisterClassType(Type type)
        {
            lock (_lock)
                _moduleTypes.Add(type);
        }

        /// <summary>
        /// Records a class that implements the asset (family) with the given id, such as its sender
        /// or its updater family.
        /// </summary>
        public static void RegisterAssetImplement(string assetId, Type implementType, object reserved = null)
        {
            lock (_lock)
            {
                if (!_assetImplements.TryGetValue(assetId, out var list))
                    _assetImplements[assetId] = list = new List<Type>();
                // Duplicates are ignored, and the list keeps insertion order.
                if (!list.Contains(implementType))
                    list.Add(implementType);
            }
        }

        /// <summary>
        /// The classes recorded for the asset id, optionally only those deriving from a base type.
        /// </summary>
        public static IReadOnlyList<Type> GetAssetImplements(string assetId, Type baseType = null)
        {
            // Scans all loaded assemblies first, so classes recorded by IInitialize constructors
            // that have not run yet are included. The result is a copy, so later registrations do
            // not change it.
            EnsureInitialized();
            lock (_lock)
            {
                if (!_assetImplements.TryGetValue(assetId, out var list))
                    return Array.Empty<Type>();
                return list.Where(t => baseType == null || baseType.IsAssignableFrom(t)).ToList();
            }
        }

        public static TypeFamily GetFamily(string id)
        {
            EnsureInitialized();
            lock (_lock)
                return _families.TryGetValue(id, out var f) ? f : null;
        }

        /// <summary>
        /// On a miss, only the type's own assembly is scanned before one more lookup. Once that
        /// assembly is marked, later misses for an unregistered type cost just the two table
        /// lookups and return null.
        /// </summary>
        public static TypeInfo GetTypeInfo(Type type)
        {
            if (type == null) return null;
            lock (_lock)
            {
                if (_byType.TryGetValue(type, out var info))
                    return info;
            }
            EnsureInitialized(type.Assembly);
            lock (_lock)
                return _byType.TryGetValue(type, out var info) ? info : null;
        }

        public static ClassTypeInfo GetClassTypeInfo(Type type) => GetTypeInfo(type) as ClassTypeInfo;

        /// <summary>
        /// The type info registered under a type id or a full type name.
        /// </summary>
        public static TypeInfo FindTypeInfo(string idOrName)
        {
            // The first pass checks the tables and, on a miss, scans every loaded assembly; the
            // second pass checks once more. Ids are tried before full names.
            if (idOrName == null) return null;
            for (int pass = 0; pass < 2; pass++)
            {
                lock (_lock)
                {
                    if (_byId.TryGetValue(idOrName, out var info) || _byName.TryGetValue(idOrName, out info))
                        return info;
                }
                if (pass == 0) EnsureInitialized();
            }
            return null;
        }

        public static ClassTypeInfo FindClassTypeInfo(string idOrName) => FindTypeInfo(idOrName) as ClassTypeInfo;

        /// <summary>
        /// Creates one instance of every IInitialize class of the loaded assemblies that has not run
        /// yet; their constructors register the families, senders and updaters.
        /// </summary>
        public static void InitializeAll()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                EnsureInitialized(assembly);
        }

        /// <summary>
        /// Already-scanned assemblies return at once, so repeated calls cost little more than
        /// enumerating the assemblies.
        /// </summary>
        static void EnsureInitialized() => InitializeAll();

        static void EnsureInitialized(Assembly assembly)
        {
            // Dynamic assemblies are skipped without being recorded.
            if (assembly.IsDynamic)
                return;
            lock (_lock)
            {
                if (!_initializedAssemblies.Add(assembly))
                    return;
            }
            // Only this assembly and assemblies that reference it directly can hold IInitialize
            // classes. Others are marked and skipped without loading their types.
            if (!assembly.GetReferencedAssemblies().Any(a => a.Name == typeof(ObjectType).Assembly.GetName().Name) && assembly != typeof(ObjectType).Assembly)
                return;
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, the ones that did load are still scanned.
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (var type in types)
            {
                // Creates only concrete, closed classes that implement IInitialize and have a
                // parameterless constructor, public or not. The instance is dropped, because its
                // constructor does the registering. If a constructor throws, the exception
                // propagates and the assembly stays marked, so its remaining classes are not
                // created later.
                if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || !typeof(IInitialize).IsAssignableFrom(type))
                    continue;
                if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                    continue;
                Activator.CreateInstance(type, true);
            }
        }

        #endregion

        #region Primitives

        /// <summary>
        /// A missing node reads as null. Non-string values become invariant-culture text, so a
        /// stored 42 reads as "42".
        /// </summary>
        public static string ReadString(IDataReader reader)
        {
            var v = reader?.Value;
            return v == null ? null : v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public static void WriteString(IDataWriter writer, string value) => writer.SetValue(value);

        /// <summary>
        /// Integers are stored as long and floats as double, the two numeric kinds that JSON
        /// parsing produces. Reads narrow with a cast, so in an unchecked context a stored
        /// 4294967297 reads as 1 through ReadInt32.
        /// </summary>
        public static int ReadInt32(IDataReader reader) => (int)ReadNumber(reader);
        public static void WriteInt32(IDataWriter writer, int value) => writer.SetValue((long)value);

        public static uint ReadUInt32(IDataReader reader) => (uint)ReadNumber(reader);
        public static void WriteUInt32(IDataWriter writer, uint value) => writer.SetValue((long)value);

        public static long ReadInt64(IDataReader reader) => ReadNumber(reader);
        public static void WriteInt64(IDataWriter writer, long value) => writer.SetValue(value);

        /// <summary>
        /// A float is widened to double on write and narrowed on read, so it round-trips exactly.
        /// </summary>
        public static float ReadSingle(IDataReader reader) => (float)ReadDouble(reader);
        public static void WriteSingle(IDataWriter writer, float value) => writer.SetValue((double)value);

        /// <summary>
        /// A missing value reads as 0 and a boolean as 1 or 0. Text is parsed with the invariant
        /// culture and gives 0 when it does not parse.
        /// </summary>
        public static double ReadDouble(IDataReader reader)
        {
            switch (reader?.Value)
            {
                case null: return 0;
                case double d: return d;
                case long l: return l;
                case bool b: return b ? 1 : 0;
                case string s: return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : 0;
                default: return Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
            }
        }

        public static void WriteDouble(IDataWriter writer, double value) => writer.SetValue(value);

        /// <summary>
        /// Shared integer read. Doubles are truncated toward zero, so 2.9 gives 2 and -2.9 gives
        /// -2. Text is tried as an integer and then as a float, so "2.5" gives 2 and "abc" gives 0.
        /// </summary>
        static long ReadNumber(IDataReader reader)
        {
            switch (reader?.Value)
            {
                case null: return 0;
                case long l: return l;
                case double d: return (long)d;
                case bool b: return b ? 1 : 0;
                case string s:
                    if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r)) return r;
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d2) ? (long)d2 : 0;
                default: return Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);
            }
        }

        public static bool ReadBoolean(IDataReader reader)
        {
            switch (reader?.Value)
            {
                case null: return false;
                case bool b: return b;
                case long l: return l != 0;
                // Text "true" or "false" matches in any letter case. Any other text is true only
                // when it is exactly "1".
                case string s: return bool.TryParse(s, out var r) ? r : s == "1";
                default: return Convert.ToBoolean(reader.Value, CultureInfo.InvariantCulture);
            }
        }

        public static void WriteBoolean(IDataWriter writer, bool value) => writer.SetValue(value);

        /// <summary>
        /// Date-times travel as UTC ticks; a string is parsed as a round-trip date.
        /// </summary>
        public static DateTime ReadDateTime(IDataReader reader)
        {
            // Text is parsed keeping its kind: text ending in Z gives a UTC value, and text with
            // no zone gives an Unspecified one. Numbers are taken as UTC ticks.
            switch (reader?.Value)
            {
                case null: return default;
                case string s: return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default: return new DateTime(ReadNumber(reader), DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// The value is converted to UTC before its ticks are taken, so Local and Unspecified
        /// values are both shifted from local time.
        /// </summary>
        public static void WriteDateTime(IDataWriter writer, DateTime value) => writer.SetValue(value.ToUniversalTime().Ticks);

        /// <summary>
        /// Enums are stored by member name (flags as "A, B"); numbers are read too.
        /// </summary>
        public static object ReadEnum(IDataReader reader, Type enumType)
        {
            switch (reader?.Value)
            {
                case null: return Enum.ToObject(enumType, 0);
                case string s:
                    // Name matching ignores case. An unknown name, like a missing value, falls
                    // back to the member whose value is zero.
                    if (Enum.TryParse(enumType, s, true, out var r)) return r;
                    return Enum.ToObject(enumType, 0);
                default: return Enum.ToObject(enumType, ReadNumber(reader));
            }
        }

        public static void WriteEnum(IDataWriter writer, object value)
        {
            // ToString gives the member name, a comma-separated list for a flag combination, or
            // the number when no name matches.
            writer.SetValue(value?.ToString());
        }

        #endregion

        #region Objects

        /// <summary>
        /// Reads an object written with WriteObject: its registered type comes from the stored type
        /// id, else from the given type. An empty node reads as null.
        /// </summary>
        public static object ReadObject(IDataReader reader, Type type = null)
        {
            // A missing or empty node reads as null before any type lookup. Because WriteObject
            // writes nothing for null, null round-trips.
            if (reader == null || !reader.HasValue)
                return null;
            // The stored type key wins over the type argument. With neither, or with an id that no
            // scan can find, the read throws.
            var typeId = reader.Node(ClassTypeInfo.TypeKey).Value as string;
            var info = typeId != null ? FindTypeInfo(typeId) : GetTypeInfo(type);
            if (info == null)
                throw new InvalidOperationException("Unknown object type: " + (typeId ?? type?.FullName ?? "(none)"));
            return info.Read(reader);
        }

        /// <summary>
        /// Writes an object of a registered class together with its type id; null writes nothing.
        /// </summary>
        public static void WriteObject(IDataWriter writer, object value, bool writeTypeOnly = false)
        {
            if (value == null)
                return;
            var info = GetTypeInfo(value.GetType());
            if (info == null)
                throw new InvalidOperationException("Type is not registered: " + value.GetType().FullName);
            // The type key is written before the fields. A type registered without an id stores
            // its full name, which FindTypeInfo also resolves.
            writer.Node(ClassTypeInfo.TypeKey).SetValue(info.Id ?? info.Name);
            info.Write(writer, value);
        }

        /// <summary>
        /// A deep copy through the registered type (copied into target when one is given). Lists
        /// are copied item by item; strings and values are returned as they are.
        /// </summary>
        public static object Clone(object source, object target, bool autoNew)
        {
            // With no source, autoNew returns the given target unchanged; otherwise the result is
            // null.
            if (source == null)
            {
                if (autoNew && target != null)
                    return target;
                return null;
            }
            var type = source.GetType();
            // Value types and strings are returned as they are, so registered enums never reach
            // their info here.
            if (type.IsValueType || source is string)
                return source;
            var info = GetTypeInfo(type);
            if (info != null)
                return info.Clone(source, target, autoNew);
            // An unregistered generic list is cleared and copied into the target, or into a new
            // list of the same type, so a target given here must be a list. Items are cloned
            // without a target.
            if (source is IList list && type.IsGenericType)
            {
                var copy = (IList)(target ?? Activator.CreateInstance(type));
                copy.Clear();
                foreach (var item in list)
                    copy.Add(Clone(item, null, autoNew));
                return copy;
            }
            // An array always gets a new array of the same element type and length; the target is
            // ignored.
            if (source is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Clone(array.GetValue(i), null, autoNew), i);
                return copy;
            }
            // Any other unregistered reference is returned shared, not copied.
            return source;
        }

        public static T Clone<T>(T source, T target, bool autoNew) => (T)Clone((object)source, (object)target, autoNew);

        public static T Clone<T>(T source) => (T)Clone((object)source, null, false);

        public static object CloneObject(object source, object target) => Clone(source, target, false);

        /// <summary>
        /// Deep equality through the registered type; lists compare item by item in order.
        /// </summary>
        public static bool ObjectEquals(object obj1, object obj2)
        {
            // The same reference, including two nulls, is equal. Objects of different runtime
            // types are never equal, even when one derives from the other.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 == null || obj2 == null)
                return false;
            if (obj1.GetType() != obj2.GetType())
                return false;
            var info = GetTypeInfo(obj1.GetType());
            if (info != null)
                return info.ObjectEquals(obj1, obj2);
            // Unregistered lists of the same type are compared by count, then item by item in
            // order through this method.
            if (obj1 is IList l1 && obj2 is IList l2)
            {
                if (l1.Count != l2.Count) return false;
                for (int i = 0; i < l1.Count; i++)
                    if (!ObjectEquals(l1[i], l2[i])) return false;
                return true;
            }
            return obj1.Equals(obj2);
        }

        #endregion

        #region Whole values

        /// <summary>
        /// Writes a value of a registered class into a new data tree (with its type id).
        /// </summary>
        public static DataNode ToDataNode(object value)
        {
            // The root node gets the type key and the fields as children. A null value gives an
            // empty node.
            var node = new DataNode();
            WriteObject(node.AsWriter(), value);
            return node;
        }

        /// <summary>
        /// Reads back a tree made by ToDataNode; an empty node gives null.
        /// </summary>
        public static object FromDataNode(DataNode node, Type type = null) => ReadObject(node.AsReader(), type);

        #endregion
    }
}

