/*
 * Dialog step that carries only a city key, which GetCityObject turns into a CityInfo through a
 * DataStorage lookup. Its static routines read, write, clone, compare and exchange that single
 * string. A clone shares the immutable string with its source, and two steps are equal exactly
 * when their keys have the same contents.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogProsperous : DialogBase
    {
        public string City;
        /// <summary>
        /// Looks the key up on every call. An object of another type becomes null through the as
        /// cast.
        /// </summary>
        public CityModel.CityInfo GetCityObject()
        {
            return DataStorage.GetObject(this.City, typeof(CityModel.CityInfo)) as CityModel.CityInfo;
        }
        

        public static object ReadDialogProsperous(IDataReader reader)
        {
            DialogProsperous obj = new DialogProsperous();
			obj.City = ObjectType.ReadString(reader.Node("City"));
            return obj;
        }

        public static void WriteDialogProsperous(IDataWriter writer, object value)
        {
            DialogProsperous obj = (DialogProsperous)value;
            // A null value writes nothing, so no City node appears.
            if (obj == null)
                return;

			ObjectType.WriteString(writer.Node("City"), obj.City);

        }

        public static object CloneDialogProsperous(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogProsperous();
                }
                else
                {
                    return null;
                }
            }

            DialogProsperous src = (DialogProsperous)source;
            // Reuses a given target. With a null source and autoNew set, a new empty step is
            // returned and the target is left as it was.
            DialogProsperous resultObj = target != null ? (DialogProsperous)target : new DialogProsperous();

			resultObj.City = src.City;
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogProsperous(object obj1, object obj2)
        {
            DialogProsperous a = (DialogProsperous)obj1;
            DialogProsperous b = (DialogProsperous)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

			if (a.City != b.City) return false;
            return true;
        }

        public static void ExchangeDialogProsperous(object obj, IExchange ex)
        {
            DialogProsperous dest = (DialogProsperous)obj;
            if (dest == null)
                return;

			dest.City = (string)ex.Exchange("City", dest.City);
        }

    }
}
