using System;
using Melvitor.Helpers;

namespace Melvitor.Synchonizing
{
    /// <summary>A member that is synchronized: its value type, collection kind, key and names.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SynchTypeAttribute : Attribute
    {
        public SynchTypeAttribute(Type valueType, CollectionType collectionType, string key)
        {
            ValueType = valueType;
            CollectionType = collectionType;
            Key = key;
        }

        public Type ValueType { get; }
        public CollectionType CollectionType { get; }
        public string Key { get; }
        public string SystemName { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>A class whose synchronized members are shared by client and server.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class SynchSharedTypeAttribute : Attribute
    {
    }
}
