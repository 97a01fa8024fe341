/*
 * Pairs a Dialog key with an int Weight. GetDialogObject resolves the key through DataStorage as a
 * DialogBase. The static Read, Write, Clone, ObjectEquals and Exchange routines handle the two
 * fields under the names Dialog and Weight, in the same way as DateCharacterDialogInfo but without
 * any lists.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.CoreModels
{
    public class DateCharacterDrinkActionInfo
    {
        // generated section @TypeField
        public string Dialog;
        public int Weight;
        // end generated section @TypeField

        // generated section @TypeLink
        public ZalreRen.Models.ViewModels.DialogBase GetDialogObject()
        {
            // The as-cast yields null when storage returns null or something that is not a
            // DialogBase.
            return DataStorage.GetObject(Dialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase;
        }

        // end generated section @TypeLink

        // generated section @TypeIO
        public static object ReadDateCharacterDrinkActionInfo(Melvitor.IDataReader reader)
        {
            // Each Read builds a new instance from the Dialog and Weight nodes.
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo value = new ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo();
            value.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));
            value.Weight = Melvitor.ObjectType.ReadInt32(reader.Node("Weight"));
            return value;
        }

        public static void WriteDateCharacterDrinkActionInfo(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo obj = ((ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)value);
            // A null value writes nothing.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
            Melvitor.ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
        }

        public static object CloneDateCharacterDrinkActionInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew picks a blank instance (Dialog null, Weight 0) or
                // null.
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo obj1 = (ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)source;
            // A given target is overwritten in place. The string is immutable and the int is a
            // value, so the copy shares nothing mutable.
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo obj2 = target != null ? (ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)target : new ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo();
            obj2.Dialog = obj1.Dialog;
            obj2.Weight = obj1.Weight;
            return obj2;
        }

        public static bool ObjectEqualsDateCharacterDrinkActionInfo(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo a = (ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)obj1;
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo b = (ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Dialog text and Weight must both match; nulls equal only each other.
            if (a.Dialog != b.Dialog) return false;
            if (a.Weight != b.Weight) return false;
            return true;
        }

        public static void ExchangeDateCharacterDrinkActionInfo(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo value = (ZalreRen.Models.CoreModels.DateCharacterDrinkActionInfo)obj;
            if (value == null)
                return;

            // Each field is replaced by the exchange's result under its own key.
            value.Dialog = (String)ex.Exchange("Dialog", value.Dialog);
            value.Weight = (Int32)ex.Exchange("Weight", value.Weight);
        }
        // end generated section @TypeIO

    }
}
