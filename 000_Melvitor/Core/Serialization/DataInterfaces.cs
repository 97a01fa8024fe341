using System;
using System.Collections.Generic;

namespace Melvitor
{
    /// <summary>
    /// Reads one node of a data tree: a value, a set of named child nodes, or a list of item nodes.
    /// A missing node reads as empty: no value, no children, no items.
    /// </summary>
    public interface IDataReader
    {
        /// <summary>
        /// The named child node (an empty reader when there is none).
        /// </summary>
        IDataReader Node(string name);

        /// <summary>
        /// The items of the named list node, in stored order (none when there is no such node).
        /// </summary>
        IEnumerable<IDataReader> Nodes(string name);

        /// <summary>
        /// False for a missing node or one written with no value and no children.
        /// </summary>
        bool HasValue { get; }

        /// <summary>
        /// The primitive value of the node: string, long, double, bool or null.
        /// </summary>
        object Value { get; }

        string ReadString() => ObjectType.ReadString(this);
        int ReadInt32() => ObjectType.ReadInt32(this);
        long ReadInt64() => ObjectType.ReadInt64(this);
        float ReadSingle() => ObjectType.ReadSingle(this);
        bool ReadBoolean() => ObjectType.ReadBoolean(this);
        DateTime ReadDateTime() => ObjectType.ReadDateTime(this);
        object ReadEnum(Type enumType) => ObjectType.ReadEnum(this, enumType);
        object ReadObject(Type type = null) => ObjectType.ReadObject(this, type);
    }

    /// <summary>
    /// Writes one node of a data tree.
    /// </summary>
    public interface IDataWriter
    {
        /// <summary>
        /// The named child node, created on first use.
        /// </summary>
        IDataWriter Node(string name);

        /// <summary>
        /// Starts the named list node; each Item() of the returned writer adds one item.
        /// </summary>
        IDataArrayWriter Nodes(string name, int count);

        /// <summary>
        /// Sets the primitive value of this node.
        /// </summary>
        void SetValue(object value);

        void WriteString(string value) => ObjectType.WriteString(this, value);
        void WriteInt32(int value) => ObjectType.WriteInt32(this, value);
        void WriteInt64(long value) => ObjectType.WriteInt64(this, value);
        void WriteSingle(float value) => ObjectType.WriteSingle(this, value);
        void WriteBoolean(bool value) => ObjectType.WriteBoolean(this, value);
        void WriteDateTime(DateTime value) => ObjectType.WriteDateTime(this, value);
        void WriteEnum(object value) => ObjectType.WriteEnum(this, value);
        void WriteObject(object value, bool writeTypeOnly = false) => ObjectType.WriteObject(this, value, writeTypeOnly);
    }

    /// <summary>
    /// Writes the items of one list node.
    /// </summary>
    public interface IDataArrayWriter
    {
        /// <summary>
        /// Adds an item and returns its writer.
        /// </summary>
        IDataWriter Item();

        /// <summary>
        /// Ends the list.
        /// </summary>
        void Finish();
    }

    /// <summary>
    /// Visits the fields of an object by name; the value returned is stored back into the field.
    /// </summary>
    public interface IExchange
    {
        object Exchange(string name, object value);
    }

    /// <summary>
    /// Marks a class whose constructor registers types (formatters, sender and updater
    /// initializers). <see cref="ObjectType.InitializeAll"/> creates one of each.
    /// </summary>
    public interface IInitialize
    {
    }

    /// <summary>
    /// Packet formats a type or a connection can be declared with. Every format is carried as the
    /// same data tree on the wire.
    /// </summary>
    public enum PacketFormats
    {
        None = 0,
        Default = 1,
        ClsDual = 2,
        DesireBit = 3,
        Binary = 4,
        Json = 5,
    }
}
