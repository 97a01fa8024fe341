/*
 * Describes an item for display with three strings: a key to an inventory item record, a name and
 * a resource path. GetItemObject turns the key into an InventoryItemInfo through
 * Melvitor.DataStorage. The static routines read, write, copy, compare and exchange the three
 * strings under node names equal to the field names.
 */
using System;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 物品视图信息
    /// </summary>
	public partial class ItemViewInfo
	{
        /// <summary>
        /// 物品绑定
        /// </summary>
		public String Item;
        /// <summary>
        /// 名称
        /// </summary>
		public String Name;
        /// <summary>
        /// 资源路径
        /// </summary>
		public String Res;

        /// <summary>
        /// Looks up Item with the type InventoryItemInfo. The as cast gives null when the object
        /// found is not an InventoryItemInfo, so callers must check for null.
        /// </summary>
        public InventoryItemInfo GetItemObject()
        {
            return Melvitor.DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }


        public static object ReadItemViewInfo(IDataReader reader)
        {
            ItemViewInfo instance = new ItemViewInfo();
            instance.Item = (String)ObjectType.ReadString(reader.Node("Item"));
            instance.Name = (String)ObjectType.ReadString(reader.Node("Name"));
            instance.Res = (String)ObjectType.ReadString(reader.Node("Res"));

            return instance;
        }

        public static void WriteItemViewInfo(IDataWriter writer, object value)
        {
            ItemViewInfo instance = (ItemViewInfo)value;
            if (instance == null)
                return;

            ObjectType.WriteString(writer.Node("Item"), instance.Item);
            ObjectType.WriteString(writer.Node("Name"), instance.Name);
            ObjectType.WriteString(writer.Node("Res"), instance.Res);
        }

        public static object CloneItemViewInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew decides between a fresh empty instance and null; target
                // is ignored in that case.
                return autoNew ? new ItemViewInfo() : null;
            }

            ItemViewInfo s = (ItemViewInfo)source;
            // A given target is filled in place and returned, so the caller's instance changes.
            // Strings are immutable, so the copy shares them with the source without later edits
            // carrying over.
            ItemViewInfo t = target != null ? (ItemViewInfo)target : new ItemViewInfo();

            t.Item = s.Item;
            t.Name = s.Name;
            t.Res = s.Res;

            return t;
        }

        public static bool ObjectEqualsItemViewInfo(object obj1, object obj2)
        {
            ItemViewInfo x = (ItemViewInfo)obj1;
            ItemViewInfo y = (ItemViewInfo)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            // Two null strings compare equal here, and null against an empty string compares
            // unequal.
            if (x.Item != y.Item) return false;
            if (x.Name != y.Name) return false;
            if (x.Res != y.Res) return false;

            return true;
        }

        public static void ExchangeItemViewInfo(object obj, IExchange ex)
        {
            ItemViewInfo instance = (ItemViewInfo)obj;
            if (instance == null)
                return;

            // Each result is cast back to String; a returned value of any other type throws at the
            // cast.
            instance.Item = (String)ex.Exchange("Item", instance.Item);
            instance.Name = (String)ex.Exchange("Name", instance.Name);
            instance.Res = (String)ex.Exchange("Res", instance.Res);

        }


	}
}
