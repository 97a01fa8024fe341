/*
 * Describes a buff: identifiers, texts, a level, two attribute lists, icon and group strings, a
 * BuffType and a Display number, with static routines that read, write, clone, compare and
 * exchange it field by field. Every routine visits the fields in the same declared order, and list
 * elements are handed to the AttrItem and Int2 type infos so their format lives in those
 * formatters. Both lists begin empty, which Read and Clone rely on since they only append.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.BattleModels
{
    public class NormalBuffInfo
	{
		public string Id;
		public int BuffId;
		public string Name;
		public string Desc;
		public int Lv;
		/// <summary>
		/// Starts as an empty list rather than null; Read appends to it directly and Clone clears
		/// it before appending.
		/// </summary>
		public   System.Collections.Generic.List<AttrItem> NormalAttrs = new   System.Collections.Generic.List<AttrItem>();
		/// <summary>
		/// Pairs handled through CoreModelFormatter.Int2TypeInfo in every routine.
		/// </summary>
		public   System.Collections.Generic.List<Int2> AppendAttrs = new   System.Collections.Generic.List<Int2>();
		public string Icon;
		public string SketchIcon;
		public string Group;
		public string Effect;
		public BuffType Type;
		public int Display;

		
		/// <summary>
		/// Scalars come from child nodes named after the fields; each element of an array node is
		/// parsed by its element type info and appended, so an empty array leaves the list empty.
		/// </summary>
		public static object ReadNormalBuffInfo(Melvitor.IDataReader reader)
		{
			NormalBuffInfo value = new NormalBuffInfo();
			value.Id = Melvitor.ObjectType.ReadString(reader.Node("Id"));
			value.BuffId = Melvitor.ObjectType.ReadInt32(reader.Node("BuffId"));
			value.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
			value.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			value.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));
			foreach (var v in  reader.Nodes("NormalAttrs"))
			{
				value.NormalAttrs.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(v));
			}
			foreach (var v in  reader.Nodes("AppendAttrs"))
			{
				value.AppendAttrs.Add((ZalreRen.Models.CoreModels.Int2)ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Read(v));
			}
			value.Icon = Melvitor.ObjectType.ReadString(reader.Node("Icon"));
			value.SketchIcon = Melvitor.ObjectType.ReadString(reader.Node("SketchIcon"));
			value.Group = Melvitor.ObjectType.ReadString(reader.Node("Group"));
			value.Effect = Melvitor.ObjectType.ReadString(reader.Node("Effect"));
			// ReadEnum hands back an object for the given enum type, which is cast back to
			// BuffType.
			value.Type = (ZalreRen.Models.BattleModels.BuffType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.BattleModels.BuffType));
			value.Display = Melvitor.ObjectType.ReadInt32(reader.Node("Display"));
			return value;
		}
		public static void WriteNormalBuffInfo(Melvitor.IDataWriter writer, object value)
		{
			NormalBuffInfo obj = (NormalBuffInfo)value;
			if (obj == null)
				return;
			Melvitor.ObjectType.WriteString(writer.Node("Id"), obj.Id);
			Melvitor.ObjectType.WriteInt32(writer.Node("BuffId"), obj.BuffId);
			Melvitor.ObjectType.WriteString(writer.Node("Name"), obj.Name);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
			Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);
			// A null list is still written as a zero-length array, so the NormalAttrs node is
			// always present and reads back as an empty list rather than null.
			if (obj.NormalAttrs != null)
			{
				// The array writer is sized with the count first, then gets one Item() per
				// element, then Finish; with three attributes it is sized 3 and three Item calls
				// follow.
				var arr = writer.Nodes("NormalAttrs", obj.NormalAttrs.Count);
				foreach (var v in obj.NormalAttrs)
				{
					ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(arr.Item(), v);
				}
				arr.Finish();
			}
			else
			{
				writer.Nodes("NormalAttrs", 0).Finish();
			}
			if (obj.AppendAttrs != null)
			{
				var arr = writer.Nodes("AppendAttrs", obj.AppendAttrs.Count);
				foreach (var v in obj.AppendAttrs)
				{
					ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Write(arr.Item(), v);
				}
				arr.Finish();
			}
			else
			{
				writer.Nodes("AppendAttrs", 0).Finish();
			}
			Melvitor.ObjectType.WriteString(writer.Node("Icon"), obj.Icon);
			Melvitor.ObjectType.WriteString(writer.Node("SketchIcon"), obj.SketchIcon);
			Melvitor.ObjectType.WriteString(writer.Node("Group"), obj.Group);
			Melvitor.ObjectType.WriteString(writer.Node("Effect"), obj.Effect);
			Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
			Melvitor.ObjectType.WriteInt32(writer.Node("Display"), obj.Display);
		}
		/// <summary>
		/// A supplied target is overwritten in place, including its lists, which are cleared before
		/// refilling so no old entries survive. Each element is cloned through its type info with a
		/// null target, so the copy holds new element objects instead of the source's.
		/// </summary>
		public static object CloneNormalBuffInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new NormalBuffInfo();
				else
					return null;
			}
			NormalBuffInfo obj = (NormalBuffInfo)source;
			NormalBuffInfo value = target != null ? (NormalBuffInfo)target : new NormalBuffInfo();
			value.Id = obj.Id;
			value.BuffId = obj.BuffId;
			value.Name = obj.Name;
			value.Desc = obj.Desc;
			value.Lv = obj.Lv;
			value.NormalAttrs.Clear();
			foreach (var v in  obj.NormalAttrs)
			{
				value.NormalAttrs.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(v, null, autoNew));
			}
			value.AppendAttrs.Clear();
			foreach (var v in obj.AppendAttrs)
			{
				value.AppendAttrs.Add((ZalreRen.Models.CoreModels.Int2)ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.Clone(v, null, autoNew));
			}
			value.Icon = obj.Icon;
			value.SketchIcon = obj.SketchIcon;
			value.Group = obj.Group;
			value.Effect = obj.Effect;
			value.Type = obj.Type;
			value.Display = obj.Display;
			return value;
		}
		/// <summary>
		/// Both null is equal and one null is different. Each list must match in count and then
		/// element by element through its type info, in order, so lists holding the same items in a
		/// different order differ. Strings are compared by value.
		/// </summary>
		public static bool ObjectEqualsNormalBuffInfo(object obj1, object obj2)
		{
			NormalBuffInfo o1 = (NormalBuffInfo)obj1;
			NormalBuffInfo o2 = (NormalBuffInfo)obj2;
			if (o1 == null && o2 == null)
				return true;
			if (o1 == null || o2 == null)
				return false;
            if (o1.Id != o2.Id)
                return false;
            if (o1.BuffId != o2.BuffId)
                return false;
            if (o1.Name != o2.Name)
                return false;
            if (o1.Desc != o2.Desc)
                return false;
            if (o1.Lv != o2.Lv)
                return false;
			if (o1.NormalAttrs.Count != o2.NormalAttrs.Count)
				return false;
			for (int i = 0; i < o1.NormalAttrs.Count; i++)
			{
				if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(o1.NormalAttrs[i], o2.NormalAttrs[i])) return false;
			}
			if (o1.AppendAttrs.Count != o2.AppendAttrs.Count)
				return false;
			for (int i = 0; i < o1.AppendAttrs.Count; i++)
			{
				if (!ZalreRen.Models.CoreModels.CoreModelFormatter.Int2TypeInfo.ObjectEquals(o1.AppendAttrs[i], o2.AppendAttrs[i])) return false;
			}
            if (o1.Icon != o2.Icon)
                return false;
            if (o1.SketchIcon != o2.SketchIcon)
                return false;
            if (o1.Group != o2.Group)
                return false;
            if (o1.Effect != o2.Effect)
                return false;
            if (o1.Type != o2.Type)
                return false;
            if (o1.Display != o2.Display)
                return false;
			return true;
		}
		/// <summary>
		/// Each field is replaced by whatever the exchanger returns under its name; the two lists
		/// are swapped as whole objects, not element by element.
		/// </summary>
		public static void ExchangeNormalBuffInfo(object obj, Melvitor.IExchange ex)
		{
			NormalBuffInfo value = (NormalBuffInfo)obj;
			if (value == null)
				return;
            value.Id = (string)ex.Exchange("Id", value.Id);
            value.BuffId = (int)ex.Exchange("BuffId", value.BuffId);
            value.Name = (string)ex.Exchange("Name", value.Name);
            value.Desc = (string)ex.Exchange("Desc", value.Desc);
            value.Lv = (int)ex.Exchange("Lv", value.Lv);
            value.NormalAttrs = (System.Collections.Generic.List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("NormalAttrs", value.NormalAttrs);
            value.AppendAttrs = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.Int2>)ex.Exchange("AppendAttrs", value.AppendAttrs);
            value.Icon = (string)ex.Exchange("Icon", value.Icon);
            value.SketchIcon = (string)ex.Exchange("SketchIcon", value.SketchIcon);
            value.Group = (string)ex.Exchange("Group", value.Group);
            value.Effect = (string)ex.Exchange("Effect", value.Effect);
            value.Type = (ZalreRen.Models.BattleModels.BuffType)ex.Exchange("Type", value.Type);
            value.Display = (int)ex.Exchange("Display", value.Display);
		}
	}
}
