/*
 * Holds a dialog step with a City key, a DialogInfo and a Next step, plus static functions that
 * read, write, clone, compare and exchange it. Every function here visits City before Info, then
 * Next. City stays a string key that is resolved to a CityInfo through DataStorage only in
 * GetCityObject. Next is handled through ObjectType.
 */
using ZalreRen.Models.CityModel;
using Melvitor;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChallengeExplain : DialogBase
    {
        public string City;

        /// <summary>
        /// Performs a fresh DataStorage lookup per call. The result is null when the stored object
        /// is not a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public DialogInfo Info;

        public DialogBase Next;

        public static object ReadDialogChallengeExplain(IDataReader reader)
        {
            DialogChallengeExplain dialog = new DialogChallengeExplain();
            dialog.City = ObjectType.ReadString(reader.Node("City"));
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return dialog;
        }

        public static void WriteDialogChallengeExplain(IDataWriter writer, object value)
        {
            DialogChallengeExplain dialog = (DialogChallengeExplain)value;
            // A null value writes nothing.
            if (dialog == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("City"), dialog.City);
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
        }

        public static object CloneDialogChallengeExplain(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew chooses a blank step or null, and any target is
                // ignored.
                return autoNew ? new DialogChallengeExplain() : null;
            }

            DialogChallengeExplain from = (DialogChallengeExplain)source;
            // A supplied target is reused, and each field of it is overwritten.
            DialogChallengeExplain to = target != null ? (DialogChallengeExplain)target : new DialogChallengeExplain();
            to.City = from.City;
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Next goes through ObjectType.Clone with a null target rather than being shared.
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogChallengeExplain(object obj1, object obj2)
        {
            DialogChallengeExplain left = (DialogChallengeExplain)obj1;
            DialogChallengeExplain right = (DialogChallengeExplain)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // City is compared first with string ==, which is ordinal and case-sensitive, so a
            // City mismatch skips the Info and Next checks.
            return left.City == right.City
                && ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogChallengeExplain(object obj, IExchange ex)
        {
            DialogChallengeExplain dialog = (DialogChallengeExplain)obj;
            if (dialog == null)
            {
                return;
            }

            dialog.City = (string)ex.Exchange("City", dialog.City);
            dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
        }
    }
}
