/*
 * Groups a list of QuestCondition objects with an integer ValueMax. Each condition is read,
 * written, cloned and compared through the generic ObjectType routines, so the list can hold any
 * QuestCondition subclass. ValueMax is always handled before the list, and each static routine
 * casts its object argument to this type.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
	public class QuestConditionItem
	{
			/// <summary>
			/// Entries are typed only as the abstract QuestCondition, so which subclass each one is
			/// comes from the serialized data.
			/// </summary>
			public System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestCondition> Conditions = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestCondition>();
			public int ValueMax;

			public static object ReadQuestConditionItem(IDataReader reader)
			{
			QuestConditionItem ret = new QuestConditionItem();
			 // ValueMax is read first and then the conditions, the same order in which Write emits
			 // them.
			 ret.ValueMax = ObjectType.ReadInt32(reader.Node("ValueMax"));
						foreach (var n in reader.Nodes("Conditions"))
			{
			// ReadObject builds whatever concrete type the node describes; the cast throws if that
			// type is not a QuestCondition.
			ret.Conditions.Add((QuestCondition)(object)ObjectType.ReadObject(n, null));
			}
			return ret;
			}

			public static void WriteQuestConditionItem(IDataWriter writer, object value)
			{
			QuestConditionItem obj = (QuestConditionItem)value;
			if(obj == null) return;

			 ObjectType.WriteInt32(writer.Node("ValueMax"), obj.ValueMax);
			if (obj.Conditions != null)
			{
			var w = writer.Nodes("Conditions", obj.Conditions.Count);
			foreach (var v in obj.Conditions)
			{
			// Each entry goes through the generic object writer, so its concrete type is handled
			// there rather than by this class.
			ObjectType.WriteObject(w.Item(), v, false);
			}
			w.Finish();
			}
			else
			{
			writer.Nodes("Conditions", 0).Finish();
			}
			}
			public static object CloneQuestConditionItem(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new QuestConditionItem();
			}
			else
			{
			return null;
			}
			}

			QuestConditionItem src = (QuestConditionItem)source;
			QuestConditionItem desc = target != null ? (QuestConditionItem)target : new QuestConditionItem();
			
			desc.ValueMax = src.ValueMax;
						desc.Conditions.Clear();
			foreach (var v in src.Conditions)
			{
			// Each condition is cloned with a null target, so the copy holds new condition
			// objects; a target's old conditions are cleared first.
			desc.Conditions.Add(ObjectType.Clone<QuestCondition>(v, null, autoNew));
			}
			
			return desc;
			}

			public static bool ObjectEqualsQuestConditionItem(object obj1, object obj2)
			{
			QuestConditionItem src = (QuestConditionItem)obj1;
			QuestConditionItem dest = (QuestConditionItem)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
			// ValueMax is compared before the list, so items with different ValueMax values are
			// unequal without looking at any condition.
			if(src.ValueMax != dest.ValueMax) return false;
						if(src.Conditions.Count != dest.Conditions.Count) return false;
			for(int i=0; i<src.Conditions.Count; i++)
			{
			if(!ObjectType.ObjectEquals(src.Conditions[i], dest.Conditions[i])) return false;
			}
			

			return true;
			}

			public static void ExchangeQuestConditionItem(object obj, IExchange ex)
			{
			QuestConditionItem o = (QuestConditionItem)obj;
			if (o == null)
			{
			return;
			}

			o.ValueMax = (System.Int32)(object)ex.Exchange("ValueMax", o.ValueMax);
						o.Conditions = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestCondition>)(object)ex.Exchange("Conditions", o.Conditions);
			}
	}
}
