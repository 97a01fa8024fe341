/*
 * Holds three lists of AttrItem entries (X_Count, O_Count, OO_Count), a RoleId string, an
 * AddMatrix and an int NumRid. It also supplies the static hooks a formatter uses to read the
 * object from an IDataReader, write it to an IDataWriter, clone it, compare it and exchange it
 * field by field. Each hook walks the fields in the same order. AttrItem and AddMatrix values go
 * to AttributeModelFormatter.AttrItemTypeInfo and RefineEffectModelFormatter.AddMatrixTypeInfo
 * instead of being handled here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen.Models.CoreModels
{
    public  class TakingDrugs
    {
		public string RoleId;
		/// <summary>
		/// Starts empty, so ReadTakingDrugs and CloneTakingDrugs can append to it directly; O_Count
		/// and OO_Count work the same way.
		/// </summary>
		public List<AttrItem> X_Count=new List<AttrItem>();
		public List<AttrItem> O_Count = new List<AttrItem>();
		public List<AttrItem> OO_Count=new List<AttrItem>();
		public AddMatrix Matrix;
		public int NumRid;
		public static object ReadTakingDrugs(IDataReader reader)
		{
			TakingDrugs obj = new TakingDrugs();
			// Each child node under the list's name becomes one AttrItem, appended in reader
			// order; with no child nodes the list stays empty.
			foreach (var childReader in reader.Nodes("X_Count"))
			{
				obj.X_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(childReader));
			}
			foreach (var childReader in reader.Nodes("O_Count"))
			{
				obj.O_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(childReader));
			}
			foreach (var childReader in reader.Nodes("OO_Count"))
			{
				obj.OO_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(childReader));
			}
			obj.RoleId = ObjectType.ReadString(reader.Node("RoleId"));
			obj.Matrix = (AddMatrix)RefineEffectModelFormatter.AddMatrixTypeInfo.Read(reader.Node("Matrix"));
			obj.NumRid = ObjectType.ReadInt32(reader.Node("NumRid"));
			return obj;
		}
		public static void WriteTakingDrugs(IDataWriter writer, object value)
		{
			var obj = (TakingDrugs)value;
			if (obj == null)
			{
				return;
			}
			// A null list is still written, as a node with a count of 0, so the output carries the
			// name with zero items either way; O_Count and OO_Count do the same.
			if(obj.X_Count!=null)
			{
				var childWriter = writer.Nodes("X_Count", obj.X_Count.Count);
				foreach (AttrItem item in obj.X_Count)
				{
					AttributeModelFormatter.AttrItemTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("X_Count", 0).Finish();
			}
			if(obj.O_Count!=null)
			{
				var childWriter = writer.Nodes("O_Count", obj.O_Count.Count);
				foreach (AttrItem item in obj.O_Count)
				{
					AttributeModelFormatter.AttrItemTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("O_Count", 0).Finish();
			}
			if(obj.OO_Count!=null)
			{
				var childWriter = writer.Nodes("OO_Count", obj.OO_Count.Count);
				foreach (AttrItem item in obj.OO_Count)
				{
					AttributeModelFormatter.AttrItemTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("OO_Count", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("RoleId"), obj.RoleId);
			RefineEffectModelFormatter.AddMatrixTypeInfo.Write(writer.Node("Matrix"), obj.Matrix);
			ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
		}
		public static object CloneTakingDrugs(object source, object target, bool autoNew)
		{
			if (source==null)
			{
				if (autoNew)
				{
					return new TakingDrugs();
				}
				return null;
			}
			var s = (TakingDrugs)source;
			var t = target != null ? (TakingDrugs)target : new TakingDrugs();
			// The target's lists are cleared before they are refilled, so when an existing target
			// is passed in, its old entries do not remain beside the copied ones.
			t.X_Count.Clear();
			foreach (AttrItem item in s.X_Count)
			{
				// Each item is handed to AttrItemTypeInfo.Clone with a null target and the
				// caller's autoNew, and whatever that returns is added.
				t.X_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			t.O_Count.Clear();
			foreach (AttrItem item in s.O_Count)
			{
				t.O_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			t.OO_Count.Clear();
			foreach (AttrItem item in s.OO_Count)
			{
				t.OO_Count.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			t.RoleId = s.RoleId;
			t.Matrix = (AddMatrix)RefineEffectModelFormatter.AddMatrixTypeInfo.Clone(s.Matrix, null, autoNew);
			t.NumRid = s.NumRid;
			return t;
		}
		public static bool ObjectEqualsTakingDrugs(object obj1, object obj2)
		{
			var s = (TakingDrugs)obj1;
			var d = (TakingDrugs)obj2;
			
            if (s == null && d == null)
            {
                return true;
            }
            if (s == null || d == null)
            {
                return false;
            }
			// Two lists match only if they have the same length and equal items at each index, so
			// the same items in another order compare unequal.
			if(s.X_Count.Count!=d.X_Count.Count)return false;
			for (int i = 0; i < s.X_Count.Count; i++)
			{
				if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(s.X_Count[i], d.X_Count[i])) return false;
			}
			if(s.O_Count.Count!=d.O_Count.Count)return false;
			for (int i = 0; i < s.O_Count.Count; i++)
			{
				if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(s.O_Count[i], d.O_Count[i])) return false;
			}
			if(s.OO_Count.Count!=d.OO_Count.Count)return false;
			for (int i = 0; i < s.OO_Count.Count; i++)
			{
				if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(s.OO_Count[i], d.OO_Count[i])) return false;
			}if(s.RoleId!=d.RoleId) return false;
			if (!RefineEffectModelFormatter.AddMatrixTypeInfo.ObjectEquals(s.Matrix, d.Matrix)) return false;
			if(s.NumRid!=d.NumRid) return false;
			return true;
		}
		public static void ExchangeTakingDrugs(object obj, IExchange ex)
		{
			var s = (TakingDrugs)obj;
			if(s==null) return;
			// Each field is replaced by what ex.Exchange returns for its name, given the current
			// value; the cast requires the returned object to be of the field's type.
			s.X_Count = (List<AttrItem>)ex.Exchange("X_Count", s.X_Count);
			s.O_Count = (List<AttrItem>)ex.Exchange("O_Count", s.O_Count);
			s.OO_Count = (List<AttrItem>)ex.Exchange("OO_Count", s.OO_Count);
			s.RoleId = (string)ex.Exchange("RoleId", s.RoleId);
			s.Matrix = (AddMatrix)ex.Exchange("Matrix", s.Matrix);
			s.NumRid = (int)ex.Exchange("NumRid", s.NumRid);
		}
	}
}
