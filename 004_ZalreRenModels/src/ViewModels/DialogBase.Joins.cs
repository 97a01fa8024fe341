/*
 * Defines two dialog nodes that refer to a sect by its key string, and gives each the same five
 * static hooks. Read builds a fresh node from named child nodes. Write emits the same named nodes.
 * Clone copies into a given or new instance, ObjectEquals compares field by field, and Exchange
 * passes each field through an IExchange. The hooks take and return object, so each first casts
 * its argument and throws InvalidCastException for any other type. DialogJoinSect links to one
 * follow-up dialog and DialogJoinSectLimitBranch to two, so both form trees of DialogBase nodes
 * that the hooks walk through ObjectType.
 */
using Melvitor;
using Melvitor.Helpers;
using System;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.ViewModels
{
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogJoinSect : DialogBase
    {
        /// <summary>
        /// Every hook below handles this field under the node name "Info". That name must match
        /// across Read, Write and Exchange, or stored data will not read back into the same field.
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// Holds only a key string, not a SectInfo object; GetSectObject resolves it on each call.
        /// </summary>
        [SettingColumn("门派", "Sect"), SettingColumn("门派", "Sect.Name")]
        [SettingAssociation(SettingAssociationStyle.PopupAssociate, "Sect_Performer"), SettingForeignKey(ForeignType.Normal, "Key")]
        public string Sect;
        public DialogBase Next;

        /// <summary>
        /// Returns null when the key has no stored object or the stored object is not a SectInfo,
        /// because the lookup result goes through an as cast.
        /// </summary>
        public SectInfo GetSectObject() { return DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo; }

        public static object ReadDialogJoinSect(IDataReader reader)
        {
            DialogJoinSect dialog = new DialogJoinSect();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Sect = ObjectType.ReadString(reader.Node("Sect"));
            // No expected type is passed, so this call does not pin Next to one DialogBase
            // subclass. The cast throws if the node yields an object that is not a DialogBase.
            dialog.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return dialog;
        }

        public static void WriteDialogJoinSect(IDataWriter writer, object value)
        {
            DialogJoinSect dialog = (DialogJoinSect)value;
            // A null value writes nothing at all, not even empty Info, Sect or Next nodes.
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ObjectType.WriteString(writer.Node("Sect"), dialog.Sect);
                ObjectType.WriteObject(writer.Node("Next"), dialog.Next, false);
            }
        }

        public static object CloneDialogJoinSect(object source, object target, bool autoNew)
        {
            // With a null source the target is ignored. For example, Clone(null, existing, true)
            // returns a new empty DialogJoinSect, Clone(null, existing, false) returns null, and
            // existing is left untouched either way.
            if (source == null)
                return autoNew ? new DialogJoinSect() : null;

            DialogJoinSect from = (DialogJoinSect)source;
            // Reusing the caller's target overwrites that instance in place; every field is
            // assigned below, so no old value survives in it.
            DialogJoinSect to = target != null ? (DialogJoinSect)target : new DialogJoinSect();
            // A null nested target is passed, so the existing to.Info is not reused as the
            // destination of this clone.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Strings are immutable, so copying the reference is enough.
            to.Sect = from.Sect;
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogJoinSect(object obj1, object obj2)
        {
            DialogJoinSect left = (DialogJoinSect)obj1;
            DialogJoinSect right = (DialogJoinSect)obj2;
            // Two nulls count as equal and one null against a node as unequal. The guard also
            // keeps the field reads below off a null reference.
            if (left == null || right == null)
                return left == null && right == null;

            // The checks short-circuit in this order, so a differing Info or Sect skips the
            // recursive comparison of the Next chain. Sect uses string ==, which compares contents
            // ordinally.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.Sect == right.Sect
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeDialogJoinSect(object obj, IExchange ex)
        {
            DialogJoinSect dialog = (DialogJoinSect)obj;
            if (dialog != null)
            {
                // Each field is handed to the exchange with its current value and replaced by
                // whatever comes back. A returned value of another type throws at the cast.
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                dialog.Sect = (string)ex.Exchange("Sect", dialog.Sect);
                dialog.Next = (DialogBase)ex.Exchange("Next", dialog.Next);
            }
        }
    }
    /// <summary>
    /// Same layout as DialogJoinSect, but Next is replaced by two successors. Every hook handles
    /// Pass before UnPass.
    /// </summary>
    [SettingClass(SettingClassTypes.InnerClass)]
    public class DialogJoinSectLimitBranch : DialogBase
    {
        public DialogInfo Info;
        /// <summary>
        /// A plain key without the column or association attributes of DialogJoinSect.Sect.
        /// GetSectObject still resolves it the same way.
        /// </summary>
        public string Sect;
        public DialogBase Pass;
        public DialogBase UnPass;

        public SectInfo GetSectObject() { return DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo; }

        public static object ReadDialogJoinSectLimitBranch(IDataReader reader)
        {
            DialogJoinSectLimitBranch dialog = new DialogJoinSectLimitBranch();
            dialog.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            dialog.Sect = ObjectType.ReadString(reader.Node("Sect"));
            dialog.Pass = (DialogBase)ObjectType.ReadObject(reader.Node("Pass"), (Type)null);
            dialog.UnPass = (DialogBase)ObjectType.ReadObject(reader.Node("UnPass"), (Type)null);
            return dialog;
        }

        public static void WriteDialogJoinSectLimitBranch(IDataWriter writer, object value)
        {
            DialogJoinSectLimitBranch dialog = (DialogJoinSectLimitBranch)value;
            if (dialog != null)
            {
                ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), dialog.Info);
                ObjectType.WriteString(writer.Node("Sect"), dialog.Sect);
                ObjectType.WriteObject(writer.Node("Pass"), dialog.Pass, false);
                ObjectType.WriteObject(writer.Node("UnPass"), dialog.UnPass, false);
            }
        }

        public static object CloneDialogJoinSectLimitBranch(object source, object target, bool autoNew)
        {
            // Follows the same null-source rule as CloneDialogJoinSect: the target is dropped, and
            // autoNew alone chooses between a new empty node and null.
            if (source == null)
                return autoNew ? new DialogJoinSectLimitBranch() : null;

            DialogJoinSectLimitBranch from = (DialogJoinSectLimitBranch)source;
            DialogJoinSectLimitBranch to = target != null ? (DialogJoinSectLimitBranch)target : new DialogJoinSectLimitBranch();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Sect = from.Sect;
            to.Pass = ObjectType.Clone<DialogBase>(from.Pass, null, autoNew);
            to.UnPass = ObjectType.Clone<DialogBase>(from.UnPass, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogJoinSectLimitBranch(object obj1, object obj2)
        {
            DialogJoinSectLimitBranch left = (DialogJoinSectLimitBranch)obj1;
            DialogJoinSectLimitBranch right = (DialogJoinSectLimitBranch)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // Both branches must match. Two nodes equal in Info, Sect and Pass but differing in
            // UnPass compare unequal.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.Sect == right.Sect
                && ObjectType.ObjectEquals(left.Pass, right.Pass)
                && ObjectType.ObjectEquals(left.UnPass, right.UnPass);
        }

        public static void ExchangeDialogJoinSectLimitBranch(object obj, IExchange ex)
        {
            DialogJoinSectLimitBranch dialog = (DialogJoinSectLimitBranch)obj;
            if (dialog != null)
            {
                dialog.Info = (DialogInfo)ex.Exchange("Info", dialog.Info);
                dialog.Sect = (string)ex.Exchange("Sect", dialog.Sect);
                dialog.Pass = (DialogBase)ex.Exchange("Pass", dialog.Pass);
                dialog.UnPass = (DialogBase)ex.Exchange("UnPass", dialog.UnPass);
            }
        }
    }
}
