/*
 * Handles SleepInHotel, a string Hotel key plus an int TypeNum, for read, write, clone, equality
 * and exchange. It also resolves the Hotel key to a HotelInfo object through DataStorage.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SleepInHotel
    {
		public string Hotel;
		public int TypeNum;

		/// <summary>
		/// Looks up the object stored under the Hotel string for type HotelInfo. The as cast yields
		/// null when the lookup returns null or an object of another type, so callers must handle
		/// null.
		/// </summary>
		public HotelInfo GetHotelObject()
		{
			return DataStorage.GetObject(Hotel, typeof(ZalreRen.Models.CoreModels.HotelInfo)) as ZalreRen.Models.CoreModels.HotelInfo;
		}
        public static object ReadSleepInHotel(Melvitor.IDataReader reader)
        {
            SleepInHotel obj = new SleepInHotel();
			obj.Hotel = reader.Node("Hotel").ReadString();
			obj.TypeNum = reader.Node("TypeNum").ReadInt32();

            return obj;
        }

        public static void WriteSleepInHotel(Melvitor.IDataWriter writer, object value)
        {
            SleepInHotel obj = (SleepInHotel)value;
            if (obj == null)
            return;

			writer.Node("Hotel").WriteString(obj.Hotel);
			writer.Node("TypeNum").WriteInt32(obj.TypeNum);

        }

        /// <summary>
        /// Only the key is copied, not the HotelInfo it names, so a copy resolves to whatever
        /// DataStorage returns for that key.
        /// </summary>
        public static object CloneSleepInHotel(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SleepInHotel() : null;

            SleepInHotel srcItem = (SleepInHotel)source;
            SleepInHotel newObj = target != null ? (SleepInHotel)target : new SleepInHotel();

			newObj.Hotel = srcItem.Hotel;
			newObj.TypeNum = srcItem.TypeNum;

            return newObj;
        }

        public static bool ObjectEqualsSleepInHotel(object obj1, object obj2)
        {
            SleepInHotel item1 = (SleepInHotel)obj1;
            SleepInHotel item2 = (SleepInHotel)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			// Hotels match when the key strings have the same content; the objects are never
			// looked up.
			if (item1.Hotel != item2.Hotel) return false;
			if (item1.TypeNum != item2.TypeNum) return false;

            return true;
        }

		public static void ExchangeSleepInHotel(object obj, Melvitor.IExchange ex)
		{
            SleepInHotel item = (SleepInHotel)obj;
			if (item == null)
				return;

			item.Hotel = (string)ex.Exchange("Hotel", item.Hotel);
			item.TypeNum = (int)ex.Exchange("TypeNum", item.TypeNum);

		}
	}
}
