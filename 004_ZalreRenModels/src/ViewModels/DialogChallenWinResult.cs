/*
 * Holds a dialog step with a DialogInfo, a City key string and a Next step, along with static
 * functions that read, write, clone, compare and exchange it. Each function handles Info, City and
 * Next in turn, delegating Info to DialogInfoTypeInfo and Next to ObjectType. The CityInfo behind
 * City is fetched from DataStorage by GetCityObject and is never stored on the step.
 */
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChallenWinResult : DialogBase
    {
        public DialogInfo Info;

        public string City;

        /// <summary>
        /// Looks up City on each call. The as cast gives null when the stored object is not a
        /// CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public DialogBase Next;

        public static object ReadDialogChallenWinResult(IDataReader reader)
        {
            DialogChallenWinResult dialog = new DialogChallenWinResult();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.City = ObjectType.ReadString(reader.Node("City"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return dialog;
        }

        public static void WriteDialogChallenWinResult(IDataWriter writer, object value)
        {
            DialogChallenWinResult dialog = (DialogChallenWinResult)value;
            // A null value produces no output.
            if (dialog == null)
            {
                return;
            }

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
            ObjectType.WriteString(writer.Node("City"), dialog.City);
            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
        }

        public static object CloneDialogChallenWinResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source the result is a blank step if autoNew is true and null
                // otherwise, and target is unused.
                return autoNew ? new DialogChallenWinResult() : null;
            }

            DialogChallenWinResult from = (DialogChallenWinResult)source;
            DialogChallenWinResult to = target != null ? (DialogChallenWinResult)target : new DialogChallenWinResult();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Strings are immutable, so copying the reference gives an independent City value.
            to.City = from.City;
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogChallenWinResult(object obj1, object obj2)
        {
            DialogChallenWinResult left = (DialogChallenWinResult)obj1;
            DialogChallenWinResult right = (DialogChallenWinResult)obj2;
            // Both null counts as equal, and exactly one null counts as different.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.City == right.City
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogChallenWinResult(object obj, IExchange ex)
        {
            DialogChallenWinResult dialog = (DialogChallenWinResult)obj;
            if (dialog == null)
            {
                return;
            }

            // Fields are swapped for the values ex returns under their names. Each value must cast
            // to the field's type, or the assignment throws.
            dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
            dialog.City = (string)ex.Exchange("City", dialog.City);
            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
        }
    }
}
