using System;

namespace Melvitor
{
    // Rex model attributes: which members take part in Rex serialization, and their captions.

    /// <summary>The type is serialized by Rex.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
    public class RexSerializableAttribute : Attribute
    {
    }

    /// <summary>The member is serialized by Rex.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class RexMemberAttribute : Attribute
    {
    }

    /// <summary>Flags of a Rex data member ("Ref": the member holds a reference key).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class RexDataMemberFlagsAttribute : Attribute
    {
        public RexDataMemberFlagsAttribute(string flags) { Flags = flags; }
        public string Flags { get; }
    }

    /// <summary>Caption of a type or member in one language.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class RexLanguageAttribute : Attribute
    {
        public RexLanguageAttribute(string language) { Language = language; }

        public string Language { get; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
