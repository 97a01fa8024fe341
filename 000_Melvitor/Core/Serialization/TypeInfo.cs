/*
 * Describes how one registered type is handled. TypeInfo holds the family, type, id and format,
 * and its subclasses read, write, clone and compare values. Before running the delegates given at
 * registration, ClassTypeInfo looks up the info of the value's actual runtime type. That way a
 * base type's info handles a subclass through the subclass's own delegates and writes its type
 * key. EnumTypeInfo hands enums to ObjectType's enum helpers. TypeFamily groups the infos of one
 * module and registers each one with ObjectType as it is created.
 */
using System;
using System.Collections.Generic;

namespace Melvitor
{
    /// <summary>
    /// How values of one registered type are read, written, cloned and compared.
    /// </summary>
    public abstract class TypeInfo
    {
        protected TypeInfo(TypeFamily family, Type type, string id, PacketFormats format)
        {
            Family = family;
            Type = type;
            Id = id;
            Format = format;
        }

        public TypeFamily Family { get; }
        public Type Type { get; }
        public string Id { get; }
        public PacketFormats Format { get; }
        /// <summary>
        /// Name is the full type name, used as the lookup key when a type has no id.
        /// </summary>
        public string Name => Type.FullName;

        public abstract object Read(IDataReader reader);
        public abstract void Write(IDataWriter writer, object value);
        public abstract object Clone(object source, object target = null, bool autoNew = false);
        public abstract bool ObjectEquals(object obj1, object obj2);
    }

    /// <summary>
    /// A registered class. Values of a registered subclass written through the base class's info
    /// carry their type id, so they read back as the subclass.
    /// </summary>
    public class ClassTypeInfo : TypeInfo
    {
        /// <summary>
        /// The name of the child node that stores the runtime type's id.
        /// </summary>
        internal const string TypeKey = "$type";

        readonly ObjectType.ReadDelegate _read;
        readonly ObjectType.WriteDelegate _write;
        readonly ObjectType.CloneDelegate _clone;
        readonly ObjectType.EqualsDelegate _equals;
        readonly ObjectType.ExchangeDelegate _exchange;

        public ClassTypeInfo(TypeFamily family, Type type, string id, PacketFormats format,
            ObjectType.ReadDelegate read, ObjectType.WriteDelegate write, ObjectType.CloneDelegate clone,
            ObjectType.EqualsDelegate equals, ObjectType.ExchangeDelegate exchange)
            : base(family, type, id, format)
        {
            _read = read;
            _write = write;
            _clone = clone;
            _equals = equals;
            _exchange = exchange;
        }

        /// <summary>
        /// Reads the value written at this node; null for an empty node.
        /// </summary>
        public override object Read(IDataReader reader)
        {
            if (reader == null || !reader.HasValue)
                return null;
            // A stored id naming another class switches to that class's reader. With no id, the
            // same id, or an id that cannot be resolved, this info keeps the read.
            var info = ResolveWritten(reader) ?? this;
            if (info._read == null)
                throw new InvalidOperationException("Type has no reader: " + info.Name);
            return info._read(reader);
        }

        ClassTypeInfo ResolveWritten(IDataReader reader)
        {
            // Node returns an empty reader when the key is absent, so Value is null and no subtype
            // is looked up.
            var typeId = reader.Node(TypeKey).Value as string;
            if (typeId == null || typeId == Id)
                return null;
            return ObjectType.FindClassTypeInfo(typeId);
        }

        /// <summary>
        /// Writes the value's fields under this node; a null value writes nothing.
        /// </summary>
        public override void Write(IDataWriter writer, object value)
        {
            if (value == null)
                return;
            var info = this;
            // An object with no fields still reads back as an object, not as null.
            (writer as DataNodeWriter)?.MarkObject();
            // The key is written only for a registered subclass. An unregistered subclass is
            // written with this type's delegate and no key, so it reads back as this type.
            if (value.GetType() != Type)
            {
                var actual = ObjectType.GetClassTypeInfo(value.GetType());
                if (actual != null)
                {
                    info = actual;
                    writer.Node(TypeKey).SetValue(actual.Id);
                }
            }
            // Without a write delegate, only the marked empty object remains.
            info._write?.Invoke(writer, value);
        }

