/*
 * Carries three text fields, Desc, Icon and Title, with static hooks to read, write, clone,
 * compare and exchange them. Each hook handles the fields in the same order, and the node names
 * equal the field names, so a written object reads back with matching values.
 */
using Melvitor;

namespace ZalreRen.Models.CityModel
{
    public class EmergencyShow
    {
        /// <summary>
        /// These fields stay null until they are read, cloned or exchanged, since nothing here
        /// gives them a default.
        /// </summary>
        public string Desc;
        public string Icon;
        public string Title;

        public static object ReadEmergencyShow(Melvitor.IDataReader reader)
		{
			EmergencyShow ins = new EmergencyShow();
			ins.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			ins.Icon = Melvitor.ObjectType.ReadString(reader.Node("Icon"));
			ins.Title = Melvitor.ObjectType.ReadString(reader.Node("Title"));
			return ins;
		}
        public static void WriteEmergencyShow(Melvitor.IDataWriter writer, object value)
		{
			EmergencyShow data = (EmergencyShow)value;
            if (data == null) return;
			
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), data.Desc);
			Melvitor.ObjectType.WriteString(writer.Node("Icon"), data.Icon);
			Melvitor.ObjectType.WriteString(writer.Node("Title"), data.Title);
		}
        public static object CloneEmergencyShow(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new EmergencyShow() : null);
            }
            EmergencyShow src = (EmergencyShow)source;
			EmergencyShow tar = target != null ? (EmergencyShow)target : new EmergencyShow();
            // String references are copied, and strings are immutable, so neither the clone nor
            // the source can change the other through these fields.
            tar.Desc = src.Desc;
            tar.Icon = src.Icon;
            tar.Title = src.Title;
            return tar;
        }
        public static bool ObjectEqualsEmergencyShow(object obj1, object obj2)
        {
            EmergencyShow a = (EmergencyShow)obj1;
            EmergencyShow b = (EmergencyShow)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // String != compares contents ordinally, so "Icon" and "icon" differ, while two null
            // strings count as equal.
            if (a.Desc != b.Desc) return false;
            if (a.Icon != b.Icon) return false;
            if (a.Title != b.Title) return false;

            return true;
        }
        public static void ExchangeEmergencyShow(object obj, IExchange ex)
		{
			EmergencyShow data = (EmergencyShow)obj;
            if (data == null) return;
			
			// Each returned object must be a string or null, or the cast fails.
			data.Desc = (string)ex.Exchange(nameof(data.Desc), data.Desc);
			data.Icon = (string)ex.Exchange(nameof(data.Icon), data.Icon);
			data.Title = (string)ex.Exchange(nameof(data.Title), data.Title);
		}
	}
}
