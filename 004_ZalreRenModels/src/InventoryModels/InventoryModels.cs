/*
 * Holds the data members of the five types whose read, write, clone, compare and exchange routines
 * are defined in the other partial declarations; Items starts as an empty list.
 */
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.InventoryModels
{
    public partial class InventoryTempItemNotify
    {
        public List<PlayerInventoryItem> Items = new List<PlayerInventoryItem>();
    }

    public partial class ItemRemoveInfo
    {
        public string ItemId;

        public int NumRid;
    }

    public partial class LightPlusEndLog
    {
    }

    public partial class LightPlusEndLogResult
    {
        public LightPlusInfo LightPlus;
    }

    public partial class MoveInventoryItem
    {
        public int NumRid;

        public int NewU;

        public int NewV;
    }
}
