/*
 * Holds a dialog step with a City key, a DialogInfo and a Next step, along with the static read,
 * write, clone, compare and exchange functions for it. The functions take City, Info and Next in
 * that order, delegating Info to DialogInfoTypeInfo and Next to ObjectType. The CityInfo behind
 * City is looked up in DataStorage only by GetCityObject.
 */
using ZalreRen.Models.CityModel;
using Melvitor;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogChallengeRewardShow : DialogBase
    {
        public string City;

        /// <summary>
        /// Each call asks DataStorage again. The as cast gives null for a stored object that is not
        /// a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public DialogInfo Info;

        public DialogBase Next;

        public static object ReadDialogChallengeRewardShow(IDataReader reader)
        {
            DialogChallengeRewardShow dialog = new DialogChallengeRewardShow();
            dialog.City = ObjectType.ReadString(reader.Node("City"));
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return dialog;
        }

        public static void WriteDialogChallengeRewardShow(IDataWriter writer, object value)
        {
            DialogChallengeRewardShow dialog = (DialogChallengeRewardShow)value;
            // A null value writes no nodes.
            if (dialog == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("City"), dialog.City);
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
            ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
        }

        public static object CloneDialogChallengeRewardShow(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source yields a blank step when autoNew is set and null otherwise, and
                // target plays no part.
                return autoNew ? new DialogChallengeRewardShow() : null;
            }

            DialogChallengeRewardShow from = (DialogChallengeRewardShow)source;
            DialogChallengeRewardShow to = target != null ? (DialogChallengeRewardShow)target : new DialogChallengeRewardShow();
            // Only the key is copied; the CityInfo it names is reached through DataStorage and is
            // not cloned.
            to.City = from.City;
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogChallengeRewardShow(object obj1, object obj2)
        {
            DialogChallengeRewardShow left = (DialogChallengeRewardShow)obj1;
            DialogChallengeRewardShow right = (DialogChallengeRewardShow)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // String == makes the City check ordinal and case-sensitive. Later checks run only
            // while earlier ones hold.
            return left.City == right.City
                && ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogChallengeRewardShow(object obj, IExchange ex)
        {
            DialogChallengeRewardShow dialog = (DialogChallengeRewardShow)obj;
            if (dialog == null)
            {
                return;
            }

            // Each field takes the value ex returns under its name, and that value must cast to
            // the field's type or the assignment throws.
            dialog.City = (string)ex.Exchange("City", dialog.City);
            dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
            dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
        }
    }
}
