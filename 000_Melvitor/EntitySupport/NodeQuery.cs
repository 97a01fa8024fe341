using System;

namespace Melvitor.NodeQuery
{
    /// <summary>
    /// How a node's text is shown.
    /// </summary>
    public enum TextStatus
    {
        Default,
    }

    /// <summary>
    /// An object that describes itself as a tree of info nodes, e.g. for a debug inspector.
    /// </summary>
    public interface IInfoNode
    {
        void WriteInfo(INodeWriter writer);
    }

    /// <summary>
    /// Receives the info nodes an <see cref="IInfoNode"/> writes.
    /// </summary>
    public interface INodeWriter
    {
        /// <summary>
        /// A node showing an object's content under the name.
        /// </summary>
        void WriteObjectInfo(object value, string name);

        /// <summary>
        /// A node with a title whose children the callback writes.
        /// </summary>
        void WriteInfo(string name, string title, Action<INodeWriter> childWriter);

        /// <summary>
        /// A node with a title, a value text, a description and a status, whose children the
        /// callback writes.
        /// </summary>
        void WriteInfo(string name, string title, string value, string description, TextStatus status, object tag, Action<INodeWriter> childWriter);
    }
}
