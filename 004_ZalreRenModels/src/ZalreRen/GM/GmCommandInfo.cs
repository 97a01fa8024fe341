/*
 * Describes one GM command entry: an Id, the Command text, an itemID that refers to an
 * InventoryItemInfo, and a Count. It also supplies the five handlers GMFormatter registers.
 * GetitemIDObject resolves itemID through DataStorage each time it is called, and the handlers
 * move the four fields in one fixed order. Only the itemID string is stored, serialized, cloned or
 * compared; the item object it refers to never is.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.GM
{
	public class GmCommandInfo
	{
		public string Id;
		public string Command;
		public string itemID;
		public int Count;
		
		/// <summary>
		/// Because of the `as` cast, this returns null when DataStorage has no object for itemID or
		/// when that object is not an InventoryItemInfo; the result is not cached.
		/// </summary>
		public InventoryItemInfo GetitemIDObject()
		{
			return DataStorage.GetObject(this.itemID, typeof(InventoryItemInfo)) as InventoryItemInfo;
		}

        public static object ReadGmCommandInfo(Melvitor.IDataReader reader)
        {
            GmCommandInfo obj = new GmCommandInfo();
            // The node names here must match the ones used in WriteGmCommandInfo for values to
            // round trip.
            obj.Id = Melvitor.ObjectType.ReadString(reader.Node("Id"));
            obj.Command = Melvitor.ObjectType.ReadString(reader.Node("Command"));
            obj.itemID = Melvitor.ObjectType.ReadString(reader.Node("itemID"));
            obj.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return obj;
        }

        public static void WriteGmCommandInfo(Melvitor.IDataWriter writer, object value)
        {
            GmCommandInfo obj = (GmCommandInfo)value;
			// A null value writes no nodes.
			if (obj == null)
			{
				return;
			}
			
            Melvitor.ObjectType.WriteString(writer.Node("Id"), obj.Id);
            Melvitor.ObjectType.WriteString(writer.Node("Command"), obj.Command);
            Melvitor.ObjectType.WriteString(writer.Node("itemID"), obj.itemID);
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }

        /// <summary>
        /// Copies the four fields into the given target or into a new instance; with a null source
        /// it returns a new default object only when autoNew is true.
        /// </summary>
        public static object CloneGmCommandInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new GmCommandInfo();
                return null;
            }
            GmCommandInfo s = (GmCommandInfo)source;
            GmCommandInfo t = target != null ? (GmCommandInfo)target : new GmCommandInfo();
            t.Id = s.Id;
            t.Command = s.Command;
            // Only the id string is copied, so the clone resolves the same stored item through
            // GetitemIDObject.
            t.itemID = s.itemID;
            t.Count = s.Count;
            return t;
        }

        public static bool ObjectEqualsGmCommandInfo(object obj1, object obj2)
        {
            GmCommandInfo o1 = (GmCommandInfo)obj1, o2 = (GmCommandInfo)obj2;
            if (o1 == null && o2 == null)
				return true;
			if (o1 == null || o2 == null)
				return false;

            // String comparison with != compares contents, so an empty Id and a null Id are
            // treated as different.
            if (o1.Id != o2.Id) return false;
            if (o1.Command != o2.Command) return false;
            if (o1.itemID != o2.itemID) return false;
            if (o1.Count != o2.Count) return false;
			
            return true;
        }

        public static void ExchangeGmCommandInfo(object obj, Melvitor.IExchange ex)
        {
            GmCommandInfo o = (GmCommandInfo)obj;
			if (o == null)
			{
				return;
			}
			
            o.Id = (string)ex.Exchange("Id", o.Id);
            o.Command = (string)ex.Exchange("Command", o.Command);
            o.itemID = (string)ex.Exchange("itemID", o.itemID);
            // The result must be a boxed int, or the unboxing cast throws.
            o.Count = (int)ex.Exchange("Count", o.Count);
        }
    }
}
