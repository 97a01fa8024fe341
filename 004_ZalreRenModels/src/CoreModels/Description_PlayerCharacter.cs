namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Description type named by the XmlType attribute of PlayerCharacterItemInfo: the editor shows
    /// it as the record's help. It holds no data.
    /// </summary>
    public class Description_PlayerCharacterItemInfo
    {
    }

    /// <summary>
    /// Description type named by the XmlType attribute of PlayerCharacterLvItem. It holds no data.
    /// </summary>
    public class Description_PlayerCharacterLvItem
    {
    }
}
