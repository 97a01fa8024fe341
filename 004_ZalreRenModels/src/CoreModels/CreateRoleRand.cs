/*
 * Wraps a single Info string and provides static routines for it. They read and write it under the
 * node name Info, copy it into a given or new instance, compare two instances by it, and pass it
 * through an IExchange under the key Info.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.CoreModels
{
    public class CreateRoleRand
    {
        // generated section @TypeField
        public string Info;
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCreateRoleRand(Melvitor.IDataReader reader)
        {
            // Each Read returns a new instance.
            ZalreRen.Models.CoreModels.CreateRoleRand value = new ZalreRen.Models.CoreModels.CreateRoleRand();
            value.Info = Melvitor.ObjectType.ReadString(reader.Node("Info"));
            return value;
        }

        public static void WriteCreateRoleRand(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.CreateRoleRand obj = ((ZalreRen.Models.CoreModels.CreateRoleRand)value);
            // A null value writes nothing, so no Info node is produced.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteString(writer.Node("Info"), obj.Info);
        }

        public static object CloneCreateRoleRand(object source, object target, bool autoNew)
        {
            // Without a source, autoNew chooses between an instance whose Info is null and a null
            // result.
            if (source == null)
            {
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CreateRoleRand();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CreateRoleRand obj1 = (ZalreRen.Models.CoreModels.CreateRoleRand)source;
            // A given target is overwritten in place; otherwise a new instance receives the copy.
            ZalreRen.Models.CoreModels.CreateRoleRand obj2 = target != null ? (ZalreRen.Models.CoreModels.CreateRoleRand)target : new ZalreRen.Models.CoreModels.CreateRoleRand();
            obj2.Info = obj1.Info;
            return obj2;
        }

        public static bool ObjectEqualsCreateRoleRand(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CreateRoleRand a = (ZalreRen.Models.CoreModels.CreateRoleRand)obj1;
            ZalreRen.Models.CoreModels.CreateRoleRand b = (ZalreRen.Models.CoreModels.CreateRoleRand)obj2;

            // Two nulls are equal and one null is not. Otherwise equality depends only on the Info
            // text, compared by content.
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Info != b.Info) return false;
            return true;
        }

        public static void ExchangeCreateRoleRand(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.CreateRoleRand value = (ZalreRen.Models.CoreModels.CreateRoleRand)obj;
            if (value == null)
                return;

            // The value returned by the exchange replaces Info.
            value.Info = (String)ex.Exchange("Info", value.Info);
        }
        // end generated section @TypeIO

    }
}
