using System;

namespace Melvitor
{
    // Setting (table editor) attributes of the view models.

    /// <summary>How a class appears in the setting tables.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class SettingClassAttribute : Attribute
    {
        public SettingClassAttribute(SettingClassTypes type) { Type = type; }
        public SettingClassTypes Type { get; }
    }

    /// <summary>A table column that shows a member: the column group and the member path.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class SettingColumnAttribute : Attribute
    {
        public SettingColumnAttribute(string group, string path) { Group = group; Path = path; }

        public string Group { get; }
        public string Path { get; }
    }

    /// <summary>The member holds a key of another table; Key names the key member there.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SettingForeignKeyAttribute : Attribute
    {
        public SettingForeignKeyAttribute(ForeignType type, string key) { Type = type; Key = key; }

        public ForeignType Type { get; }
        public string Key { get; }
    }

    /// <summary>How the member is picked in the editor, and from which association.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SettingAssociationAttribute : Attribute
    {
        public SettingAssociationAttribute(SettingAssociationStyle style, string association) { Style = style; Association = association; }

        public SettingAssociationStyle Style { get; }
        public string Association { get; }
    }

    /// <summary>The member must not be null.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SettingNotNullAttribute : Attribute
    {
    }
}
