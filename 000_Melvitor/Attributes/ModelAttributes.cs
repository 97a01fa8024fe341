using System;

namespace Melvitor
{
    // Model description attributes: classes and fields of the generated models, their data tables,
    // keys and formatters.

    /// <summary>Model class description: name, language, display name, kind and group.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
    public class ClassAttribute : Attribute
    {
        public ClassAttribute(string name, CNL language, string displayName, string kind, string group)
        {
            Name = name;
            Language = language;
            DisplayName = displayName;
            Kind = kind;
            Group = group;
        }

        public string Name { get; }
        public CNL Language { get; }
        public string DisplayName { get; }
        public string Kind { get; }
        public string Group { get; }
    }

    /// <summary>Model field description: name, language, display name, description, default value and editor.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        public FieldAttribute(string name, CNL language, string displayName, string description, object defaultValue, object editorType)
        {
            Name = name;
            Language = language;
            DisplayName = displayName;
            Description = description;
            DefaultValue = defaultValue;
            EditorType = editorType is FieldEditorType t ? t : FieldEditorType.None;
        }

        public string Name { get; }
        public CNL Language { get; }
        public string DisplayName { get; }
        public string Description { get; }
        public object DefaultValue { get; }
        public FieldEditorType EditorType { get; }
    }

    /// <summary>Field stored under another id, as content or as an attribute.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class FieldInfoAttribute : Attribute
    {
        public string Id { get; set; }
        public bool IsContent { get; set; }
    }

    /// <summary>Data object stored in a data table group.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class DataObjectAttribute : Attribute
    {
        public DataObjectAttribute(string label) { Label = label; }

        public string Label { get; }
        public string Label2 { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public bool Export { get; set; } = true;
    }

    /// <summary>The class can be configured from data.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DataConfigurableAttribute : Attribute
    {
    }

    /// <summary>The field's definition: a bool stored as such.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DefineAttribute : Attribute
    {
        public bool IsBoolean { get; set; }
    }

    /// <summary>How a list field is stored.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ElementAttribute : Attribute
    {
        public bool ArrayElement { get; set; } = true;
    }

    /// <summary>The member is not stored.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class IgnoreAttribute : Attribute
    {
    }

    /// <summary>The member holds keys of objects of the given kind, read with the given serializer.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ReferencesAttribute : Attribute
    {
        public ReferencesAttribute(Type keyType) { KeyType = keyType; }

        public Type KeyType { get; }
        public Type Serializer { get; set; }
    }

    /// <summary>The member holds the key of an asset of the given type.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class AssetNameAttribute : Attribute
    {
        public AssetNameAttribute(Type assetType) { AssetType = assetType; }
        public Type AssetType { get; }
    }

    /// <summary>The member's value type.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ValueTypeAttribute : Attribute
    {
        public ValueTypeAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>The member holds the id of a linked object.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LinkIdAttribute : Attribute
    {
        public LinkIdAttribute(string linkName) { LinkName = linkName; }
        public string LinkName { get; }
    }

    /// <summary>The formatter that serializes a class.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class FormatterOverrideAttribute : Attribute
    {
        public FormatterOverrideAttribute(Type formatter) { Formatter = formatter; }
        public Type Formatter { get; }
    }

    /// <summary>The formatter that serializes a field's value.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ModelFieldAttribute : Attribute
    {
        public Type Formatter { get; set; }
    }

    /// <summary>How the C# type of a model is made.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class CSTypeAttribute : Attribute
    {
        public NewMode NewMode { get; set; }
    }

    /// <summary>Xml storage of a model type.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class XmlTypeAttribute : Attribute
    {
        public string Description { get; set; }
        public bool ExportSearchable { get; set; }
        public bool ShowReference { get; set; }
        public string InstanceName { get; set; }
        public Type DescriptionType { get; set; }
    }

    /// <summary>Xml storage of a model member.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class XmlNodeAttribute : Attribute
    {
        public bool TreeShow { get; set; } = true;
        public bool ShowInTable { get; set; } = true;
        public bool Multiline { get; set; }
        public string ForeignKey { get; set; }
        public string PathKey { get; set; }
        public Type Children { get; set; }
        public PresentFlags PresentAt { get; set; } = PresentFlags.All;
        public DataWriteLevel WriteLevel { get; set; }
    }

    /// <summary>Type tag of a message type or member: its tag, name and comment.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class TypeTagAttribute : Attribute
    {
        public TypeTagAttribute(string tag, string name) { Tag = tag; Name = name; }

        public string Tag { get; }
        public string Name { get; }
        public string Comment { get; set; }
    }

    /// <summary>The message is pushed by the server, not asked for.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class PushMessageAttribute : Attribute
    {
    }

    /// <summary>The message is the result of a request.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class ResultAttribute : Attribute
    {
    }

    /// <summary>The type is shared by every protocol (not owned by one request).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
    public class CommonAttribute : Attribute
    {
    }

    /// <summary>The message belongs to the sales protocol.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class SalesProtocolAttribute : Attribute
    {
    }

    /// <summary>The type's name on the script (TypeScript) side of the tools.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
    public class ObjectTsTypeAttribute : Attribute
    {
        public ObjectTsTypeAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
