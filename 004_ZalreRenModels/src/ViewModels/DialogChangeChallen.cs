/*
 * Holds a dialog step that carries display Info, a city key and a following step, and moves it to
 * and from a node-based data store. Read builds a new object from the Info, City and Next nodes.
 * Write emits the same three nodes, so the string keys in both must stay in step. Clone,
 * ObjectEquals and Exchange walk the same fields in the same order. Next goes through the general
 * object routines because it is declared as the base DialogBase.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 修改敌人
	/// </summary>
	public class DialogChangeChallen : DialogBase
	{
		public DialogInfo Info;
		public string City;
		public DialogBase Next;

		/// <summary>
		/// Resolves the City key through DataStorage. The as cast gives null instead of throwing
		/// when the stored object is not a CityInfo.
		/// </summary>
		public CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(CityModel.CityInfo)) as CityModel.CityInfo;
		}

		// Serializer
		#region Serializer

		public static object ReadDialogChangeChallen(IDataReader reader)
		{
			DialogChangeChallen v = new DialogChangeChallen();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.City = reader.Node("City").ReadString();
			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));

			return v;
		}

		public static void WriteDialogChangeChallen(IDataWriter writer, object value)
		{
			DialogChangeChallen v = (DialogChangeChallen)value;
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			writer.Node("City").WriteString(v.City);
			writer.Node("Next").WriteObject(v.Next);

		}

		public static object CloneDialogChangeChallen(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogChangeChallen() : null;
			}

			DialogChangeChallen src = (DialogChangeChallen)source;
			DialogChangeChallen obj = target != null ? (DialogChangeChallen)target : new DialogChangeChallen();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// City is a string, which is immutable, so sharing the reference works as a copy.
			obj.City = src.City;
			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogChangeChallen(object obj1, object obj2)
		{
			DialogChangeChallen v1 = (DialogChangeChallen)obj1;
			DialogChangeChallen v2 = (DialogChangeChallen)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 if (v1.City!=v2.City)return false;
			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			return true;

		}

		public static void ExchangeDialogChangeChallen(object obj, IExchange ex)
		{
			DialogChangeChallen v = (DialogChangeChallen)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 v.City = (string)ex.Exchange("City", v.City);
			 // Each value passes through the exchanger and its return is stored back, so the
			 // exchanger can replace a field. A return of the wrong type makes the cast throw.
			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
		}

		#endregion
	}
}
