/*
 * Defines two view models that each have static read, write, clone, equality and exchange
 * routines. UpgradYiZhan, a DialogBase, carries a DialogInfo handled through
 * ViewModelFormatter.DialogInfoTypeInfo, plus a City key that GetCityObject resolves through
 * DataStorage. ViewActorInfo has no fields, so its routines only deal with null and with creating
 * or passing through instances.
 */
using Melvitor;
using System.Linq;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class UpgradYiZhan : DialogBase
    {
        public DialogInfo Info;
        public string City; //数据连接为具体城市
        
        /// <summary>
        /// Looks up the stored object under the City key and returns it only if it is a CityInfo.
        /// Otherwise the as cast yields null, so callers must check the result.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public static object ReadUpgradYiZhan(IDataReader reader)
        {
            var obj = new UpgradYiZhan();
            // Info is decoded by the DialogInfo type info from its own child node, which keeps its
            // nested format separate from this record's fields.
            obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            obj.City = ObjectType.ReadString(reader.Node("City"));
            return obj;
        }

        public static void WriteUpgradYiZhan(IDataWriter writer, object value)
        {
            var obj = (UpgradYiZhan)value;
            // A null value writes nothing, so both nodes are absent.
            if (obj == null)
                return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            ObjectType.WriteString(writer.Node("City"), obj.City);
        }

        public static object CloneUpgradYiZhan(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UpgradYiZhan();
                else
                    return null;
            }

            var from = (UpgradYiZhan)source;
            var obj = target != null ? (UpgradYiZhan)target : new UpgradYiZhan();
            // Info is cloned with a null target, so a reused target gets a new Info rather than
            // having its existing one updated. City is copied as the same string.
            obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            obj.City = from.City;
            return obj;
        }

        public static bool ObjectEqualsUpgradYiZhan(object obj1, object obj2)
        {
            var from1 = (UpgradYiZhan)obj1;
            var from2 = (UpgradYiZhan)obj2;

            if (from1 == null && from2 == null)
                return true;
            if (from1 == null || from2 == null)
                return false;

            // Info is compared through its type info, and City by string value.
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(from1.Info, from2.Info)) return false;
            if (from1.City != from2.City) return false;
            return true;
        }

        public static void ExchangeUpgradYiZhan(object obj, Melvitor.IExchange ex)
        {
            var from = (UpgradYiZhan)obj;
            if (from == null)
                return;

            // Each field is replaced by whatever the exchange returns under that field's name.
            from.Info = (DialogInfo)ex.Exchange(nameof(Info), from.Info);
            from.City = (string)ex.Exchange(nameof(City), from.City);
        }
    }

    public class ViewActorInfo
    {
        public static object ReadViewActorInfo(IDataReader reader)
        {
            var obj = new ViewActorInfo();
            return obj;
        }

        public static void WriteViewActorInfo(IDataWriter writer, object value)
        {
            var obj = (ViewActorInfo)value;
            if (obj == null)
                return;
        }

        public static object CloneViewActorInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new ViewActorInfo();
                else
                    return null;
            }

            var from = (ViewActorInfo)source;
            var obj = target != null ? (ViewActorInfo)target : new ViewActorInfo();
            // With no fields to copy, the result is target when one is given and a new instance
            // otherwise.
            return obj;
        }

        public static bool ObjectEqualsViewActorInfo(object obj1, object obj2)
        {
            var from1 = (ViewActorInfo)obj1;
            var from2 = (ViewActorInfo)obj2;

            if (from1 == null && from2 == null)
                return true;
            if (from1 == null || from2 == null)
                return false;

            // Any two non-null instances are equal, since they have no state that could differ.
            return true;
        }

        public static void ExchangeViewActorInfo(object obj, Melvitor.IExchange ex)
        {
            var from = (ViewActorInfo)obj;
            if (from == null)
                return;
        }
    }
}
