/*
 * Holds two flat records about a city's material need and, for each, static helpers that read from
 * and write to a reader or writer keyed by node name, copy field by field, compare field by field,
 * and pass each field through an exchange. Both records keep a City string that GetCityObject uses
 * as a key to fetch a CityInfo from Melvitor.DataStorage. The helpers take and return plain
 * object, so callers must pass an instance of the matching class or null, since any other type
 * throws InvalidCastException at the cast.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Helpers;

namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// Unlike CityMaterialNeedInfo, this record stores prosperity and both odds as strings rather
    /// than ints, and has no icon or need type.
    /// </summary>
    public class CityMaterialNeedDescInfo
    {
		public string City;
		public string ProsperousNumTxt;
		public string StateTxt;
		public string ItemOddsTxt;
		public string MoneyOddsTxt;
		public bool IsWeek;

		/// <summary>
		/// Returns null when the object under the City key is not a CityInfo, because the as-cast
		/// yields null instead of throwing.
		/// </summary>
		public CityInfo GetCityObject()
		{
			return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
		}
    
		/// <summary>
		/// Each field comes from a child node named after it, so these names must stay identical to
		/// the ones WriteCityMaterialNeedDescInfo uses, or a written record reads back with fields
		/// lost.
		/// </summary>
		public static object ReadCityMaterialNeedDescInfo(IDataReader reader)
		{
			CityMaterialNeedDescInfo obj = new CityMaterialNeedDescInfo();
			obj.City = ObjectType.ReadString(reader.Node("City"));
			obj.ProsperousNumTxt = ObjectType.ReadString(reader.Node("ProsperousNumTxt"));
			obj.StateTxt = ObjectType.ReadString(reader.Node("StateTxt"));
			obj.ItemOddsTxt = ObjectType.ReadString(reader.Node("ItemOddsTxt"));
			obj.MoneyOddsTxt = ObjectType.ReadString(reader.Node("MoneyOddsTxt"));
			obj.IsWeek = ObjectType.ReadBoolean(reader.Node("IsWeek"));
			return obj;
		}
		public static void WriteCityMaterialNeedDescInfo(IDataWriter writer, object value)
		{
			CityMaterialNeedDescInfo obj = (CityMaterialNeedDescInfo)value;
			// A null value writes no nodes at all rather than throwing.
			if (obj == null) return;
			ObjectType.WriteString(writer.Node("City"), obj.City);
			ObjectType.WriteString(writer.Node("ProsperousNumTxt"), obj.ProsperousNumTxt);
			ObjectType.WriteString(writer.Node("StateTxt"), obj.StateTxt);
			ObjectType.WriteString(writer.Node("ItemOddsTxt"), obj.ItemOddsTxt);
			ObjectType.WriteString(writer.Node("MoneyOddsTxt"), obj.MoneyOddsTxt);
			ObjectType.WriteBoolean(writer.Node("IsWeek"), obj.IsWeek);
		}
		public static object CloneCityMaterialNeedDescInfo(object source, object target, bool autoNew)
		{
			// With no source, target is ignored and autoNew alone decides between a default
			// instance and null.
			if (source == null)
			{
				if (autoNew) return new CityMaterialNeedDescInfo();
				return null;
			}

			CityMaterialNeedDescInfo s = (CityMaterialNeedDescInfo)source;
			// A non-null target is overwritten in place and returned, so an existing instance can
			// be reused instead of allocating a new one.
			CityMaterialNeedDescInfo o = (target != null) ? (CityMaterialNeedDescInfo)target : new CityMaterialNeedDescInfo();
			o.City = (string)s.City;
			o.ProsperousNumTxt = (string)s.ProsperousNumTxt;
			o.StateTxt = (string)s.StateTxt;
			o.ItemOddsTxt = (string)s.ItemOddsTxt;
			o.MoneyOddsTxt = (string)s.MoneyOddsTxt;
			o.IsWeek = (bool)s.IsWeek;
			return o;
		}

        public static bool ObjectEqualsCityMaterialNeedDescInfo(object obj1, object obj2)
        {
			CityMaterialNeedDescInfo o1 = (CityMaterialNeedDescInfo)obj1;
			CityMaterialNeedDescInfo o2 = (CityMaterialNeedDescInfo)obj2;
			// Two nulls count as equal and exactly one null does not; string fields then compare
			// by value through the string != operator.
			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;
			if (o1.City != o2.City) return false;
			if (o1.ProsperousNumTxt != o2.ProsperousNumTxt) return false;
			if (o1.StateTxt != o2.StateTxt) return false;
			if (o1.ItemOddsTxt != o2.ItemOddsTxt) return false;
			if (o1.MoneyOddsTxt != o2.MoneyOddsTxt) return false;
			if (o1.IsWeek != o2.IsWeek) return false;
			
            return true;
        }

        public static void ExchangeCityMaterialNeedDescInfo(object obj, IExchange ex)
        {
			CityMaterialNeedDescInfo o = (CityMaterialNeedDescInfo)obj;
			// Casting null succeeds, so this check after the cast turns a null input into a no-op.
			if (obj == null) return;
			// Each field is replaced by whatever Exchange returns for its name and current value,
			// and the cast throws if that result has another type.
			o.City = (string)ex.Exchange("City", o.City);
			o.ProsperousNumTxt = (string)ex.Exchange("ProsperousNumTxt", o.ProsperousNumTxt);
			o.StateTxt = (string)ex.Exchange("StateTxt", o.StateTxt);
			o.ItemOddsTxt = (string)ex.Exchange("ItemOddsTxt", o.ItemOddsTxt);
			o.MoneyOddsTxt = (string)ex.Exchange("MoneyOddsTxt", o.MoneyOddsTxt);
			o.IsWeek = (bool)ex.Exchange("IsWeek", o.IsWeek);
        }
    }

    /// <summary>
    /// Numeric counterpart of CityMaterialNeedDescInfo, which adds a StateIcon string and a
    /// MaterialNeedType value.
    /// </summary>
    public class CityMaterialNeedInfo
    {
		public string City;
		public bool IsWeek;
		public int ProsperousNum;
		public string StateTxt;
		public int ItemOdds;
		public int MoneyOdds;
		public string StateIcon;
		public MaterialNeedType MaterialType;

		public CityInfo GetCityObject()
		{
			return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
		}
    
		public static object ReadCityMaterialNeedInfo(IDataReader reader)
		{
			CityMaterialNeedInfo obj = new CityMaterialNeedInfo();
			obj.City = ObjectType.ReadString(reader.Node("City"));
			obj.IsWeek = ObjectType.ReadBoolean(reader.Node("IsWeek"));
			obj.ProsperousNum = ObjectType.ReadInt32(reader.Node("ProsperousNum"));
			obj.StateTxt = ObjectType.ReadString(reader.Node("StateTxt"));
			obj.ItemOdds = ObjectType.ReadInt32(reader.Node("ItemOdds"));
			obj.MoneyOdds = ObjectType.ReadInt32(reader.Node("MoneyOdds"));
			obj.StateIcon = ObjectType.ReadString(reader.Node("StateIcon"));
			// ReadEnum is given the enum type and returns object, so the result has to be cast
			// back to MaterialNeedType.
			obj.MaterialType = (MaterialNeedType)ObjectType.ReadEnum(reader.Node("MaterialType"), typeof(MaterialNeedType));
			return obj;
		}
		public static void WriteCityMaterialNeedInfo(IDataWriter writer, object value)
		{
			CityMaterialNeedInfo obj = (CityMaterialNeedInfo)value;
			// Like the text record, a null value writes nothing.
			if (obj == null) return;
			ObjectType.WriteString(writer.Node("City"), obj.City);
			ObjectType.WriteBoolean(writer.Node("IsWeek"), obj.IsWeek);
			ObjectType.WriteInt32(writer.Node("ProsperousNum"), obj.ProsperousNum);
			ObjectType.WriteString(writer.Node("StateTxt"), obj.StateTxt);
			ObjectType.WriteInt32(writer.Node("ItemOdds"), obj.ItemOdds);
			ObjectType.WriteInt32(writer.Node("MoneyOdds"), obj.MoneyOdds);
			ObjectType.WriteString(writer.Node("StateIcon"), obj.StateIcon);
			ObjectType.WriteEnum(writer.Node("MaterialType"), obj.MaterialType);
		}
		public static object CloneCityMaterialNeedInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new CityMaterialNeedInfo();
				return null;
			}

			CityMaterialNeedInfo s = (CityMaterialNeedInfo)source;
			// The target is filled in place when given, so the caller's instance and the return
			// value are the same object.
			CityMaterialNeedInfo o = (target != null) ? (CityMaterialNeedInfo)target : new CityMaterialNeedInfo();
			o.City = (string)s.City;
			o.IsWeek = (bool)s.IsWeek;
			o.ProsperousNum = (int)s.ProsperousNum;
			o.StateTxt = (string)s.StateTxt;
			o.ItemOdds = (int)s.ItemOdds;
			o.MoneyOdds = (int)s.MoneyOdds;
			o.StateIcon = (string)s.StateIcon;
			o.MaterialType = (MaterialNeedType)s.MaterialType;
			return o;
		}

        public static bool ObjectEqualsCityMaterialNeedInfo(object obj1, object obj2)
        {
			CityMaterialNeedInfo o1 = (CityMaterialNeedInfo)obj1;
			CityMaterialNeedInfo o2 = (CityMaterialNeedInfo)obj2;
			// Equality covers all eight fields, including StateIcon and MaterialType, so two
			// records differing only in icon are unequal.
			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;
			if (o1.City != o2.City) return false;
			if (o1.IsWeek != o2.IsWeek) return false;
			if (o1.ProsperousNum != o2.ProsperousNum) return false;
			if (o1.StateTxt != o2.StateTxt) return false;
			if (o1.ItemOdds != o2.ItemOdds) return false;
			if (o1.MoneyOdds != o2.MoneyOdds) return false;
			if (o1.StateIcon != o2.StateIcon) return false;
			if (o1.MaterialType != o2.MaterialType) return false;
			
            return true;
        }

        public static void ExchangeCityMaterialNeedInfo(object obj, IExchange ex)
        {
			CityMaterialNeedInfo o = (CityMaterialNeedInfo)obj;
			// A null obj leaves the exchange untouched, because no field is read or written.
			if (obj == null) return;
			o.City = (string)ex.Exchange("City", o.City);
			o.IsWeek = (bool)ex.Exchange("IsWeek", o.IsWeek);
			o.ProsperousNum = (int)ex.Exchange("ProsperousNum", o.ProsperousNum);
			o.StateTxt = (string)ex.Exchange("StateTxt", o.StateTxt);
			o.ItemOdds = (int)ex.Exchange("ItemOdds", o.ItemOdds);
			o.MoneyOdds = (int)ex.Exchange("MoneyOdds", o.MoneyOdds);
			o.StateIcon = (string)ex.Exchange("StateIcon", o.StateIcon);
			// The enum goes to Exchange boxed as object, and its result is unboxed back to
			// MaterialNeedType.
			o.MaterialType = (MaterialNeedType)ex.Exchange("MaterialType", o.MaterialType);
        }
    }

}
