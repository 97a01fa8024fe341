/*
 * Holds the data for one skill effect and converts it to and from a node-based data format. The
 * fields cover identifiers, action numbers, an effect type with string arguments, three general
 * and three attribute condition slots, attribute items, targeting data and two action ids. The two
 * condition getters fold the numbered slots into lists, built on the first call and cached. The
 * static methods in the Generation region read, write, clone, compare and exchange every field,
 * and each one visits the fields in the same order. Nested items are handed to the formatter type
 * infos of their own types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Plain data holder. Every list field starts out empty rather than null, so the Read, Clone
    /// and equality code can call Add, Clear and Count on it directly.
    /// </summary>
    public class SkillEffectInfo
    {
        public string Id;
        public string GroupId;

        public int ActSort;
        public int ActPoint;
        public int ActType;

        public int EffectType;
        /// <summary>
        /// String arguments for EffectType, kept in the order they are read.
        /// </summary>
        public List<string> EffArgs = new List<string>();

        /// <summary>
        /// First general condition slot, paired with condArgs. A value of 0 or below leaves the
        /// slot out of GetEffectConditionList.
        /// </summary>
        public int cond;
        public List<string> condArgs = new List<string>();
        
        /// <summary>
        /// Second general condition slot, paired with condArgs1. It uses the same rule that values
        /// above 0 count.
        /// </summary>
        public int cond1;
        public List<string> condArgs1 = new List<string>();
        
        /// <summary>
        /// Third general condition slot, paired with condArgs2.
        /// </summary>
        public int cond2;
        public List<string> condArgs2 = new List<string>();

        /// <summary>
        /// First attribute condition slot, paired with AttrCondArgs. It is kept apart from the
        /// general slots and listed by GetEffectAttrConditionList.
        /// </summary>
        public int AttrCond;
        public List<string> AttrCondArgs = new List<string>();

        /// <summary>
        /// Second attribute condition slot, paired with AttrCondArgs1.
        /// </summary>
        public int AttrCond1;
        public List<string> AttrCondArgs1 = new List<string>();

        /// <summary>
        /// Third attribute condition slot, paired with AttrCondArgs2.
        /// </summary>
        public int AttrCond2;
        public List<string> AttrCondArgs2 = new List<string>();

        /// <summary>
        /// Attribute items. Reading, writing, cloning and comparing them are all passed to
        /// AttributeModelFormatter.AttrItemTypeInfo.
        /// </summary>
        public List<AttrItem> Attr = new List<AttrItem>();

        public int AtkTargetCount;
        public bool goOn;
        public int TargetType;
        /// <summary>
        /// Weighted target entries, handled through BattleModelFormatter.TargetWeightTypeInfo.
        /// </summary>
        public List<TargetWeight> Target = new List<TargetWeight>();
        public int FriendorFoe;
        /// <summary>
        /// Target scope entries, handled through BattleModelFormatter.TargetScopeTypeInfo.
        /// </summary>
        public List<TargetScope> TargetScope = new List<TargetScope>();

        //效果Id
        public string ActionID;
        //被击Id
        public string BeAtkActionID;

        /// <summary>
        /// Cache for GetEffectConditionList. It is null until the first call, and nothing in this
        /// class sets it back to null.
        /// </summary>
        private List<ConditionInfo> _conditions;
		/// <summary>
		/// Builds the condition list once and returns the same instance on every later call. Only
		/// slots whose code is greater than 0 are added, in the order cond, cond1, cond2. For
		/// example, cond = 0, cond1 = 5 and cond2 = 3 give two entries: 5 with condArgs1, then 3
		/// with condArgs2. Changes made to the slot fields after the first call are not reflected.
		/// That includes changes made by Clone or Exchange.
		/// </summary>
		public List<ConditionInfo> GetEffectConditionList()
		{
            if (_conditions == null)
            {
                _conditions = new List<ConditionInfo>();

                // Zero and negative codes both count as an empty slot, so they are skipped here.
                if (cond > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = cond;
                    // The field's list object is assigned to the entry rather than a new list
                    // being built.
                    info.condArgs = condArgs;
                    _conditions.Add(info);
                }

                if (cond1 > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = cond1;
                    info.condArgs = condArgs1;
                    _conditions.Add(info);
                }

                if (cond2 > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = cond2;
                    info.condArgs = condArgs2;
                    _conditions.Add(info);
                }
            }
            return _conditions;
        }
        /// <summary>
        /// True when at least one general slot is above 0. Calling it also fills the cache if the
        /// list has not been built yet.
        /// </summary>
        public bool IsCondition()
        {
            return GetEffectConditionList().Count > 0;
        }

        /// <summary>
        /// Cache for GetEffectAttrConditionList, with the same lifetime as _conditions.
        /// </summary>
        private List<ConditionInfo> _attrConditions;
        /// <summary>
        /// Builds the list from AttrCond, AttrCond1 and AttrCond2, in that order. Like the general
        /// list, it keeps only codes above 0 and caches the result from the first call.
        /// </summary>
        public List<ConditionInfo> GetEffectAttrConditionList()
        {
            if (_attrConditions == null)
            {
                _attrConditions = new List<ConditionInfo>();

                if (AttrCond > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = AttrCond;
                    info.condArgs = AttrCondArgs;
                    _attrConditions.Add(info);
                }

                if (AttrCond1 > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = AttrCond1;
                    info.condArgs = AttrCondArgs1;
                    _attrConditions.Add(info);
                }

                if (AttrCond2 > 0)
                {
                    var info = new ConditionInfo();
                    info.cond = AttrCond2;
                    info.condArgs = AttrCondArgs2;
                    _attrConditions.Add(info);
                }
            }
            return _attrConditions;
        }
        /// <summary>
        /// True when at least one attribute slot is above 0, for example AttrCond = 0 and AttrCond2
        /// = 7. It fills the attribute cache on first use.
        /// </summary>
        public bool IsAttrCondition()
        {
            return GetEffectAttrConditionList().Count > 0;
        }


		#region Generation

		/// <summary>
		/// Builds a new instance from reader, looking up each field by its node name. Scalars come
		/// from ObjectType readers. Each list is filled by appending every node under its name to
		/// the empty list the constructor already made. The result is returned as object, matching
		/// the signature shared with the other generated methods.
		/// </summary>
		public static object ReadSkillEffectInfo(IDataReader reader)
		{
			SkillEffectInfo objValue = new SkillEffectInfo();
			objValue.Id = ObjectType.ReadString(reader.Node("Id"));
			objValue.GroupId = ObjectType.ReadString(reader.Node("GroupId"));
			objValue.ActSort = ObjectType.ReadInt32(reader.Node("ActSort"));
			objValue.ActPoint = ObjectType.ReadInt32(reader.Node("ActPoint"));
			objValue.ActType = ObjectType.ReadInt32(reader.Node("ActType"));
			objValue.EffectType = ObjectType.ReadInt32(reader.Node("EffectType"));
			// Nodes(name) gives every element of a repeated field. If the field has no elements,
			// the list stays empty.
			foreach (var item in reader.Nodes("EffArgs"))
			{
				objValue.EffArgs.Add(ObjectType.ReadString(item));
			}
			objValue.cond = ObjectType.ReadInt32(reader.Node("cond"));
			foreach (var item in reader.Nodes("condArgs"))
			{
				objValue.condArgs.Add(ObjectType.ReadString(item));
			}
			objValue.cond1 = ObjectType.ReadInt32(reader.Node("cond1"));
			foreach (var item in reader.Nodes("condArgs1"))
			{
				objValue.condArgs1.Add(ObjectType.ReadString(item));
			}
			objValue.cond2 = ObjectType.ReadInt32(reader.Node("cond2"));
			foreach (var item in reader.Nodes("condArgs2"))
			{
				objValue.condArgs2.Add(ObjectType.ReadString(item));
			}
			objValue.AttrCond = ObjectType.ReadInt32(reader.Node("AttrCond"));
			foreach (var item in reader.Nodes("AttrCondArgs"))
			{
				objValue.AttrCondArgs.Add(ObjectType.ReadString(item));
			}
			objValue.AttrCond1 = ObjectType.ReadInt32(reader.Node("AttrCond1"));
			foreach (var item in reader.Nodes("AttrCondArgs1"))
			{
				objValue.AttrCondArgs1.Add(ObjectType.ReadString(item));
			}
			objValue.AttrCond2 = ObjectType.ReadInt32(reader.Node("AttrCond2"));
			foreach (var item in reader.Nodes("AttrCondArgs2"))
			{
				objValue.AttrCondArgs2.Add(ObjectType.ReadString(item));
			}
			foreach (var item in reader.Nodes("Attr"))
			{
				// Each attribute element is decoded by the attribute formatter and then cast back
				// to AttrItem.
				objValue.Attr.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item));
			}
			objValue.AtkTargetCount = ObjectType.ReadInt32(reader.Node("AtkTargetCount"));
			objValue.goOn = ObjectType.ReadBoolean(reader.Node("goOn"));
			objValue.TargetType = ObjectType.ReadInt32(reader.Node("TargetType"));
			foreach (var item in reader.Nodes("Target"))
			{
				// Target and TargetScope elements are decoded the same way, by the battle model
				// formatter.
				objValue.Target.Add((TargetWeight)BattleModelFormatter.TargetWeightTypeInfo.Read(item));
			}
			objValue.FriendorFoe = ObjectType.ReadInt32(reader.Node("FriendorFoe"));
			foreach (var item in reader.Nodes("TargetScope"))
			{
				objValue.TargetScope.Add((TargetScope)BattleModelFormatter.TargetScopeTypeInfo.Read(item));
			}
			objValue.ActionID = ObjectType.ReadString(reader.Node("ActionID"));
			objValue.BeAtkActionID = ObjectType.ReadString(reader.Node("BeAtkActionID"));
			return objValue;
		}

		/// <summary>
		/// Writes every field under the same node names, and in the same order, that
		/// ReadSkillEffectInfo reads them. A null value returns at once without writing anything.
		/// The bare brace blocks only group single statements and have no effect on behaviour.
		/// </summary>
		public static void WriteSkillEffectInfo(IDataWriter writer, object value)
		{
			SkillEffectInfo objValue = (SkillEffectInfo)value;
			if (objValue == null)
			{
				return;
			}
			{
				ObjectType.WriteString(writer.Node("Id"), objValue.Id);
			}
			{
				ObjectType.WriteString(writer.Node("GroupId"), objValue.GroupId);
			}
			{
				ObjectType.WriteInt32(writer.Node("ActSort"), objValue.ActSort);
			}
			{
				ObjectType.WriteInt32(writer.Node("ActPoint"), objValue.ActPoint);
			}
			{
				ObjectType.WriteInt32(writer.Node("ActType"), objValue.ActType);
			}
			{
				ObjectType.WriteInt32(writer.Node("EffectType"), objValue.EffectType);
			}
			// Each list is written as an array node: first the element count, then one Item per
			// element, then Finish. A null list is still written, as an array of count 0, so the
			// field's node is present either way.
			if (objValue.EffArgs != null)
			{
				// The count is given before the items are written, so it should match the number
				// of Item calls that follow.
				IDataArrayWriter arrWriter = writer.Nodes("EffArgs", objValue.EffArgs.Count);
				foreach (string item in objValue.EffArgs)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				// Writing a zero-length array for null means that a later Read produces an empty
				// list, not null.
				writer.Nodes("EffArgs", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("cond"), objValue.cond);
			}
			if (objValue.condArgs != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("condArgs", objValue.condArgs.Count);
				foreach (string item in objValue.condArgs)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("condArgs", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("cond1"), objValue.cond1);
			}
			if (objValue.condArgs1 != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("condArgs1", objValue.condArgs1.Count);
				foreach (string item in objValue.condArgs1)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("condArgs1", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("cond2"), objValue.cond2);
			}
			if (objValue.condArgs2 != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("condArgs2", objValue.condArgs2.Count);
				foreach (string item in objValue.condArgs2)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("condArgs2", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("AttrCond"), objValue.AttrCond);
			}
			if (objValue.AttrCondArgs != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("AttrCondArgs", objValue.AttrCondArgs.Count);
				foreach (string item in objValue.AttrCondArgs)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("AttrCondArgs", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("AttrCond1"), objValue.AttrCond1);
			}
			if (objValue.AttrCondArgs1 != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("AttrCondArgs1", objValue.AttrCondArgs1.Count);
				foreach (string item in objValue.AttrCondArgs1)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("AttrCondArgs1", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("AttrCond2"), objValue.AttrCond2);
			}
			if (objValue.AttrCondArgs2 != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("AttrCondArgs2", objValue.AttrCondArgs2.Count);
				foreach (string item in objValue.AttrCondArgs2)
				{
					{
						ObjectType.WriteString(arrWriter.Item(), item);
					}
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("AttrCondArgs2", 0).Finish();
			}
			if (objValue.Attr != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("Attr", objValue.Attr.Count);
				foreach (var item in objValue.Attr)
				{
					// Nested attribute items are written by their own formatter into the array
					// slot given by Item.
					ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(arrWriter.Item(), item);
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("Attr", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("AtkTargetCount"), objValue.AtkTargetCount);
			}
			{
				ObjectType.WriteBoolean(writer.Node("goOn"), objValue.goOn);
			}
			{
				ObjectType.WriteInt32(writer.Node("TargetType"), objValue.TargetType);
			}
			if (objValue.Target != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("Target", objValue.Target.Count);
				foreach (var item in objValue.Target)
				{
					// Target entries are written by the battle model formatter, one slot each.
					BattleModelFormatter.TargetWeightTypeInfo.Write(arrWriter.Item(), item);
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("Target", 0).Finish();
			}
			{
				ObjectType.WriteInt32(writer.Node("FriendorFoe"), objValue.FriendorFoe);
			}
			if (objValue.TargetScope != null)
			{
				IDataArrayWriter arrWriter = writer.Nodes("TargetScope", objValue.TargetScope.Count);
				foreach (var item in objValue.TargetScope)
				{
					BattleModelFormatter.TargetScopeTypeInfo.Write(arrWriter.Item(), item);
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("TargetScope", 0).Finish();
			}
			{
				ObjectType.WriteString(writer.Node("ActionID"), objValue.ActionID);
			}
			{
				ObjectType.WriteString(writer.Node("BeAtkActionID"), objValue.BeAtkActionID);
			}
		}

		/// <summary>
		/// Copies source into target and returns target. When target is null, a new instance is
		/// created to receive the copy. A null source returns a fresh empty instance if autoNew is
		/// set, or null if not. Scalars and strings are assigned directly. The target's list
		/// objects are kept: each one is cleared and then refilled, so code holding those lists
		/// sees the new contents. Nested items are cloned one by one with a null target, which
		/// gives each a new copy. The cached condition lists are not touched.
		/// </summary>
		public static object CloneSkillEffectInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new SkillEffectInfo() : null;
			}
			SkillEffectInfo sourceValue = (SkillEffectInfo)source;
			// A target of the wrong type makes this cast throw InvalidCastException.
			SkillEffectInfo targetValue = target != null ? (SkillEffectInfo)target : new SkillEffectInfo();
			targetValue.Id = sourceValue.Id;
			targetValue.GroupId = sourceValue.GroupId;
			targetValue.ActSort = sourceValue.ActSort;
			targetValue.ActPoint = sourceValue.ActPoint;
			targetValue.ActType = sourceValue.ActType;
			targetValue.EffectType = sourceValue.EffectType;
			// Clearing first means that elements from the target's earlier contents do not remain
			// alongside the copied ones.
			targetValue.EffArgs.Clear();
			foreach (string item in sourceValue.EffArgs)
			{
				targetValue.EffArgs.Add(item);
			}
			targetValue.cond = sourceValue.cond;
			targetValue.condArgs.Clear();
			foreach (string item in sourceValue.condArgs)
			{
				targetValue.condArgs.Add(item);
			}
			targetValue.cond1 = sourceValue.cond1;
			targetValue.condArgs1.Clear();
			foreach (string item in sourceValue.condArgs1)
			{
				targetValue.condArgs1.Add(item);
			}
			targetValue.cond2 = sourceValue.cond2;
			targetValue.condArgs2.Clear();
			foreach (string item in sourceValue.condArgs2)
			{
				targetValue.condArgs2.Add(item);
			}
			targetValue.AttrCond = sourceValue.AttrCond;
			targetValue.AttrCondArgs.Clear();
			foreach (string item in sourceValue.AttrCondArgs)
			{
				targetValue.AttrCondArgs.Add(item);
			}
			targetValue.AttrCond1 = sourceValue.AttrCond1;
			targetValue.AttrCondArgs1.Clear();
			foreach (string item in sourceValue.AttrCondArgs1)
			{
				targetValue.AttrCondArgs1.Add(item);
			}
			targetValue.AttrCond2 = sourceValue.AttrCond2;
			targetValue.AttrCondArgs2.Clear();
			foreach (string item in sourceValue.AttrCondArgs2)
			{
				targetValue.AttrCondArgs2.Add(item);
			}
			targetValue.Attr.Clear();
			foreach (var item in sourceValue.Attr)
			{
				// Each attribute item is cloned on its own rather than shared, and autoNew is
				// passed down to the item formatter.
				targetValue.Attr.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			targetValue.AtkTargetCount = sourceValue.AtkTargetCount;
			targetValue.goOn = sourceValue.goOn;
			targetValue.TargetType = sourceValue.TargetType;
			targetValue.Target.Clear();
			foreach (var item in sourceValue.Target)
			{
				targetValue.Target.Add((TargetWeight)BattleModelFormatter.TargetWeightTypeInfo.Clone(item, null, autoNew));
			}
			targetValue.FriendorFoe = sourceValue.FriendorFoe;
			targetValue.TargetScope.Clear();
			foreach (var item in sourceValue.TargetScope)
			{
				targetValue.TargetScope.Add((TargetScope)BattleModelFormatter.TargetScopeTypeInfo.Clone(item, null, autoNew));
			}
			targetValue.ActionID = sourceValue.ActionID;
			targetValue.BeAtkActionID = sourceValue.BeAtkActionID;
			return targetValue;
		}

		/// <summary>
		/// Compares two instances field by field and returns false at the first difference. Two
		/// nulls are equal, and one null is unequal. Lists must match in length and then element by
		/// element in order, so ["a","b"] and ["b","a"] differ. The condition caches are not
		/// compared. Both instances' lists must be non-null, because Count is read without a check.
		/// </summary>
		public static bool ObjectEqualsSkillEffectInfo(object obj1, object obj2)
		{
			SkillEffectInfo value1 = (SkillEffectInfo)obj1;
			SkillEffectInfo value2 = (SkillEffectInfo)obj2;
			if (value1 == null && value2 == null)
			{
				return true;
			}
			if (value1 == null || value2 == null)
			{
				return false;
			}
			// For strings, != compares values with an ordinal comparison, so two different string
			// objects holding the same text are equal.
			if (value1.Id != value2.Id)
				return false;
			if (value1.GroupId != value2.GroupId)
				return false;
			if (value1.ActSort != value2.ActSort)
				return false;
			if (value1.ActPoint != value2.ActPoint)
				return false;
			if (value1.ActType != value2.ActType)
				return false;
			if (value1.EffectType != value2.EffectType)
				return false;
			// Comparing counts first avoids indexing past the end of the shorter list in the loop
			// that follows.
			if (value1.EffArgs.Count != value2.EffArgs.Count)
				return false;
			for (int i = 0; i < value1.EffArgs.Count; i++)
			{
				if (value1.EffArgs[i] != value2.EffArgs[i]) 
					return false;
			}
			if (value1.cond != value2.cond)
				return false;
			if (value1.condArgs.Count != value2.condArgs.Count)
				return false;
			for (int i = 0; i < value1.condArgs.Count; i++)
			{
				if (value1.condArgs[i] != value2.condArgs[i]) 
					return false;
			}
			if (value1.cond1 != value2.cond1)
				return false;
			if (value1.condArgs1.Count != value2.condArgs1.Count)
				return false;
			for (int i = 0; i < value1.condArgs1.Count; i++)
			{
				if (value1.condArgs1[i] != value2.condArgs1[i]) 
					return false;
			}
			if (value1.cond2 != value2.cond2)
				return false;
			if (value1.condArgs2.Count != value2.condArgs2.Count)
				return false;
			for (int i = 0; i < value1.condArgs2.Count; i++)
			{
				if (value1.condArgs2[i] != value2.condArgs2[i]) 
					return false;
			}
			if (value1.AttrCond != value2.AttrCond)
				return false;
			if (value1.AttrCondArgs.Count != value2.AttrCondArgs.Count)
				return false;
			for (int i = 0; i < value1.AttrCondArgs.Count; i++)
			{
				if (value1.AttrCondArgs[i] != value2.AttrCondArgs[i]) 
					return false;
			}
			if (value1.AttrCond1 != value2.AttrCond1)
				return false;
			if (value1.AttrCondArgs1.Count != value2.AttrCondArgs1.Count)
				return false;
			for (int i = 0; i < value1.AttrCondArgs1.Count; i++)
			{
				if (value1.AttrCondArgs1[i] != value2.AttrCondArgs1[i]) 
					return false;
			}
			if (value1.AttrCond2 != value2.AttrCond2)
				return false;
			if (value1.AttrCondArgs2.Count != value2.AttrCondArgs2.Count)
				return false;
			for (int i = 0; i < value1.AttrCondArgs2.Count; i++)
			{
				if (value1.AttrCondArgs2[i] != value2.AttrCondArgs2[i]) 
					return false;
			}
			if (value1.Attr.Count != value2.Attr.Count)
				return false;
			for (int i = 0; i < value1.Attr.Count; i++)
			{
				// Attribute items are compared by their formatter's ObjectEquals, not by
				// reference.
				if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(value1.Attr[i], value2.Attr[i])) 
					return false;
			}
			if (value1.AtkTargetCount != value2.AtkTargetCount)
				return false;
			if (value1.goOn != value2.goOn)
				return false;
			if (value1.TargetType != value2.TargetType)
				return false;
			if (value1.Target.Count != value2.Target.Count)
				return false;
			for (int i = 0; i < value1.Target.Count; i++)
			{
				// Target and TargetScope entries are compared by their formatters in the same way.
				if (!BattleModelFormatter.TargetWeightTypeInfo.ObjectEquals(value1.Target[i], value2.Target[i])) 
					return false;
			}
			if (value1.FriendorFoe != value2.FriendorFoe)
				return false;
			if (value1.TargetScope.Count != value2.TargetScope.Count)
				return false;
			for (int i = 0; i < value1.TargetScope.Count; i++)
			{
				if (!BattleModelFormatter.TargetScopeTypeInfo.ObjectEquals(value1.TargetScope[i], value2.TargetScope[i])) 
					return false;
			}
			if (value1.ActionID != value2.ActionID)
				return false;
			if (value1.BeAtkActionID != value2.BeAtkActionID)
				return false;
			return true;
		}

		/// <summary>
		/// Passes every field through ex.Exchange under its node name, with the current value, and
		/// stores what comes back. This makes one method serve whatever IExchange does with the
		/// values. A null obj returns without any calls. Each result is cast to the field's type,
		/// so Exchange must return a value of that type. A null returned for an int or bool field
		/// would throw during unboxing.
		/// </summary>
		public static void ExchangeSkillEffectInfo(object obj, IExchange ex)
		{
			SkillEffectInfo objValue = (SkillEffectInfo)obj;
			if (objValue == null)
			{
				return;
			}
			objValue.Id = (string)ex.Exchange("Id", objValue.Id);
			objValue.GroupId = (string)ex.Exchange("GroupId", objValue.GroupId);
			objValue.ActSort = (int)ex.Exchange("ActSort", objValue.ActSort);
			objValue.ActPoint = (int)ex.Exchange("ActPoint", objValue.ActPoint);
			objValue.ActType = (int)ex.Exchange("ActType", objValue.ActType);
			objValue.EffectType = (int)ex.Exchange("EffectType", objValue.EffectType);
			// List fields are reassigned with whatever Exchange returns, which may be a different
			// list object than the one the field held before.
			objValue.EffArgs = (List<string>)ex.Exchange("EffArgs", objValue.EffArgs);
			objValue.cond = (int)ex.Exchange("cond", objValue.cond);
			objValue.condArgs = (List<string>)ex.Exchange("condArgs", objValue.condArgs);
			objValue.cond1 = (int)ex.Exchange("cond1", objValue.cond1);
			objValue.condArgs1 = (List<string>)ex.Exchange("condArgs1", objValue.condArgs1);
			objValue.cond2 = (int)ex.Exchange("cond2", objValue.cond2);
			objValue.condArgs2 = (List<string>)ex.Exchange("condArgs2", objValue.condArgs2);
			objValue.AttrCond = (int)ex.Exchange("AttrCond", objValue.AttrCond);
			objValue.AttrCondArgs = (List<string>)ex.Exchange("AttrCondArgs", objValue.AttrCondArgs);
			objValue.AttrCond1 = (int)ex.Exchange("AttrCond1", objValue.AttrCond1);
			objValue.AttrCondArgs1 = (List<string>)ex.Exchange("AttrCondArgs1", objValue.AttrCondArgs1);
			objValue.AttrCond2 = (int)ex.Exchange("AttrCond2", objValue.AttrCond2);
			objValue.AttrCondArgs2 = (List<string>)ex.Exchange("AttrCondArgs2", objValue.AttrCondArgs2);
			// The attribute, Target and TargetScope lists are swapped as whole lists here; no
			// per-item formatter is called for them.
			objValue.Attr = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("Attr", objValue.Attr);
			objValue.AtkTargetCount = (int)ex.Exchange("AtkTargetCount", objValue.AtkTargetCount);
			objValue.goOn = (bool)ex.Exchange("goOn", objValue.goOn);
			objValue.TargetType = (int)ex.Exchange("TargetType", objValue.TargetType);
			objValue.Target = (List<TargetWeight>)ex.Exchange("Target", objValue.Target);
			objValue.FriendorFoe = (int)ex.Exchange("FriendorFoe", objValue.FriendorFoe);
			objValue.TargetScope = (List<TargetScope>)ex.Exchange("TargetScope", objValue.TargetScope);
			objValue.ActionID = (string)ex.Exchange("ActionID", objValue.ActionID);
			// The fields are exchanged in the same order that Read and Write use.
			objValue.BeAtkActionID = (string)ex.Exchange("BeAtkActionID", objValue.BeAtkActionID);
		}
		#endregion
	}
}
