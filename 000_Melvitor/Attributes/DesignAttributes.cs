using System;

namespace Melvitor
{
    // Designer (editor) attributes of the model classes. They only carry what the usages state;
    // the game reads none of them at run time.

    /// <summary>Marks a class as an object the designer edits and stores.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class DesignObjectAttribute : Attribute
    {
        public DesignObjectAttribute() { }
        public DesignObjectAttribute(string typeDesc) { TypeDesc = typeDesc; }

        public string TypeDesc { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string IconName { get; set; }
        public string DefaultValueMethod { get; set; }
        public string DataSource { get; set; }
        public string StorageRoot { get; set; }
        public string StorageName { get; set; }
        public string DataFilter { get; set; }
        public string DataCategory { get; set; }
        public string TableGroup { get; set; }
        public string ObjectNamePattern { get; set; }
    }

    /// <summary>A member shown in the designer, with its caption.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignMemberAttribute : Attribute
    {
        public DesignMemberAttribute(string displayName) { DisplayName = displayName; }

        public string DisplayName { get; }
        public string Description { get; set; }
        public bool ReadOnly { get; set; }
    }

    /// <summary>Extra designer configuration of a member (one of the ConfigConst names).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignMemberConfigAttribute : Attribute
    {
        public DesignMemberConfigAttribute(string config) { Config = config; }
        public string Config { get; }
    }

    /// <summary>The designer editor used for a member, with an optional value type.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignEditorAttribute : Attribute
    {
        public DesignEditorAttribute(string editorName) { EditorName = editorName; }
        public DesignEditorAttribute(string editorName, Type valueType) { EditorName = editorName; ValueType = valueType; }

        public string EditorName { get; }
        public Type ValueType { get; }
        public double Min { get; set; }
    }

    /// <summary>Names the designer configuration a class is edited with.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DesignEditorConfigAttribute : Attribute
    {
        public DesignEditorConfigAttribute(string config) { Config = config; }
        public string Config { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignIndexAttribute : Attribute
    {
        public DesignIndexAttribute(int index) { Index = index; }
        public int Index { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignOrderAttribute : Attribute
    {
        public DesignOrderAttribute(int order) { Order = order; }
        public int Order { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DesignHeightAttribute : Attribute
    {
        public DesignHeightAttribute(int height) { Height = height; }
        public int Height { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DesignWidthAttribute : Attribute
    {
        public DesignWidthAttribute(int width) { Width = width; }
        public int Width { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DesignTableHeightAttribute : Attribute
    {
        public DesignTableHeightAttribute(int height) { Height = height; }
        public int Height { get; }
    }

    /// <summary>The member is edited as an array.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DesignArrayAttribute : Attribute
    {
    }

    /// <summary>The object may be run in the designer's debug mode.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DesignAllowDebugAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DesignLayoutFlagsAttribute : Attribute
    {
        public DesignLayoutFlagsAttribute(DesignLayoutFlags flags) { Flags = flags; }
        public DesignLayoutFlags Flags { get; }
    }

    /// <summary>Where the designer takes the choices of a member from.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EditorSourcingAttribute : Attribute
    {
        public EditorSourcingAttribute(string source) { Source = source; }
        public string Source { get; }
    }

    /// <summary>The value type a member is configured with.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ConfigAttribute : Attribute
    {
        public ConfigAttribute(Type valueType) { ValueType = valueType; }
        public Type ValueType { get; }
    }

    /// <summary>The member must be set.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class RequiredAttribute : Attribute
    {
    }

    /// <summary>The member's element count is kept in another member.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CollectionCountMemberAttribute : Attribute
    {
        public CollectionCountMemberAttribute(string countMember) { CountMember = countMember; }
        public string CountMember { get; }
    }

    /// <summary>Index of the member used as the object's display key.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DisplayKeyAttribute : Attribute
    {
        public DisplayKeyAttribute(int index) { Index = index; }
        public int Index { get; }
    }

    /// <summary>Display text of a type or member.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DisplayTextAttribute : Attribute
    {
        public DisplayTextAttribute(string text) { Text = text; }
        public string Text { get; }
    }

    /// <summary>Editor caption of a member: name, whether it is shown, whether it is multi-line, and a tip.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class FullModelMemberAttribute : Attribute
    {
        public FullModelMemberAttribute(string displayName, bool visible, bool multiline, string tip)
        {
            DisplayName = displayName;
            Visible = visible;
            Multiline = multiline;
            Tip = tip;
        }

        public string DisplayName { get; }
        public bool Visible { get; }
        public bool Multiline { get; }
        public string Tip { get; }
    }
}
