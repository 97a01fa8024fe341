/*
 * Carries a list of strings named randSkillStrs, with static routines that read it from and write
 * it to named nodes, copy it between instances, compare two instances and pass it through an
 * IExchange. The list is created empty with each instance, and Read and Clone append into that
 * list.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CreateRoleRandResult
    {
        // generated section @TypeField
        public List<string> randSkillStrs = new List<string>();
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCreateRoleRandResult(Melvitor.IDataReader reader)
        {
            // The new instance's list starts empty, so each node under randSkillStrs is appended
            // in reader order.
            ZalreRen.Models.CoreModels.CreateRoleRandResult value = new ZalreRen.Models.CoreModels.CreateRoleRandResult();
            foreach (var item in reader.Nodes("randSkillStrs"))
            {
                value.randSkillStrs.Add(Melvitor.ObjectType.ReadString(item));
            }
            return value;
        }

        public static void WriteCreateRoleRandResult(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.CreateRoleRandResult obj = ((ZalreRen.Models.CoreModels.CreateRoleRandResult)value);
            if (obj == null)
                return;

            // A null list still produces a zero-length array node, so a later Read gives an empty
            // list.
            if (obj.randSkillStrs != null)
            {
                // The count is given before the items, then one Item slot is filled per string,
                // and Finish closes the array.
                var arrWriter = writer.Nodes("randSkillStrs", obj.randSkillStrs.Count);
                foreach (var item in obj.randSkillStrs)
                {
                    Melvitor.ObjectType.WriteString(arrWriter.Item(), item);
                }
                arrWriter.Finish();
            }
            else
            {
                writer.Nodes("randSkillStrs", 0).Finish();
            }
        }

        public static object CloneCreateRoleRandResult(object source, object target, bool autoNew)
        {
            // Without a source, autoNew chooses between an instance with an empty list and a null
            // result.
            if (source == null)
            {
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CreateRoleRandResult();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CreateRoleRandResult obj1 = (ZalreRen.Models.CoreModels.CreateRoleRandResult)source;
            ZalreRen.Models.CoreModels.CreateRoleRandResult obj2 = target != null ? (ZalreRen.Models.CoreModels.CreateRoleRandResult)target : new ZalreRen.Models.CoreModels.CreateRoleRandResult();
            // The target's own list object is cleared and refilled, so it keeps its identity; with
            // target [x] and source [a, b] the result is [a, b].
            obj2.randSkillStrs.Clear();
            foreach (var item in obj1.randSkillStrs)
            {
                obj2.randSkillStrs.Add(item);
            }
            return obj2;
        }

        public static bool ObjectEqualsCreateRoleRandResult(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CreateRoleRandResult a = (ZalreRen.Models.CoreModels.CreateRoleRandResult)obj1;
            ZalreRen.Models.CoreModels.CreateRoleRandResult b = (ZalreRen.Models.CoreModels.CreateRoleRandResult)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Lengths must match first, then strings are compared position by position, so order
            // matters: [a, b] and [b, a] are unequal.
            if (a.randSkillStrs.Count != b.randSkillStrs.Count) return false;
            for (int i = 0; i < a.randSkillStrs.Count; i++)
            {
                if (a.randSkillStrs[i] != b.randSkillStrs[i]) return false;
            }
            return true;
        }

        public static void ExchangeCreateRoleRandResult(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.CreateRoleRandResult value = (ZalreRen.Models.CoreModels.CreateRoleRandResult)obj;
            if (value == null)
                return;

            // The whole list reference is replaced by the list the exchange returns.
            value.randSkillStrs = (List<String>)ex.Exchange("randSkillStrs", value.randSkillStrs);
        }
        // end generated section @TypeIO

    }
}
