using System;

namespace Melvitor
{
    /// <summary>Language of a model caption.</summary>
    public enum CNL
    {
        Chinese,
        English,
    }

    /// <summary>Editor of a model field.</summary>
    public enum FieldEditorType
    {
        None,
        DataDefault,
        CustomDefault,
    }

    /// <summary>How a class is laid out in the setting tables.</summary>
    public enum SettingClassTypes
    {
        Normal,
        InnerClass,
    }

    /// <summary>How an associated value is picked.</summary>
    public enum SettingAssociationStyle
    {
        None,
        PopupAssociate,
    }

    /// <summary>Kind of foreign key.</summary>
    public enum ForeignType
    {
        Normal,
    }

    /// <summary>How much of a node is written.</summary>
    public enum DataWriteLevel
    {
        All,
        Content,
    }

    /// <summary>Where a member is present.</summary>
    [Flags]
    public enum PresentFlags
    {
        None = 0,
        Client = 1,
        Server = 2,
        All = Client | Server,
    }

    /// <summary>How instances of a model type are made.</summary>
    public enum NewMode
    {
        Auto,
        Manual,
    }

    /// <summary>Layout flags of a designer panel.</summary>
    [Flags]
    public enum DesignLayoutFlags
    {
        None = 0,
        NoBorder = 1,
    }
}

namespace Melvitor.Helpers
{
    /// <summary>Collection kind of a synchronized member.</summary>
    public enum CollectionType
    {
        None,
        List,
        Dictionary,
    }
}
