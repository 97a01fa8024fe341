/*
 * Holds one guide tip: its kind, an alignment code, a list of integers for its area and a text.
 * Five static routines read it from an IDataReader, write it to an IDataWriter, copy it into
 * another instance, compare two instances field by field and pass each field through an IExchange.
 * Every routine takes or returns object and casts inside, so a caller must pass a GuideTipInfo or
 * null; any other type throws InvalidCastException at the cast. Read, Write and Exchange use the
 * same field order and node names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.ViewModels
{
	public partial class GuideTipInfo
	{
		public GuideTipType Type;
        /// <summary>
        /// 对齐方式, 0：左上，1：上，2：右上，3：左，4：中，5：右，6：左下，7：下，8：右下
        /// </summary>
		public Int32 Alignment;
        /// <summary>
        /// 区域
        /// </summary>
		public List<Int32> Rect = new List<Int32>();
        /// <summary>
        /// 提示
        /// </summary>
		public String Desc;


        public static object ReadGuideTipInfo(IDataReader reader)
        {
            GuideTipInfo instance = new GuideTipInfo();
            instance.Type = (GuideTipType)ObjectType.ReadEnum(reader.Node("Type"), typeof(GuideTipType));
            instance.Alignment = (Int32)ObjectType.ReadInt32(reader.Node("Alignment"));
            // Each child node under Rect becomes one element, in document order. With no children,
            // Rect stays the empty list from its initializer and is never null.
            foreach(var itemReader in reader.Nodes("Rect"))
			{
				instance.Rect.Add((Int32)ObjectType.ReadInt32(itemReader));
			}
            instance.Desc = (String)ObjectType.ReadString(reader.Node("Desc"));

            return instance;
        }

        public static void WriteGuideTipInfo(IDataWriter writer, object value)
        {
            GuideTipInfo instance = (GuideTipInfo)value;
            // A null value writes nothing, not even the Type node.
            if (instance == null)
                return;

            ObjectType.WriteEnum(writer.Node("Type"), instance.Type);
            ObjectType.WriteInt32(writer.Node("Alignment"), instance.Alignment);
            if(instance.Rect != null)
            {
                // The item count is given up front. For example, a Rect of {10, 20, 30, 40} opens
                // a four-item array, gets four Item() writes, and Finish closes it.
                var arrayWriter = writer.Nodes("Rect", instance.Rect.Count);
                foreach(var item in instance.Rect)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null Rect is still written as an array of zero items, so reading it back gives
                // an empty list rather than null.
                writer.Nodes("Rect", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("Desc"), instance.Desc);
        }

        public static object CloneGuideTipInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GuideTipInfo() : null;
            }

            GuideTipInfo s = (GuideTipInfo)source;
            GuideTipInfo t = target != null ? (GuideTipInfo)target : new GuideTipInfo();

            t.Type = s.Type;
            t.Alignment = s.Alignment;
            // Clearing first stops a reused target from keeping its old entries. A target Rect of
            // {1, 2, 3} with a source of {5, 6} ends as {5, 6}, in a list separate from the
            // source's.
            t.Rect.Clear();
            foreach (var item in s.Rect)
            {
                t.Rect.Add(item);
            }
            t.Desc = s.Desc;

            return t;
        }

        public static bool ObjectEqualsGuideTipInfo(object obj1, object obj2)
        {
            GuideTipInfo x = (GuideTipInfo)obj1;
            GuideTipInfo y = (GuideTipInfo)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            if (x.Type != y.Type) return false;
            if (x.Alignment != y.Alignment) return false;
            // Rect is compared by length and then position by position, so {1, 2} and {2, 1} are
            // unequal.
            if (x.Rect.Count != y.Rect.Count) return false;
            for(int i = 0; i < x.Rect.Count; i++)
            {
                if (x.Rect[i] != y.Rect[i]) return false;
            }
            // String != compares contents, so two distinct string objects with the same text count
            // as equal.
            if (x.Desc != y.Desc) return false;

            return true;
        }

        public static void ExchangeGuideTipInfo(object obj, IExchange ex)
        {
            GuideTipInfo instance = (GuideTipInfo)obj;
            if (instance == null)
                return;

            instance.Type = (GuideTipType)ex.Exchange("Type", instance.Type);
            instance.Alignment = (Int32)ex.Exchange("Alignment", instance.Alignment);
            // The list object itself goes through Exchange, not its elements, and whatever comes
            // back replaces Rect.
            instance.Rect = (List<Int32>)ex.Exchange("Rect", instance.Rect);
            instance.Desc = (String)ex.Exchange("Desc", instance.Desc);

        }


	}
}
