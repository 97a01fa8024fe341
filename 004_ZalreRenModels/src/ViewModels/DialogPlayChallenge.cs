/*
 * Dialog step tied to a city by a string key, carrying a DialogInfo and five follow-up dialog
 * steps. Each of the five can be any DialogBase subclass. City stays a string and becomes a
 * CityInfo only in GetCityObject. Every static routine handles the fields in one order: City,
 * Info, NotUnlock, AllThrough, PlayChallenge, AtPresentOver, UpperLimit. Info goes through
 * ViewModelFormatter's DialogInfo handler, and the five step fields go through the general
 * ObjectType routines, so nested steps of any concrete type can be stored.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogPlayChallenge : DialogBase
    {
        public string City;
        /// <summary>
        /// Does a DataStorage lookup on every call. The as cast gives null for an object of another
        /// type.
        /// </summary>
        public CityModel.CityInfo GetCityObject()
        {
            return DataStorage.GetObject(this.City, typeof(CityModel.CityInfo)) as CityModel.CityInfo;
        }

        public DialogInfo Info;

        /// <summary>
        /// This field and the four below are typed as the base class, so each can hold a different
        /// concrete dialog step, including another DialogPlayChallenge.
        /// </summary>
        public DialogBase NotUnlock;

        public DialogBase AllThrough;

        public DialogBase PlayChallenge;

        public DialogBase AtPresentOver;

        public DialogBase UpperLimit;

        public static object ReadDialogPlayChallenge(IDataReader reader)
        {
            DialogPlayChallenge obj = new DialogPlayChallenge();
			obj.City = ObjectType.ReadString(reader.Node("City"));
  			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Each step node is read by ObjectType.ReadObject without a fixed type, because the
			// field type does not fix the concrete step type.
			obj.NotUnlock = (DialogBase)ObjectType.ReadObject(reader.Node("NotUnlock"), null);
			obj.AllThrough = (DialogBase)ObjectType.ReadObject(reader.Node("AllThrough"), null);
			obj.PlayChallenge = (DialogBase)ObjectType.ReadObject(reader.Node("PlayChallenge"), null);
			obj.AtPresentOver = (DialogBase)ObjectType.ReadObject(reader.Node("AtPresentOver"), null);
			obj.UpperLimit = (DialogBase)ObjectType.ReadObject(reader.Node("UpperLimit"), null);
            return obj;
        }

        public static void WriteDialogPlayChallenge(IDataWriter writer, object value)
        {
            DialogPlayChallenge obj = (DialogPlayChallenge)value;
            // A null value writes no nodes at all.
            if (obj == null)
                return;

			ObjectType.WriteString(writer.Node("City"), obj.City);
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			// The step fields go through ObjectType.WriteObject because each may hold any
			// DialogBase subclass; Info uses its own handler.
			ObjectType.WriteObject(writer.Node("NotUnlock"), obj.NotUnlock, false);
			ObjectType.WriteObject(writer.Node("AllThrough"), obj.AllThrough, false);
			ObjectType.WriteObject(writer.Node("PlayChallenge"), obj.PlayChallenge, false);
			ObjectType.WriteObject(writer.Node("AtPresentOver"), obj.AtPresentOver, false);
			ObjectType.WriteObject(writer.Node("UpperLimit"), obj.UpperLimit, false);

        }

        public static object CloneDialogPlayChallenge(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogPlayChallenge();
                }
                else
                {
                    return null;
                }
            }

            DialogPlayChallenge src = (DialogPlayChallenge)source;
            // A given target is overwritten in place and returned; otherwise a new instance is
            // filled.
            DialogPlayChallenge resultObj = target != null ? (DialogPlayChallenge)target : new DialogPlayChallenge();

			resultObj.City = src.City;
  			resultObj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Each step is copied with a null target, so the result gets new step objects and
			// never keeps the ones the target held before.
			resultObj.NotUnlock = ObjectType.Clone<DialogBase>(src.NotUnlock, null, autoNew);
			resultObj.AllThrough = ObjectType.Clone<DialogBase>(src.AllThrough, null, autoNew);
			resultObj.PlayChallenge = ObjectType.Clone<DialogBase>(src.PlayChallenge, null, autoNew);
			resultObj.AtPresentOver = ObjectType.Clone<DialogBase>(src.AtPresentOver, null, autoNew);
			resultObj.UpperLimit = ObjectType.Clone<DialogBase>(src.UpperLimit, null, autoNew);
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogPlayChallenge(object obj1, object obj2)
        {
            DialogPlayChallenge a = (DialogPlayChallenge)obj1;
            DialogPlayChallenge b = (DialogPlayChallenge)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

			// Comparison returns false at the first field that differs, checking fields in the
			// same order they are written.
			if (a.City != b.City) return false;
  			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(a.Info, b.Info)) return false;
			if (!ObjectType.ObjectEquals(a.NotUnlock, b.NotUnlock)) return false;
			if (!ObjectType.ObjectEquals(a.AllThrough, b.AllThrough)) return false;
			if (!ObjectType.ObjectEquals(a.PlayChallenge, b.PlayChallenge)) return false;
			if (!ObjectType.ObjectEquals(a.AtPresentOver, b.AtPresentOver)) return false;
			if (!ObjectType.ObjectEquals(a.UpperLimit, b.UpperLimit)) return false;
            return true;
        }

        public static void ExchangeDialogPlayChallenge(object obj, IExchange ex)
        {
            DialogPlayChallenge dest = (DialogPlayChallenge)obj;
            if (dest == null)
                return;

			// Each field is passed to the exchange under its node name and replaced by the value
			// it returns, so the exchange may put in any step object.
			dest.City = (string)ex.Exchange("City", dest.City);
			dest.Info = (DialogInfo)ex.Exchange("Info", dest.Info);
			dest.NotUnlock = (DialogBase)ex.Exchange("NotUnlock", dest.NotUnlock);
			dest.AllThrough = (DialogBase)ex.Exchange("AllThrough", dest.AllThrough);
			dest.PlayChallenge = (DialogBase)ex.Exchange("PlayChallenge", dest.PlayChallenge);
			dest.AtPresentOver = (DialogBase)ex.Exchange("AtPresentOver", dest.AtPresentOver);
			dest.UpperLimit = (DialogBase)ex.Exchange("UpperLimit", dest.UpperLimit);
        }

    }
}
