/*
 * Holds a dialog step made of a DialogInfo, three ordered lists of AttrItem limits and two
 * follow-on steps, together with static functions that read, write, clone, compare and exchange
 * it. Read and Write use the node names Info, LimitGreater, LimitLess, LimitEqual, Finish and
 * UnFinish. Info and each AttrItem go through their shared type infos, while Finish and UnFinish
 * go through ObjectType. Each function takes object and casts it, so passing another type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.ViewModels
{
    public class DialogAttrLimitBranch : DialogBase
    {
        public DialogInfo Info;

        /// <summary>
        /// These three lists start empty, so a fresh instance, whether built by Read or by Clone,
        /// has no null list. Clone and ObjectEquals iterate them without null checks.
        /// </summary>
        public List<AttrItem> LimitGreater = new List<AttrItem>();

        public List<AttrItem> LimitLess = new List<AttrItem>();

        public List<AttrItem> LimitEqual = new List<AttrItem>();

        /// <summary>
        /// Finish and UnFinish are typed as the abstract DialogBase, so each may hold any step
        /// subclass or null.
        /// </summary>
        public DialogBase Finish;

        public DialogBase UnFinish;

        public static object ReadDialogAttrLimitBranch(IDataReader reader)
        {
            DialogAttrLimitBranch branch = new DialogAttrLimitBranch();
            branch.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // Each element reader is appended in turn, so the list keeps the stored order, and a
            // zero-length array leaves it empty.
            foreach (IDataReader node in reader.Nodes("LimitGreater"))
            {
                branch.LimitGreater.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("LimitLess"))
            {
                branch.LimitLess.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("LimitEqual"))
            {
                branch.LimitEqual.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            branch.Finish = (DialogBase)ObjectType.ReadObject(reader.Node("Finish"), null);
            branch.UnFinish = (DialogBase)ObjectType.ReadObject(reader.Node("UnFinish"), null);
            return branch;
        }

        public static void WriteDialogAttrLimitBranch(IDataWriter writer, object value)
        {
            DialogAttrLimitBranch branch = (DialogAttrLimitBranch)value;
            // A null value writes no nodes at all.
            if (branch == null)
            {
                return;
            }

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), branch.Info);

            // A null list is still written, as a zero-length array, so the node is present and
            // Read gives back an empty list.
            if (branch.LimitGreater != null)
            {
                // The count is declared before any item, and Finish closes the array after the
                // last one: two limits give Nodes(name, 2), two Item() calls, then Finish.
                IDataArrayWriter array = writer.Nodes("LimitGreater", branch.LimitGreater.Count);
                foreach (AttrItem item in branch.LimitGreater)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("LimitGreater", 0).Finish();
            }

            if (branch.LimitLess != null)
            {
                IDataArrayWriter array = writer.Nodes("LimitLess", branch.LimitLess.Count);
                foreach (AttrItem item in branch.LimitLess)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("LimitLess", 0).Finish();
            }

            if (branch.LimitEqual != null)
            {
                IDataArrayWriter array = writer.Nodes("LimitEqual", branch.LimitEqual.Count);
                foreach (AttrItem item in branch.LimitEqual)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("LimitEqual", 0).Finish();
            }

            ObjectType.WriteObject(writer.Node("Finish"), branch.Finish, false);
            ObjectType.WriteObject(writer.Node("UnFinish"), branch.UnFinish, false);
        }

        public static object CloneDialogAttrLimitBranch(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew picks between a blank instance with empty lists and
                // null, and target is ignored.
                return autoNew ? new DialogAttrLimitBranch() : null;
            }

            DialogAttrLimitBranch from = (DialogAttrLimitBranch)source;
            // A given target is reused and overwritten, not merged.
            DialogAttrLimitBranch to = target != null ? (DialogAttrLimitBranch)target : new DialogAttrLimitBranch();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // Clearing first drops items already in a reused target; without it, cloning twice
            // into one target would double each list. Items go through AttrItemTypeInfo.Clone with
            // a null target instead of being added by reference.
            to.LimitGreater.Clear();
            foreach (AttrItem item in from.LimitGreater)
            {
                to.LimitGreater.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            to.LimitLess.Clear();
            foreach (AttrItem item in from.LimitLess)
            {
                to.LimitLess.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            to.LimitEqual.Clear();
            foreach (AttrItem item in from.LimitEqual)
            {
                to.LimitEqual.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            // Successors are passed to ObjectType.Clone<DialogBase> with a null target rather than
            // assigned by reference.
            to.Finish = ObjectType.Clone<DialogBase>(from.Finish, null, autoNew);
            to.UnFinish = ObjectType.Clone<DialogBase>(from.UnFinish, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsDialogAttrLimitBranch(object obj1, object obj2)
        {
            DialogAttrLimitBranch left = (DialogAttrLimitBranch)obj1;
            DialogAttrLimitBranch right = (DialogAttrLimitBranch)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info))
            {
                return false;
            }

            // Counts are checked first so right[i] stays in range. Items are then matched by
            // index, so [a, b] and [b, a] are unequal.
            if (left.LimitGreater.Count != right.LimitGreater.Count)
            {
                return false;
            }
            for (int i = 0; i < left.LimitGreater.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.LimitGreater[i], right.LimitGreater[i]))
                {
                    return false;
                }
            }

            if (left.LimitLess.Count != right.LimitLess.Count)
            {
                return false;
            }
            for (int i = 0; i < left.LimitLess.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.LimitLess[i], right.LimitLess[i]))
                {
                    return false;
                }
            }

            if (left.LimitEqual.Count != right.LimitEqual.Count)
            {
                return false;
            }
            for (int i = 0; i < left.LimitEqual.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.LimitEqual[i], right.LimitEqual[i]))
                {
                    return false;
                }
            }

            // This is reached only when Info and all three lists match. UnFinish is compared only
            // if Finish matches.
            return ObjectType.ObjectEquals(left.Finish, right.Finish)
                && ObjectType.ObjectEquals(left.UnFinish, right.UnFinish);
        }

        public static void ExchangeDialogAttrLimitBranch(object obj, IExchange ex)
        {
            DialogAttrLimitBranch branch = (DialogAttrLimitBranch)obj;
            if (branch == null)
            {
                return;
            }

            // Each field is passed to ex under its node name and replaced by the returned value,
            // which must cast to the field's type. Write tolerates a null list coming back, while
            // Clone and ObjectEquals iterate the lists directly.
            branch.Info = (DialogInfo)ex.Exchange("Info", branch.Info);
            branch.LimitGreater = (List<AttrItem>)ex.Exchange("LimitGreater", branch.LimitGreater);
            branch.LimitLess = (List<AttrItem>)ex.Exchange("LimitLess", branch.LimitLess);
            branch.LimitEqual = (List<AttrItem>)ex.Exchange("LimitEqual", branch.LimitEqual);
            branch.Finish = (DialogBase)ex.Exchange("Finish", branch.Finish);
            branch.UnFinish = (DialogBase)ex.Exchange("UnFinish", branch.UnFinish);
        }
    }
}
