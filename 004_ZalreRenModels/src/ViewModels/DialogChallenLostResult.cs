/*
 * Holds a dialog step with a DialogInfo, a City key and a Next step, and the static read, write,
 * clone, compare and exchange functions for it. The functions all visit Info, City and Next in
 * that order. Info goes through DialogInfoTypeInfo, City through plain string reads, writes and
 * comparison, and Next through ObjectType. GetCityObject resolves the key to a CityInfo only when
 * asked.
 */
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChallenLostResult : DialogBase
    {
        public DialogInfo Info;

        public string City;

        /// <summary>
        /// Resolves the key through DataStorage each time it is called. A stored object of another
        /// type comes back as null because of the as cast.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public DialogBase Next;

        public static object ReadDialogChallenLostResult(IDataReader reader)
        {
            DialogChallenLostResult dialog = new DialogChallenLostResult();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.City = ObjectType.ReadString(reader.Node("City"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return dialog;
        }

        public static void WriteDialogChallenLostResult(IDataWriter writer, object value)
        {
            DialogChallenLostResult dialog = (DialogChallenLostResult)value;
            // Nothing is written for a null value.
            if (dialog == null)
            {
                return;
            }

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
            ObjectType.WriteString(writer.Node("City"), dialog.City);
            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
        }

        public static object CloneDialogChallenLostResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a blank step when autoNew is set and null otherwise,
                // whatever target was passed.
                return autoNew ? new DialogChallenLostResult() : null;
            }

            DialogChallenLostResult from = (DialogChallenLostResult)source;
            // A non-null target is filled in place and returned, so the caller's reference sees
            // the copy.
            DialogChallenLostResult to = target != null ? (DialogChallenLostResult)target : new DialogChallenLostResult();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.City = from.City;
            // Next is cloned with a null target instead of being shared with the source.
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogChallenLostResult(object obj1, object obj2)
        {
            DialogChallenLostResult left = (DialogChallenLostResult)obj1;
            DialogChallenLostResult right = (DialogChallenLostResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // City compares with string ==, an ordinal, case-sensitive match. Next is compared
            // only after Info and City agree.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.City == right.City
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogChallenLostResult(object obj, IExchange ex)
        {
            DialogChallenLostResult dialog = (DialogChallenLostResult)obj;
            if (dialog == null)
            {
                return;
            }

            dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
            dialog.City = (string)ex.Exchange("City", dialog.City);
            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
        }
    }
}
