/*
 * Holds a dialog step made of a DialogInfo, a City key string and the following step, plus static
 * functions to read, write, clone, compare and exchange it. City is kept as a key and turned into
 * a CityInfo only when GetCityObject is called, so serialization, cloning and equality handle the
 * string alone. Next is typed as DialogBase and handled through ObjectType in each function.
 */
using ZalreRen.Models.CityModel;
using Melvitor;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChallenGetRewardForWeek : DialogBase
    {
        public DialogInfo Info;

        public string City;

        /// <summary>
        /// Queries DataStorage on every call, with no caching. The as cast yields null when the
        /// stored object is not a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public DialogBase Next;

        public static object ReadDialogChallenGetRewardForWeek(IDataReader reader)
        {
            DialogChallenGetRewardForWeek dialog = new DialogChallenGetRewardForWeek();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.City = ObjectType.ReadString(reader.Node("City"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return dialog;
        }

        public static void WriteDialogChallenGetRewardForWeek(IDataWriter writer, object value)
        {
            DialogChallenGetRewardForWeek dialog = (DialogChallenGetRewardForWeek)value;
            // A null value writes no nodes.
            if (dialog == null)
            {
                return;
            }

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
            ObjectType.WriteString(writer.Node("City"), dialog.City);
            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
        }

        public static object CloneDialogChallenGetRewardForWeek(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew decides between a blank step and null, and target is
                // then ignored.
                return autoNew ? new DialogChallenGetRewardForWeek() : null;
            }

            DialogChallenGetRewardForWeek from = (DialogChallenGetRewardForWeek)source;
            DialogChallenGetRewardForWeek to = target != null ? (DialogChallenGetRewardForWeek)target : new DialogChallenGetRewardForWeek();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Only the key is copied; the CityInfo it names is not cloned, and both steps resolve
            // to whatever DataStorage holds.
            to.City = from.City;
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogChallenGetRewardForWeek(object obj1, object obj2)
        {
            DialogChallenGetRewardForWeek left = (DialogChallenGetRewardForWeek)obj1;
            DialogChallenGetRewardForWeek right = (DialogChallenGetRewardForWeek)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // City uses string ==, which is ordinal and case-sensitive, and null equals only null.
            // The checks short-circuit from left to right.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.City == right.City
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogChallenGetRewardForWeek(object obj, IExchange ex)
        {
            DialogChallenGetRewardForWeek dialog = (DialogChallenGetRewardForWeek)obj;
            if (dialog == null)
            {
                return;
            }

            // Each field is replaced by what ex returns under its name, and that value must cast
            // to the field's type.
            dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
            dialog.City = (string)ex.Exchange("City", dialog.City);
            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
        }
    }
}
