/*
 * Describes a buff as a flat record of strings, ints, two enums, a bool and two lists: one of
 * AttrItem entries from the attribute model and one of plain strings. Static routines read, write,
 * clone, compare and exchange it, each walking the fields in declaration order. Attr entries go
 * through the attribute model's AttrItemTypeInfo, while FlagValue strings are handled directly.
 * Keeping the five routines in step is what lets a written BuffInfo read back equal to the
 * original.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// buffinfo
    ///  	/// </summary>
    public class BuffInfo
    {
        public string Id;
        public string Name;
        public string FloatName;
        public string TriggerFloatTx;
        public string Desc;
        public string Icon;
        public string SketchIcon;
        public string Group;
        public int Lv;
        public int ActEffectId;
        public BuffType Type;
        public int Sustain;
        public int Count;
        public string Effect;
        public bool IsRemove;
        public int cleanCond;
        public string cleanArgs;
        /// <summary>
        /// Starts as an empty list, so Read and Clone can append without a null check.
        /// </summary>
        public List<ZalreRen.Models.AttributeModel.AttrItem> Attr = new List<ZalreRen.Models.AttributeModel.AttrItem>();
        public int IsAbnormal;
        public int IsControl;
        public BuffFlagType FlagType;
        /// <summary>
        /// Like Attr, this starts as an empty list so Read and Clone can add to it directly.
        /// </summary>
        public List<string> FlagValue = new List<string>();

        #region TypeInfo
		/// <summary>
		/// Builds a new instance from named nodes. Scalars use ObjectType readers, enums use
		/// ReadEnum with the enum type, and the two lists are filled by iterating their node sets
		/// and appending.
		/// </summary>
		public static object ReadBuffInfo(IDataReader reader)
		{
			BuffInfo tmp_Value = new BuffInfo();
			tmp_Value.Id = ObjectType.ReadString(reader.Node("Id"));
			tmp_Value.Name = ObjectType.ReadString(reader.Node("Name"));
			tmp_Value.FloatName = ObjectType.ReadString(reader.Node("FloatName"));
			tmp_Value.TriggerFloatTx = ObjectType.ReadString(reader.Node("TriggerFloatTx"));
			tmp_Value.Desc = ObjectType.ReadString(reader.Node("Desc"));
			tmp_Value.Icon = ObjectType.ReadString(reader.Node("Icon"));
			tmp_Value.SketchIcon = ObjectType.ReadString(reader.Node("SketchIcon"));
			tmp_Value.Group = ObjectType.ReadString(reader.Node("Group"));
			tmp_Value.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
			tmp_Value.ActEffectId = ObjectType.ReadInt32(reader.Node("ActEffectId"));
			// ReadEnum is given the enum type and returns an object, so the cast back to BuffType
			// is needed to store it.
			tmp_Value.Type = (BuffType)ObjectType.ReadEnum(reader.Node("Type"), typeof(BuffType));
			tmp_Value.Sustain = ObjectType.ReadInt32(reader.Node("Sustain"));
			tmp_Value.Count = ObjectType.ReadInt32(reader.Node("Count"));
			tmp_Value.Effect = ObjectType.ReadString(reader.Node("Effect"));
			tmp_Value.IsRemove = ObjectType.ReadBoolean(reader.Node("IsRemove"));
			tmp_Value.cleanCond = ObjectType.ReadInt32(reader.Node("cleanCond"));
			tmp_Value.cleanArgs = ObjectType.ReadString(reader.Node("cleanArgs"));
			// Each Attr node is decoded by AttrItemTypeInfo; this loop only appends the results in
			// node order.
			foreach (var tmp_Node in reader.Nodes("Attr"))
			{
				tmp_Value.Attr.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(tmp_Node));
			}
			tmp_Value.IsAbnormal = ObjectType.ReadInt32(reader.Node("IsAbnormal"));
			tmp_Value.IsControl = ObjectType.ReadInt32(reader.Node("IsControl"));
			tmp_Value.FlagType = (BuffFlagType)ObjectType.ReadEnum(reader.Node("FlagType"), typeof(BuffFlagType));
			foreach (var tmp_Node in reader.Nodes("FlagValue"))
			{
				tmp_Value.FlagValue.Add(ObjectType.ReadString(tmp_Node));
			}
			return tmp_Value;
		}
		/// <summary>
		/// Mirrors ReadBuffInfo node for node. A null value writes nothing at all, not even empty
		/// list nodes.
		/// </summary>
		public static void WriteBuffInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (BuffInfo)value;
			if (tmp_Value == null) return;
			ObjectType.WriteString(writer.Node("Id"), tmp_Value.Id);
			ObjectType.WriteString(writer.Node("Name"), tmp_Value.Name);
			ObjectType.WriteString(writer.Node("FloatName"), tmp_Value.FloatName);
			ObjectType.WriteString(writer.Node("TriggerFloatTx"), tmp_Value.TriggerFloatTx);
			ObjectType.WriteString(writer.Node("Desc"), tmp_Value.Desc);
			ObjectType.WriteString(writer.Node("Icon"), tmp_Value.Icon);
			ObjectType.WriteString(writer.Node("SketchIcon"), tmp_Value.SketchIcon);
			ObjectType.WriteString(writer.Node("Group"), tmp_Value.Group);
			ObjectType.WriteInt32(writer.Node("Lv"), tmp_Value.Lv);
			ObjectType.WriteInt32(writer.Node("ActEffectId"), tmp_Value.ActEffectId);
			ObjectType.WriteEnum(writer.Node("Type"), tmp_Value.Type);
			ObjectType.WriteInt32(writer.Node("Sustain"), tmp_Value.Sustain);
			ObjectType.WriteInt32(writer.Node("Count"), tmp_Value.Count);
			ObjectType.WriteString(writer.Node("Effect"), tmp_Value.Effect);
			ObjectType.WriteBoolean(writer.Node("IsRemove"), tmp_Value.IsRemove);
			ObjectType.WriteInt32(writer.Node("cleanCond"), tmp_Value.cleanCond);
			ObjectType.WriteString(writer.Node("cleanArgs"), tmp_Value.cleanArgs);
			// A null list is written as zero items and reads back as an empty Attr list. A list of
			// three items declares count 3 and makes three Item calls before Finish.
			if (tmp_Value.Attr != null)
			{
				var tmp_Nodes = writer.Nodes("Attr", tmp_Value.Attr.Count);
				foreach (var tmp_Node in tmp_Value.Attr)
				{
					ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(tmp_Nodes.Item(), tmp_Node);
				}
                tmp_Nodes.Finish();
			}
			else
			{
				writer.Nodes("Attr", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("IsAbnormal"), tmp_Value.IsAbnormal);
			ObjectType.WriteInt32(writer.Node("IsControl"), tmp_Value.IsControl);
			ObjectType.WriteEnum(writer.Node("FlagType"), tmp_Value.FlagType);
			// Strings are written directly with ObjectType.WriteString, using the same
			// null-as-empty handling as Attr.
			if (tmp_Value.FlagValue != null)
			{
				var tmp_Nodes = writer.Nodes("FlagValue", tmp_Value.FlagValue.Count);
				foreach (var tmp_Node in tmp_Value.FlagValue)
				{
					ObjectType.WriteString(tmp_Nodes.Item(), tmp_Node);
				}
                tmp_Nodes.Finish();
			}
			else
			{
				writer.Nodes("FlagValue", 0).Finish();
			}
		}
        /// <summary>
        /// A null source returns a blank instance when autoNew is true, and null otherwise. With an
        /// existing target, every field is overwritten in place and both lists are cleared before
        /// refilling, so the target ends up holding exactly the source's contents.
        /// </summary>
        public static object CloneBuffInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new BuffInfo() : null;
			}

			BuffInfo sourceValue = (BuffInfo)source;
			BuffInfo targetValue = target != null ? (BuffInfo)target : new BuffInfo();
			targetValue.Id = sourceValue.Id;
			targetValue.Name = sourceValue.Name;
			targetValue.FloatName = sourceValue.FloatName;
			targetValue.TriggerFloatTx = sourceValue.TriggerFloatTx;
			targetValue.Desc = sourceValue.Desc;
			targetValue.Icon = sourceValue.Icon;
			targetValue.SketchIcon = sourceValue.SketchIcon;
			targetValue.Group = sourceValue.Group;
			targetValue.Lv = sourceValue.Lv;
			targetValue.ActEffectId = sourceValue.ActEffectId;
			targetValue.Type = sourceValue.Type;
			targetValue.Sustain = sourceValue.Sustain;
			targetValue.Count = sourceValue.Count;
			targetValue.Effect = sourceValue.Effect;
			targetValue.IsRemove = sourceValue.IsRemove;
			targetValue.cleanCond = sourceValue.cleanCond;
			targetValue.cleanArgs = sourceValue.cleanArgs;
			// Each AttrItem is cloned with a null target, so the copy gets its own AttrItem
			// objects and changes to them do not reach the source.
			targetValue.Attr.Clear();
			foreach (var tmp_Node in sourceValue.Attr)
			{
				targetValue.Attr.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(tmp_Node, null, autoNew));
			}
			targetValue.IsAbnormal = sourceValue.IsAbnormal;
			targetValue.IsControl = sourceValue.IsControl;
			targetValue.FlagType = sourceValue.FlagType;
			targetValue.FlagValue.Clear();
			// Strings are immutable, so copying the references gives an independent list without
			// cloning the elements.
			foreach (var tmp_Node in sourceValue.FlagValue)
			{
				targetValue.FlagValue.Add(tmp_Node);
			}

			return targetValue;		}

		/// <summary>
		/// Both null counts as equal and exactly one null as unequal. Otherwise fields are compared
		/// in declaration order, and the first difference returns false.
		/// </summary>
		public static bool ObjectEqualsBuffInfo(object obj1, object obj2)
		{
			BuffInfo tmpObj1 = (BuffInfo)obj1;
			BuffInfo tmpObj2 = (BuffInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			// String != compares contents, not references.
			if (tmpObj1.Id != tmpObj2.Id) return false;
			if (tmpObj1.Name != tmpObj2.Name) return false;
			if (tmpObj1.FloatName != tmpObj2.FloatName) return false;
			if (tmpObj1.TriggerFloatTx != tmpObj2.TriggerFloatTx) return false;
			if (tmpObj1.Desc != tmpObj2.Desc) return false;
			if (tmpObj1.Icon != tmpObj2.Icon) return false;
			if (tmpObj1.SketchIcon != tmpObj2.SketchIcon) return false;
			if (tmpObj1.Group != tmpObj2.Group) return false;
			if (tmpObj1.Lv != tmpObj2.Lv) return false;
			if (tmpObj1.ActEffectId != tmpObj2.ActEffectId) return false;
			if (tmpObj1.Type != tmpObj2.Type) return false;
			if (tmpObj1.Sustain != tmpObj2.Sustain) return false;
			if (tmpObj1.Count != tmpObj2.Count) return false;
			if (tmpObj1.Effect != tmpObj2.Effect) return false;
			if (tmpObj1.IsRemove != tmpObj2.IsRemove) return false;
			if (tmpObj1.cleanCond != tmpObj2.cleanCond) return false;
			if (tmpObj1.cleanArgs != tmpObj2.cleanArgs) return false;
			// Lists must match in length and item by item in order, so the same AttrItems in a
			// different order are unequal.
			if (tmpObj1.Attr.Count != tmpObj2.Attr.Count) return false;
			for(int i4 = 0; i4 < tmpObj1.Attr.Count; i4++)
			{
				if(!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals( tmpObj1.Attr[i4],tmpObj2.Attr[i4])) return false;
			}
			if (tmpObj1.IsAbnormal != tmpObj2.IsAbnormal) return false;
			if (tmpObj1.IsControl != tmpObj2.IsControl) return false;
			if (tmpObj1.FlagType != tmpObj2.FlagType) return false;
			if (tmpObj1.FlagValue.Count != tmpObj2.FlagValue.Count) return false;
			for(int i3 = 0; i3 < tmpObj1.FlagValue.Count; i3++)
			{
				if(tmpObj1.FlagValue[i3] != tmpObj2.FlagValue[i3]) return false;
			}
			return true;
		}
        /// <summary>
        /// Each field is replaced by the value Exchange returns for its name, and each cast
        /// requires that value to have the field's exact type. The lists are replaced as whole
        /// objects, not merged.
        /// </summary>
        public static void ExchangeBuffInfo(object obj, IExchange ex)
		{
			BuffInfo tmp_Value = (BuffInfo)obj;
			if (tmp_Value == null) return;
			tmp_Value.Id = (string)ex.Exchange("Id", tmp_Value.Id);
			tmp_Value.Name = (string)ex.Exchange("Name", tmp_Value.Name);
			tmp_Value.FloatName = (string)ex.Exchange("FloatName", tmp_Value.FloatName);
			tmp_Value.TriggerFloatTx = (string)ex.Exchange("TriggerFloatTx", tmp_Value.TriggerFloatTx);
			tmp_Value.Desc = (string)ex.Exchange("Desc", tmp_Value.Desc);
			tmp_Value.Icon = (string)ex.Exchange("Icon", tmp_Value.Icon);
			tmp_Value.SketchIcon = (string)ex.Exchange("SketchIcon", tmp_Value.SketchIcon);
			tmp_Value.Group = (string)ex.Exchange("Group", tmp_Value.Group);
			tmp_Value.Lv = (int)ex.Exchange("Lv", tmp_Value.Lv);
			tmp_Value.ActEffectId = (int)ex.Exchange("ActEffectId", tmp_Value.ActEffectId);
			tmp_Value.Type = (BuffType)ex.Exchange("Type", tmp_Value.Type);
			tmp_Value.Sustain = (int)ex.Exchange("Sustain", tmp_Value.Sustain);
			tmp_Value.Count = (int)ex.Exchange("Count", tmp_Value.Count);
			tmp_Value.Effect = (string)ex.Exchange("Effect", tmp_Value.Effect);
			tmp_Value.IsRemove = (bool)ex.Exchange("IsRemove", tmp_Value.IsRemove);
			tmp_Value.cleanCond = (int)ex.Exchange("cleanCond", tmp_Value.cleanCond);
			tmp_Value.cleanArgs = (string)ex.Exchange("cleanArgs", tmp_Value.cleanArgs);
			tmp_Value.Attr = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("Attr", tmp_Value.Attr);
			tmp_Value.IsAbnormal = (int)ex.Exchange("IsAbnormal", tmp_Value.IsAbnormal);
			tmp_Value.IsControl = (int)ex.Exchange("IsControl", tmp_Value.IsControl);
			tmp_Value.FlagType = (BuffFlagType)ex.Exchange("FlagType", tmp_Value.FlagType);
			tmp_Value.FlagValue = (List<string>)ex.Exchange("FlagValue", tmp_Value.FlagValue);
		}
		#endregion TypeInfo
	}



}
