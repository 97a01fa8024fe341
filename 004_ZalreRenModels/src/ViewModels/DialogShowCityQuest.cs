/*
 * Represents a dialog identified only by a City key, with static read, write, clone, equality and
 * exchange routines over that one string. GetCityObject resolves the key to a CityInfo through
 * DataStorage when it is called, so copies of this dialog share the key rather than a city object.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
	public class DialogShowCityQuest : DialogBase
	{
		//City
		public string City;
        /// <summary>
        /// Returns null when the object stored under City is not a CityInfo.
        /// </summary>
        public ZalreRen.Models.CityModel.CityInfo GetCityObject() { return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo; }
        
		//ReadOS
		public static object ReadDialogShowCityQuest(IDataReader reader)
		{
			DialogShowCityQuest v = new DialogShowCityQuest();
			v.City = ObjectType.ReadString(reader.Node("City"));
			return v;
		}
		//WriteOS
		public static void WriteDialogShowCityQuest(IDataWriter writer, object value)
		{
			DialogShowCityQuest v = (DialogShowCityQuest)value;
			if (v == null)
				return;

			ObjectType.WriteString(writer.Node("City"), v.City);
		}
		//CloneOS
		public static object CloneDialogShowCityQuest(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogShowCityQuest() : (object)null;

			DialogShowCityQuest v = (DialogShowCityQuest)source;
			DialogShowCityQuest vClone = target != null ? (DialogShowCityQuest)target : new DialogShowCityQuest();
			// Copying the string reference shares no mutable state, since strings are immutable.
			vClone.City = v.City;
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogShowCityQuest(object obj1, object obj2)
		{
			DialogShowCityQuest v1 = (DialogShowCityQuest)obj1;
			DialogShowCityQuest v2 = (DialogShowCityQuest)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			// Two instances are equal when both keys have the same characters or both keys are
			// null.
			if (v1.City != v2.City) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogShowCityQuest(object obj, IExchange ex)
		{
			DialogShowCityQuest v = (DialogShowCityQuest)obj;
			if (v == null)
				return;

			v.City = (string)ex.Exchange("City", v.City);
		}
	}
}
