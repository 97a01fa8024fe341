/*
 * Pairs an ImpactType with a list of AttrItem values and gives the data framework static methods
 * to read, write, clone, compare and exchange it by field name. Clone, compare and write all treat
 * a null Attr list as empty, so an instance with a null list round-trips and compares like one
 * with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
    public class ImpactEffectInfo
    {
        public ImpactType Type;
        public List<AttrItem> Attr = new List<AttrItem>(); 

        public static object ReadImpactEffectInfo(Melvitor.IDataReader reader)
        {
            var info = new ImpactEffectInfo();
            // Type is read with ReadEnum and cast through object to ImpactType; Attr items are
            // appended in stored order.
            info.Type = (ImpactType)(object)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ImpactType));
            foreach (Melvitor.IDataReader node in reader.Nodes("Attr"))
            {
                info.Attr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            return info;
        }

        /// <summary>
        /// A null value writes nothing, and a null Attr list is written as an empty array.
        /// </summary>
        public static void WriteImpactEffectInfo(Melvitor.IDataWriter writer, object value)
        {
            var info = (ImpactEffectInfo)value;
            if (info == null) { return; }
            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), info.Type);
            if (info.Attr != null)
            {
                Melvitor.IDataArrayWriter attrsWriter = writer.Nodes("Attr", info.Attr.Count);
                foreach (var attr in info.Attr)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(attrsWriter.Item(), attr);
                }
                attrsWriter.Finish();
            }
            else
            {
                writer.Nodes("Attr", 0).Finish();
            }
        }

        /// <summary>
        /// The target's list is created if needed, cleared and refilled. Each item is cloned
        /// through AttrItemTypeInfo.Clone with no target, and a null source list leaves the target
        /// list empty.
        /// </summary>
        public static object CloneImpactEffectInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ImpactEffectInfo() : null;
            }
            var from = (ImpactEffectInfo)source;
            var to = target != null ? (ImpactEffectInfo)target : new ImpactEffectInfo();
            to.Type = from.Type;
            if (to.Attr == null) { to.Attr = new List<AttrItem>(); }
            to.Attr.Clear();
            foreach (var attr in from.Attr ?? new List<AttrItem>())
            {
                to.Attr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(attr, null, autoNew));
            }
            return to;
        }

        public static bool ObjectEqualsImpactEffectInfo(object obj1, object obj2)
        {
            var left = (ImpactEffectInfo)obj1;
            var right = (ImpactEffectInfo)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            if (left.Type != right.Type) { return false; }
            // A null list counts as length 0, so null and empty compare equal. When the counts
            // match and are above zero, both lists are non-null, and the items are compared in
            // order.
            int leftCount = left.Attr != null ? left.Attr.Count : 0;
            int rightCount = right.Attr != null ? right.Attr.Count : 0;
            if (leftCount != rightCount) { return false; }
            for (int i = 0; i < leftCount; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.Attr[i], right.Attr[i])) { return false; }
            }
            return true;
        }

        public static void ExchangeImpactEffectInfo(object obj, Melvitor.IExchange ex)
        {
            var info = (ImpactEffectInfo)obj;
            if (info == null) { return; }
            info.Type = (ImpactType)ex.Exchange("Type", info.Type);
            info.Attr = (List<AttrItem>)ex.Exchange("Attr", info.Attr);
        }
    }
}
