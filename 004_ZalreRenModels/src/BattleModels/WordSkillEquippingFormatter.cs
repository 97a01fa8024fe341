/*
 * Defines four battle data classes, each with static read, write, clone, equality and exchange
 * routines that take untyped objects and cast them, so a non-null argument of the wrong type
 * throws InvalidCastException. WordSkillPoolInfo keeps one list of skill strings per quality tier,
 * and WordSkillPoolWeightInfo keeps one int weight per tier. Their GetSkillList and
 * GetSkillWeightList walk QualityType values in the same order, so element i of both results
 * describes the same tier. XinFaChangeAttrInfo turns a base element attribute into repeated bonus
 * attributes, one for each threshold step reached. WearSkillEquipResult has no fields, so its
 * routines only create, return or compare instances.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ZalreRen.Models.BattleModels;
using EnumsNET;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.AttributeModel;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.BattleModels
{
/// <summary>
/// 佩戴技能装备结果
/// </summary>
	 [DebuggerDisplay("Unknown/unknown")]
	 [DisplayText("(佩戴技能装备结果)")]
    public class WearSkillEquipResult 
    {
		#region IO
        /// <summary>
        /// Creates an empty instance without consuming anything from reader, since the class has no
        /// fields to fill; WriteWearSkillEquipResult likewise emits nothing, so the pair
        /// round-trips trivially.
        /// </summary>
        public static object ReadWearSkillEquipResult(IDataReader reader)
        {
            var result = new WearSkillEquipResult();

            return result;
        }

        /// <summary>
        /// A null value returns at once, and a non-null one writes nothing either, as there are no
        /// fields to emit.
        /// </summary>
        public static void WriteWearSkillEquipResult(IDataWriter writer, object value)
        {
            var obj = (WearSkillEquipResult)value;
			if (obj == null)
				return;

        }

        /// <summary>
        /// Returns target when one is supplied, otherwise a new instance. With a null source the
        /// result is a new instance only when autoNew is true, and null otherwise, even if a target
        /// was passed.
        /// </summary>
        public static object CloneWearSkillEquipResult(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new WearSkillEquipResult() : null;

            var src = (WearSkillEquipResult)source;
            var result = target != null ? (WearSkillEquipResult)target : new WearSkillEquipResult();

            return result;
        }

        /// <summary>
        /// Two nulls compare equal and a single null makes the pair unequal. Any two non-null
        /// instances are equal, because there are no fields to compare.
        /// </summary>
        public static bool ObjectEqualsWearSkillEquipResult(object obj1, object obj2)
        {
            var value1 = (WearSkillEquipResult)obj1;
            var value2 = (WearSkillEquipResult)obj2;

            if(value1 == null && value2 == null)
                return true;

            if (value1 == null || value2 == null)
                return false;


            return true;
        }

        /// <summary>
        /// There is nothing to exchange; a null obj returns early, as in every other Exchange
        /// routine here.
        /// </summary>
        public static void ExchangeWearSkillEquipResult(object obj, IExchange ex)
        {
            var value = (WearSkillEquipResult)obj;
			if (value == null)
				return;


        }

        #endregion
	}
}

namespace ZalreRen.Models.BattleModels
{
/// <summary>
/// 文字技能池信息
/// </summary>
	 [DebuggerDisplay("Unknown/unknown")]
	 [DisplayText("(文字技能池信息)")]
    public class WordSkillPoolInfo 
    {
		/// <summary>
		/// Each tier list holds skill strings. GetSkillList treats the eight lists as parallel
		/// columns and reads the same position from each one.
		/// </summary>
		public  System.Collections.Generic.List<string> Gray = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> White = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Green = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Blue = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Purple = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Gold = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Red = new System.Collections.Generic.List<string>();
		public  System.Collections.Generic.List<string> Colorful = new System.Collections.Generic.List<string>();

		#region Property



		#endregion


		#region public function

		/// <summary>
		/// Builds one row across the quality tiers. For each QualityType value, in the order
		/// Enums.GetValues yields them, it appends that tier's entry at index, or an empty string
		/// when the tier's list is too short. For example, with Gray holding two entries and White
		/// one, index 1 gives Gray[1] and then "" for White. The result has one element per
		/// QualityType value, which lets callers line it up with GetSkillWeightList.
		/// </summary>
		public List<string> GetSkillList(int index)
		{
			List<string> skills = new List<string>();
			foreach (var value in Enums.GetValues<QualityType>())
			{
				switch (value)
				{
					case QualityType.Gray:
						if (Gray.Count > index)
						{
							skills.Add(Gray[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.White:
						if (White.Count > index)
						{
							skills.Add(White[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Green:
						if (Green.Count > index)
						{
							skills.Add(Green[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Blue:
						if (Blue.Count > index)
						{
							skills.Add(Blue[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Purple:
						if (Purple.Count > index)
						{
							skills.Add(Purple[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Gold:
						if (Gold.Count > index)
						{
							skills.Add(Gold[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Red:
						if (Red.Count > index)
						{
							skills.Add(Red[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					case QualityType.Colorful:
						if (Colorful.Count > index)
						{
							skills.Add(Colorful[index]);
						}
						else
						{
							skills.Add("");
						}
						break;
					// A QualityType value outside the eight named tiers still gets an empty-string
					// slot, so later positions stay aligned with the enum.
					default:
						skills.Add("");
						break;
				}
			}
			return skills;
		}



		#endregion



		#region IO

        /// <summary>
        /// Appends every child node of each named group, in the order the reader yields them, to
        /// the new instance's pre-created lists.
        /// </summary>
        public static object ReadWordSkillPoolInfo(IDataReader reader)
        {
            var result = new WordSkillPoolInfo();
            foreach (var child in reader.Nodes("Gray"))
            {
                result.Gray.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("White"))
            {
                result.White.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Green"))
            {
                result.Green.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Blue"))
            {
                result.Blue.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Purple"))
            {
                result.Purple.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Gold"))
            {
                result.Gold.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Red"))
            {
                result.Red.Add(ObjectType.ReadString(child));
            }

            foreach (var child in reader.Nodes("Colorful"))
            {
                result.Colorful.Add(ObjectType.ReadString(child));
            }


            return result;
        }

        /// <summary>
        /// Writes each tier as a named node group sized by the list's Count, with one string item
        /// per entry, and then calls Finish. A null list is written as an empty group, so every
        /// tier name appears in the output for ReadWordSkillPoolInfo.
        /// </summary>
        public static void WriteWordSkillPoolInfo(IDataWriter writer, object value)
        {
            var obj = (WordSkillPoolInfo)value;
			if (obj == null)
				return;
				
			if(obj.Gray != null)
			{
				var childWriter = writer.Nodes("Gray", obj.Gray.Count);
				foreach(var item in obj.Gray)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				// The empty group keeps the tier's name in the output, and Finish is still called
				// to close it.
				writer.Nodes("Gray", 0).Finish();
			}

			if(obj.White != null)
			{
				var childWriter = writer.Nodes("White", obj.White.Count);
				foreach(var item in obj.White)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("White", 0).Finish();
			}

			if(obj.Green != null)
			{
				var childWriter = writer.Nodes("Green", obj.Green.Count);
				foreach(var item in obj.Green)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Green", 0).Finish();
			}

			if(obj.Blue != null)
			{
				var childWriter = writer.Nodes("Blue", obj.Blue.Count);
				foreach(var item in obj.Blue)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Blue", 0).Finish();
			}

			if(obj.Purple != null)
			{
				var childWriter = writer.Nodes("Purple", obj.Purple.Count);
				foreach(var item in obj.Purple)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Purple", 0).Finish();
			}

			if(obj.Gold != null)
			{
				var childWriter = writer.Nodes("Gold", obj.Gold.Count);
				foreach(var item in obj.Gold)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Gold", 0).Finish();
			}

			if(obj.Red != null)
			{
				var childWriter = writer.Nodes("Red", obj.Red.Count);
				foreach(var item in obj.Red)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Red", 0).Finish();
			}

			if(obj.Colorful != null)
			{
				var childWriter = writer.Nodes("Colorful", obj.Colorful.Count);
				foreach(var item in obj.Colorful)
				{
					ObjectType.WriteString(childWriter.Item(), item); 
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Colorful", 0).Finish();
			}

        }

        /// <summary>
        /// Copies entries into the target's existing lists after clearing them, so a reused target
        /// keeps its list instances but ends with exactly the source's entries. For example, a
        /// target Gray of [a, b] and a source Gray of [c] give a target Gray of [c]. The strings
        /// themselves are immutable and shared.
        /// </summary>
        public static object CloneWordSkillPoolInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new WordSkillPoolInfo() : null;

            var src = (WordSkillPoolInfo)source;
            var result = target != null ? (WordSkillPoolInfo)target : new WordSkillPoolInfo();
			// Clearing first matters when a target is reused; without it, the source entries would
			// be appended after the target's old ones.
			result.Gray.Clear();
			foreach(var item in src.Gray)
			{
				result.Gray.Add(item);
			}

			result.White.Clear();
			foreach(var item in src.White)
			{
				result.White.Add(item);
			}

			result.Green.Clear();
			foreach(var item in src.Green)
			{
				result.Green.Add(item);
			}

			result.Blue.Clear();
			foreach(var item in src.Blue)
			{
				result.Blue.Add(item);
			}

			result.Purple.Clear();
			foreach(var item in src.Purple)
			{
				result.Purple.Add(item);
			}

			result.Gold.Clear();
			foreach(var item in src.Gold)
			{
				result.Gold.Add(item);
			}

			result.Red.Clear();
			foreach(var item in src.Red)
			{
				result.Red.Add(item);
			}

			result.Colorful.Clear();
			foreach(var item in src.Colorful)
			{
				result.Colorful.Add(item);
			}


            return result;
        }

        /// <summary>
        /// Compares tier by tier, checking the counts first and then the entries position by
        /// position with string equality. The same skills in a different order are therefore
        /// unequal, and the method returns false at the first mismatch.
        /// </summary>
        public static bool ObjectEqualsWordSkillPoolInfo(object obj1, object obj2)
        {
            var value1 = (WordSkillPoolInfo)obj1;
            var value2 = (WordSkillPoolInfo)obj2;

            if(value1 == null && value2 == null)
                return true;

            if (value1 == null || value2 == null)
                return false;

			// A count mismatch settles the tier before any indexing, so the loop below never reads
			// past the shorter list.
			if(value1.Gray.Count != value2.Gray.Count) 
				return false;

			for(int i = 0; i<value1.Gray.Count; i++)
			{
				if(value1.Gray[i] != value2.Gray[i])
					return false;
			}

			if(value1.White.Count != value2.White.Count) 
				return false;

			for(int i = 0; i<value1.White.Count; i++)
			{
				if(value1.White[i] != value2.White[i])
					return false;
			}

			if(value1.Green.Count != value2.Green.Count) 
				return false;

			for(int i = 0; i<value1.Green.Count; i++)
			{
				if(value1.Green[i] != value2.Green[i])
					return false;
			}

			if(value1.Blue.Count != value2.Blue.Count) 
				return false;

			for(int i = 0; i<value1.Blue.Count; i++)
			{
				if(value1.Blue[i] != value2.Blue[i])
					return false;
			}

			if(value1.Purple.Count != value2.Purple.Count) 
				return false;

			for(int i = 0; i<value1.Purple.Count; i++)
			{
				if(value1.Purple[i] != value2.Purple[i])
					return false;
			}

			if(value1.Gold.Count != value2.Gold.Count) 
				return false;

			for(int i = 0; i<value1.Gold.Count; i++)
			{
				if(value1.Gold[i] != value2.Gold[i])
					return false;
			}

			if(value1.Red.Count != value2.Red.Count) 
				return false;

			for(int i = 0; i<value1.Red.Count; i++)
			{
				if(value1.Red[i] != value2.Red[i])
					return false;
			}

			if(value1.Colorful.Count != value2.Colorful.Count) 
				return false;

			for(int i = 0; i<value1.Colorful.Count; i++)
			{
				if(value1.Colorful[i] != value2.Colorful[i])
					return false;
			}


            return true;
        }

        /// <summary>
        /// Each list field is reassigned from whatever ex.Exchange returns for its name and cast
        /// back to List&lt;string&gt;, so the exchanger decides whether the instance is kept or
        /// replaced.
        /// </summary>
        public static void ExchangeWordSkillPoolInfo(object obj, IExchange ex)
        {
            var value = (WordSkillPoolInfo)obj;
			if (value == null)
				return;

			value.Gray = (System.Collections.Generic.List<string>)ex.Exchange("Gray", value.Gray);

			value.White = (System.Collections.Generic.List<string>)ex.Exchange("White", value.White);

			value.Green = (System.Collections.Generic.List<string>)ex.Exchange("Green", value.Green);

			value.Blue = (System.Collections.Generic.List<string>)ex.Exchange("Blue", value.Blue);

			value.Purple = (System.Collections.Generic.List<string>)ex.Exchange("Purple", value.Purple);

			value.Gold = (System.Collections.Generic.List<string>)ex.Exchange("Gold", value.Gold);

			value.Red = (System.Collections.Generic.List<string>)ex.Exchange("Red", value.Red);

			value.Colorful = (System.Collections.Generic.List<string>)ex.Exchange("Colorful", value.Colorful);

        }

        #endregion
	}
}

namespace ZalreRen.Models.BattleModels
{
/// <summary>
/// 文字技能池权重信息
/// </summary>
	 [DebuggerDisplay("Unknown/unknown")]
	 [DisplayText("(文字技能池权重信息)")]
    public class WordSkillPoolWeightInfo 
    {
		/// <summary>
		/// Holds one weight per quality tier, paired position by position with the skill lists of
		/// WordSkillPoolInfo through GetSkillWeightList.
		/// </summary>
		public  int Gray;
		public  int White;
		public  int Green;
		public  int Blue;
		public  int Purple;
		public  int Gold;
		public  int Red;
		public  int Colorful;

		#region Property



		#endregion


		#region public function

		/// <summary>
		/// Returns the tier weights in the same enum order that GetSkillList uses, so element i of
		/// both lists refers to the same tier.
		/// </summary>
		public List<int> GetSkillWeightList(int index)
		{
			List<int> skills = new List<int>();
			foreach (var value in Enums.GetValues<QualityType>())
			{
				switch (value)
				{
					case QualityType.Gray:
						skills.Add(Gray);
						break;
					case QualityType.White:
						skills.Add(White);
						break;
					case QualityType.Green:
						skills.Add(Green);
						break;
					case QualityType.Blue:
						skills.Add(Blue);
						break;
					case QualityType.Purple:
						skills.Add(Purple);
						break;
					case QualityType.Gold:
						skills.Add(Gold);
						break;
					case QualityType.Red:
						skills.Add(Red);
						break;
					case QualityType.Colorful:
						skills.Add(Colorful);
						break;
					// A QualityType value outside the named tiers gets weight 0, matching the
					// empty-string slot that GetSkillList adds for it.
					default:
						skills.Add(0);
						break;
				}
			}
			return skills;
		}



		#endregion



		#region IO

        /// <summary>
        /// Reads each tier weight from the single node of the same name through
        /// ObjectType.ReadInt32.
        /// </summary>
        public static object ReadWordSkillPoolWeightInfo(IDataReader reader)
        {
            var result = new WordSkillPoolWeightInfo();

            result.Gray = ObjectType.ReadInt32(reader.Node("Gray"));

            result.White = ObjectType.ReadInt32(reader.Node("White"));

            result.Green = ObjectType.ReadInt32(reader.Node("Green"));

            result.Blue = ObjectType.ReadInt32(reader.Node("Blue"));

            result.Purple = ObjectType.ReadInt32(reader.Node("Purple"));

            result.Gold = ObjectType.ReadInt32(reader.Node("Gold"));

            result.Red = ObjectType.ReadInt32(reader.Node("Red"));

            result.Colorful = ObjectType.ReadInt32(reader.Node("Colorful"));


            return result;
        }

        public static void WriteWordSkillPoolWeightInfo(IDataWriter writer, object value)
        {
            var obj = (WordSkillPoolWeightInfo)value;
			if (obj == null)
				return;
				
            ObjectType.WriteInt32(writer.Node("Gray"), obj.Gray);

            ObjectType.WriteInt32(writer.Node("White"), obj.White);

            ObjectType.WriteInt32(writer.Node("Green"), obj.Green);

            ObjectType.WriteInt32(writer.Node("Blue"), obj.Blue);

            ObjectType.WriteInt32(writer.Node("Purple"), obj.Purple);

            ObjectType.WriteInt32(writer.Node("Gold"), obj.Gold);

            ObjectType.WriteInt32(writer.Node("Red"), obj.Red);

            ObjectType.WriteInt32(writer.Node("Colorful"), obj.Colorful);

        }

        /// <summary>
        /// Copies the ints directly. The result is the target when one is given, otherwise a new
        /// instance.
        /// </summary>
        public static object CloneWordSkillPoolWeightInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new WordSkillPoolWeightInfo() : null;

            var src = (WordSkillPoolWeightInfo)source;
            var result = target != null ? (WordSkillPoolWeightInfo)target : new WordSkillPoolWeightInfo();
			result.Gray = src.Gray;

			result.White = src.White;

			result.Green = src.Green;

			result.Blue = src.Blue;

			result.Purple = src.Purple;

			result.Gold = src.Gold;

			result.Red = src.Red;

			result.Colorful = src.Colorful;


            return result;
        }

        /// <summary>
        /// Two instances are equal only when all eight weights match. Nulls are handled as in the
        /// other equality routines.
        /// </summary>
        public static bool ObjectEqualsWordSkillPoolWeightInfo(object obj1, object obj2)
        {
            var value1 = (WordSkillPoolWeightInfo)obj1;
            var value2 = (WordSkillPoolWeightInfo)obj2;

            if(value1 == null && value2 == null)
                return true;

            if (value1 == null || value2 == null)
                return false;

			if(value1.Gray != value2.Gray)
				return false;

			if(value1.White != value2.White)
				return false;

			if(value1.Green != value2.Green)
				return false;

			if(value1.Blue != value2.Blue)
				return false;

			if(value1.Purple != value2.Purple)
				return false;

			if(value1.Gold != value2.Gold)
				return false;

			if(value1.Red != value2.Red)
				return false;

			if(value1.Colorful != value2.Colorful)
				return false;


            return true;
        }

        /// <summary>
        /// Each weight is boxed for ex.Exchange and unboxed with an int cast, so the exchanger must
        /// hand back a boxed int for every name.
        /// </summary>
        public static void ExchangeWordSkillPoolWeightInfo(object obj, IExchange ex)
        {
            var value = (WordSkillPoolWeightInfo)obj;
			if (value == null)
				return;

			value.Gray = (int)ex.Exchange("Gray", value.Gray);

			value.White = (int)ex.Exchange("White", value.White);

			value.Green = (int)ex.Exchange("Green", value.Green);

			value.Blue = (int)ex.Exchange("Blue", value.Blue);

			value.Purple = (int)ex.Exchange("Purple", value.Purple);

			value.Gold = (int)ex.Exchange("Gold", value.Gold);

			value.Red = (int)ex.Exchange("Red", value.Red);

			value.Colorful = (int)ex.Exchange("Colorful", value.Colorful);

        }

        #endregion
	}
}

namespace ZalreRen.Models.BattleModels
{
/// <summary>
/// 心法改变属性信息
/// </summary>
	 [DebuggerDisplay("Unknown/unknown")]
	 [DisplayText("(心法改变属性信息)")]
    public class XinFaChangeAttrInfo 
    {
		/// <summary>
		/// EleAttr supplies the element type and the threshold step. Attr is the bonus that is
		/// added once for each step reached.
		/// </summary>
		public  ElementItem EleAttr;
		public  ZalreRen.Models.AttributeModel.AttrItem Attr;

		#region Property



		#endregion


		#region public function

		/// <summary>
		/// Counts how many whole multiples of EleAttr.Value the base attribute of the matching
		/// element reaches, and adds Attr that many times to a new AllAttrValue. For example, with
		/// a step of 10 and a base value of 35, the checks against 10, 20 and 30 succeed and 40
		/// fails, so Attr is added three times.
		/// </summary>
		public AllAttrValue GetEleAttrChangeAttr(AllAttrValue baseAttr)
		{
			AllAttrValue allAttrValue = new AllAttrValue();
			var attrType = ItemElementTypeChangeAttrEle(EleAttr.Type);
			var attrValue = EleAttr.Value;
			// An unmapped element gives AttrTypes.None, which skips the loop and leaves the result
			// empty. The attrValue > 0 guard keeps a zero or negative step from looping without
			// end.
			if(attrType != AttrTypes.None && attrValue > 0)
			{
				// value is the base attribute for the mapped element, and it is compared against
				// growing multiples of the step.
				var value = baseAttr.GetValue(attrType);
				while(value >= attrValue)
				{
					allAttrValue.Add(Attr);
					// The threshold rises by one step on each pass, so the loop ends once the
					// threshold exceeds value.
					attrValue += EleAttr.Value;
				}
			}
			return allAttrValue;
		}

		/// <summary>
		/// Maps the five item element types to their element attribute types; any other type yields
		/// AttrTypes.None. The initial EleGold value is overwritten in every branch.
		/// </summary>
		private AttrTypes ItemElementTypeChangeAttrEle(ItemElementTypes type)
		{
			AttrTypes eleType = AttrTypes.EleGold;
			switch (type)
			{
				case ItemElementTypes.Gold:
					eleType = AttrTypes.EleGold;
					break;
				case ItemElementTypes.Wood:
					eleType = AttrTypes.EleWood;
					break;
				case ItemElementTypes.Water:
					eleType = AttrTypes.EleWater;
					break;
				case ItemElementTypes.Fire:
					eleType = AttrTypes.EleFire;
					break;
				case ItemElementTypes.Soil:
					eleType = AttrTypes.EleSoil;
					break;
				default:
					eleType = AttrTypes.None;
					break;
			}
			return eleType;
		}

		#endregion


		#region IO

        /// <summary>
        /// Reads each member through the formatter for ElementItem or AttrItem, from a node named
        /// after the field.
        /// </summary>
        public static object ReadXinFaChangeAttrInfo(IDataReader reader)
        {
            var result = new XinFaChangeAttrInfo();

            result.EleAttr = (ElementItem)InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Read(reader.Node("EleAttr"));

            result.Attr = (ZalreRen.Models.AttributeModel.AttrItem)AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(reader.Node("Attr"));


            return result;
        }

        /// <summary>
        /// Writes the two members under the same node names that ReadXinFaChangeAttrInfo reads,
        /// through the same type formatters.
        /// </summary>
        public static void WriteXinFaChangeAttrInfo(IDataWriter writer, object value)
        {
            var obj = (XinFaChangeAttrInfo)value;
			if (obj == null)
				return;
				
            InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Write(writer.Node("EleAttr"), obj.EleAttr);

            AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(writer.Node("Attr"), obj.Attr);

        }

        /// <summary>
        /// Clones each nested member with a null target and assigns the result, so any EleAttr or
        /// Attr already on a reused target is replaced rather than filled in. autoNew is passed on
        /// to both nested clones.
        /// </summary>
        public static object CloneXinFaChangeAttrInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new XinFaChangeAttrInfo() : null;

            var src = (XinFaChangeAttrInfo)source;
            var result = target != null ? (XinFaChangeAttrInfo)target : new XinFaChangeAttrInfo();
            result.EleAttr = (ZalreRen.Models.InventoryModels.ElementItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Clone(src.EleAttr, null, autoNew);

            result.Attr = (ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(src.Attr, null, autoNew);


            return result;
        }

        /// <summary>
        /// Compares the two members through their own formatters' ObjectEquals and stops at the
        /// first difference.
        /// </summary>
        public static bool ObjectEqualsXinFaChangeAttrInfo(object obj1, object obj2)
        {
            var value1 = (XinFaChangeAttrInfo)obj1;
            var value2 = (XinFaChangeAttrInfo)obj2;

            if(value1 == null && value2 == null)
                return true;

            if (value1 == null || value2 == null)
                return false;

            if(!InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(value1.EleAttr, value2.EleAttr))
                return false;

            if(!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(value1.Attr, value2.Attr))
                return false;


            return true;
        }

        /// <summary>
        /// Both members are reassigned from the values ex.Exchange returns under their field names,
        /// then cast back to their declared types.
        /// </summary>
        public static void ExchangeXinFaChangeAttrInfo(object obj, IExchange ex)
        {
            var value = (XinFaChangeAttrInfo)obj;
			if (value == null)
				return;

			value.EleAttr = (ZalreRen.Models.InventoryModels.ElementItem)ex.Exchange("EleAttr", value.EleAttr);

			value.Attr = (ZalreRen.Models.AttributeModel.AttrItem)ex.Exchange("Attr", value.Attr);

        }

        #endregion
	}
}