        public override object Clone(object source, object target = null, bool autoNew = false)
        {
            // Cloning uses the source's own registered info when it has one. A null source uses
            // this info. Without a clone delegate, the source itself is returned, shared.
            var info = source != null ? ObjectType.GetClassTypeInfo(source.GetType()) ?? this : this;
            if (info._clone != null)
                return info._clone(source, target, autoNew);
            return source;
        }

        public override bool ObjectEquals(object obj1, object obj2)
        {
            if (obj1 == null || obj2 == null)
                return obj1 == null && obj2 == null;
            if (obj1.GetType() != obj2.GetType())
                return false;
            // Runtime types must match exactly. Without an equals delegate, the objects' own
            // Equals decides.
            var info = ObjectType.GetClassTypeInfo(obj1.GetType()) ?? this;
            return info._equals != null ? info._equals(obj1, obj2) : Equals(obj1, obj2);
        }

        public void Exchange(object obj, IExchange exchange)
        {
            if (obj == null)
                return;
            var info = ObjectType.GetClassTypeInfo(obj.GetType()) ?? this;
            // Like Clone, this uses the object's own registered info. A null object or a missing
            // delegate does nothing.
            info._exchange?.Invoke(obj, exchange);
        }

        /// <summary>
        /// A new instance of the class (public or private parameterless constructor).
        /// </summary>
        public object CreateInstance() => Activator.CreateInstance(Type, true);
    }

    /// <summary>
    /// A registered enum, stored by member name.
    /// </summary>
    public class EnumTypeInfo : TypeInfo
    {
        public EnumTypeInfo(TypeFamily family, Type type, string id, PacketFormats format)
            : base(family, type, id, format)
        {
        }

        /// <summary>
        /// Names are read case-insensitively and numbers as the underlying value. A missing value
        /// reads as the zero member.
        /// </summary>
        public override object Read(IDataReader reader) => ObjectType.ReadEnum(reader, Type);

        public override void Write(IDataWriter writer, object value) => ObjectType.WriteEnum(writer, value);

        /// <summary>
        /// Enums are values, so Clone returns the same value and ignores the target.
        /// </summary>
        public override object Clone(object source, object target = null, bool autoNew = false) => source;

        public override bool ObjectEquals(object obj1, object obj2) => Equals(obj1, obj2);
    }

    /// <summary>
    /// The types of one model module (a protocol or config family), registered together.
    /// </summary>
    public class TypeFamily
    {
        /// <summary>
        /// Infos are kept in registration order. Types exposes them read-only to
        /// ObjectType.RegisterFamily.
        /// </summary>
        readonly List<TypeInfo> _types = new List<TypeInfo>();

        public TypeFamily(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public IReadOnlyList<TypeInfo> Types => _types;

        /// <summary>
        /// Registers with ObjectType at once, so the type can be found before, or without,
        /// RegisterFamily.
        /// </summary>
        public ClassTypeInfo RegisterClassType(Type type, string id, string parentId, PacketFormats format,
            ObjectType.ReadDelegate read, ObjectType.WriteDelegate write, ObjectType.CloneDelegate clone,
            ObjectType.EqualsDelegate equals, ObjectType.ExchangeDelegate exchange, object reserved1 = null, object reserved2 = null)
        {
            var info = new ClassTypeInfo(this, type, id, format, read, write, clone, equals, exchange);
            _types.Add(info);
            ObjectType.Register(info);
            return info;
        }

        /// <summary>
        /// Like class registration, the info is added to the family and registered with ObjectType
        /// at once.
        /// </summary>
        public EnumTypeInfo RegisterEnumType(Type type, string id, string parentId, PacketFormats format)
        {
            var info = new EnumTypeInfo(this, type, id, format);
            _types.Add(info);
            ObjectType.Register(info);
            return info;
        }
    }
}
