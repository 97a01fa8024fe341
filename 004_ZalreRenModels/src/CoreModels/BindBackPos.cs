/*
 * Stores the hotel key used as a respawn point and resolves it to a HotelInfo through DataStorage
 * on demand. The static routines serialize, copy, compare and exchange that single string under
 * the node name "Hotel".
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 重生点
    /// </summary>
    public class BindBackPos
    {
        #region Model

	    /// <summary>
	    /// 客栈
	    /// </summary>
		public string Hotel;

        public HotelInfo GetHotelObject()
        {
            // The lookup runs again on every call. Because it uses as, any result that is not a
            // HotelInfo comes back as null instead of throwing.
            return DataStorage.GetObject(Hotel, typeof(HotelInfo)) as HotelInfo;
        }

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBindBackPos(IDataReader reader)
        {
		    BindBackPos result = new BindBackPos();

		    result.Hotel = ObjectType.ReadString(reader.Node("Hotel"));

            return result;
        }

        public static void WriteBindBackPos(IDataWriter writer, object value)
        {
            var target = (BindBackPos)value;
            if(target == null) return;    

		    ObjectType.WriteString(writer.Node("Hotel"), target.Hotel);
        }

        public static object CloneBindBackPos(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BindBackPos();
                else return null;
            }

            var _source = (BindBackPos)source;
            var _target = target != null ? (BindBackPos)target : new BindBackPos();

		    // Strings are immutable, so sharing the reference between source and target already
		    // gives an independent copy.
		    _target.Hotel = _source.Hotel;

            return _target;
        }

        public static bool ObjectEqualsBindBackPos(object obj1, object obj2)
        {
            var value1 = (BindBackPos)obj1;
            var value2 = (BindBackPos)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // Ordinal value comparison is used, and two instances whose Hotel is null compare as
		    // equal.
		    if(value1.Hotel != value2.Hotel) return false;

            return true;
        }

        public static void ExchangeBindBackPos(object obj, IExchange ex)
        {
            var target = (BindBackPos)obj;
            if(target == null) return;

		    target.Hotel = (string)ex.Exchange("Hotel", target.Hotel);
        }

        #endregion
    }
}
