/*
 * Holds one prosperity entry of a city: a building name, a level, effect and description texts, an
 * icon and the city key. The usual static read, write, clone, compare and exchange routines copy
 * all of these field by field. GetCityObject resolves the City key through DataStorage when it is
 * called.
 */
using Melvitor; 
namespace ZalreRen.Models.CityModel 
{ 
	public  class ProsperousInfo
	{ 
		public string ArchitectureName; 
		public int ProsperousLv; 
		public string EffectDesc; 
		public string Icon; 
		public string Desc; 
		public string City; 
		/// <summary>
		/// Because of the as cast, this returns null rather than throwing when the object found for
		/// City is not a CityInfo.
		/// </summary>
		public CityInfo GetCityObject()
		{
			return global::Melvitor.DataStorage.GetObject(City,typeof(global::ZalreRen.Models.CityModel.CityInfo)) as CityInfo;
		}
		public static object ReadProsperousInfo(IDataReader reader)
		{
			ProsperousInfo value=new ProsperousInfo();
			value.ArchitectureName=reader.Node("ArchitectureName").ReadString();
			value.ProsperousLv=reader.Node("ProsperousLv").ReadInt32();
			value.EffectDesc=reader.Node("EffectDesc").ReadString();
			value.Icon=reader.Node("Icon").ReadString();
			value.Desc=reader.Node("Desc").ReadString();
			value.City=reader.Node("City").ReadString();
			return value;
		}
		public static void WriteProsperousInfo(IDataWriter writer,object value)
		{
			var v=(ProsperousInfo)value;
			if(v!=null)
			{
				writer.Node("ArchitectureName").WriteString(v.ArchitectureName);
				writer.Node("ProsperousLv").WriteInt32(v.ProsperousLv);
				writer.Node("EffectDesc").WriteString(v.EffectDesc);
				writer.Node("Icon").WriteString(v.Icon);
				writer.Node("Desc").WriteString(v.Desc);
				writer.Node("City").WriteString(v.City);
			}
		}
		/// <summary>
		/// All fields are strings or an int, so the copy shares the string instances, and later
		/// assignments to either object do not affect the other.
		/// </summary>
		public static object CloneProsperousInfo(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new ProsperousInfo();
				}
				return null;
			}
			var v= (ProsperousInfo)source;
			var value=target!=null?(ProsperousInfo)target:new ProsperousInfo();
			value.ArchitectureName=v.ArchitectureName;
			value.ProsperousLv=v.ProsperousLv;
			value.EffectDesc=v.EffectDesc;
			value.Icon=v.Icon;
			value.Desc=v.Desc;
			value.City=v.City;
			return value;
		}
		/// <summary>
		/// Equal only when all six fields match. Strings compare by value, so a difference in Icon
		/// alone makes two entries unequal.
		/// </summary>
		public static bool ObjectEqualsProsperousInfo(object obj1,object obj2)
		{
			var v1=(ProsperousInfo)obj1;
			var v2=(ProsperousInfo)obj2;
			if(v1==null && v2==null)
			{
				return true;
			}
			if(v1==null || v2==null)
			{
				return false;
			}
			if(v1.ArchitectureName!=v2.ArchitectureName)return false;
			if(v1.ProsperousLv!=v2.ProsperousLv)return false;
			if(v1.EffectDesc!=v2.EffectDesc)return false;
			if(v1.Icon!=v2.Icon)return false;
			if(v1.Desc!=v2.Desc)return false;
			if(v1.City!=v2.City)return false;
			return true;
		}
		/// <summary>
		/// Passes each field through ex under its own name, and ex decides what comes back. A
		/// result of another type makes the cast throw.
		/// </summary>
		public static void ExchangeProsperousInfo(object obj,IExchange ex)
		{
			var v=(ProsperousInfo)obj;
			if(v!=null)
			{
				v.ArchitectureName=(string)ex.Exchange("ArchitectureName",v.ArchitectureName);
				v.ProsperousLv=(int)ex.Exchange("ProsperousLv",v.ProsperousLv);
				v.EffectDesc=(string)ex.Exchange("EffectDesc",v.EffectDesc);
				v.Icon=(string)ex.Exchange("Icon",v.Icon);
				v.Desc=(string)ex.Exchange("Desc",v.Desc);
				v.City=(string)ex.Exchange("City",v.City);
			}
		}
	} 
} 
