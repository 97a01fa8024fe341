/*
 * Describes an event with a title, seven precondition objects, timing and count values, a trigger
 * position and area, display strings and two dialog keys, together with static read, write, clone,
 * equality and exchange routines for all of them. Read, Write, Clone and ObjectEquals pass nested
 * values to their formatter type infos, while strings, ints, the bool and the enum are handled
 * directly. Pres gathers the seven preconditions into one cached list so callers can walk them
 * together, and the two Get...Object methods resolve the dialog keys through DataStorage. None of
 * the static routines reads, writes, copies or compares the cache behind Pres.
 */
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class AdventureEventInfo
    {
        public string Title;
        /// <summary>
        /// All seven precondition fields must convert to QuestPreCondition, since Pres puts them
        /// into one List&lt;QuestPreCondition&gt;; adding another precondition means a field, an
        /// entry in each of the five static routines, and an entry in Pres.
        /// </summary>
        public PreConditionItems PreConditionItems;
        public PreConditionQuests PreConditionQuests;
        public PreConditionExclusiveQuests PreConditionExclusiveQuests;
        public PreConditionNegativeQuests PreConditionNegativeQuests;
        public PreConditionExclusiveItems PreConditionExclusiveItems;
        public PreConditionLv PreConditionLv;
        public PreConditionTime PreConditionTime;
        public bool IsNotRandom;
        /// <summary>
        /// CD and ShowTime share the ApTimeInfo type but are read, written, cloned and compared
        /// separately through CoreModelFormatter.ApTimeInfoTypeInfo.
        /// </summary>
        public ZalreRen.Models.CoreModels.ApTimeInfo CD;
        public int LimitCount;
        public int Weight;
        public ZalreRen.Models.CoreModels.ApTimeInfo ShowTime;
        public ZalreRen.Models.MapModels.MapKeyPosInfo TriggerPoint;
        public string PointIcon;
        public string PointEff;
        /// <summary>
        /// Stored as an enum, so Read goes through ReadEnum with the MapAreaType type and Write
        /// through WriteEnum.
        /// </summary>
        public ZalreRen.Models.MapModels.MapAreaType TriggerArea;
        public string EventDialog;
        public string TipDialog;
        /// <summary>
        /// Backing store for Pres; null until the first Pres read, and nothing in this class resets
        /// it afterwards.
        /// </summary>
        private List<QuestPreCondition> questPreConditions;
        /// <summary>
        /// Built on first access from the precondition fields' values at that moment and then
        /// returned unchanged. It holds the objects, not the fields, so assigning a new object to a
        /// field later, for example through Exchange or by cloning into this instance, is not seen
        /// by Pres. A null field becomes a null entry.
        /// </summary>
        public List<QuestPreCondition> Pres {
            get {
                if (questPreConditions == null) {
                    // The order here differs from field order; callers walking Pres see items,
                    // exclusive items, quests, exclusive quests, level, time, then negative quests.
                    questPreConditions = new List<QuestPreCondition> { PreConditionItems, PreConditionExclusiveItems, PreConditionQuests, PreConditionExclusiveQuests, PreConditionLv, PreConditionTime, PreConditionNegativeQuests };
                }

                // Callers receive the cached list itself, so adding or removing items changes what
                // every later Pres read returns.
                return questPreConditions;
            }
        }

        /// <summary>
        /// Looks up the EventDialog key as a DialogBase; the as-cast gives null if the stored
        /// object has another type.
        /// </summary>
        public global::ZalreRen.Models.ViewModels.DialogBase GetEventDialogObject() { return DataStorage.GetObject(EventDialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase; }

        /// <summary>
        /// Same lookup for TipDialog; this method keeps no copy and calls DataStorage on each call.
        /// </summary>
        public global::ZalreRen.Models.ViewModels.DialogBase GetTipDialogObject() { return DataStorage.GetObject(TipDialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase; }

        /// <summary>
        /// Builds a fresh instance, so its Pres cache starts empty; each field is taken from the
        /// node of the same name, and nested values go to the matching type info's Read.
        /// </summary>
        public static object ReadAdventureEventInfo(IDataReader reader)
        {
            var __obj = new AdventureEventInfo();
            __obj.Title=ObjectType.ReadString(reader.Node("Title"));
            __obj.PreConditionItems=(PreConditionItems)QuestModelFormatter.PreConditionItemsTypeInfo.Read(reader.Node("PreConditionItems"));
            __obj.PreConditionQuests=(PreConditionQuests)QuestModelFormatter.PreConditionQuestsTypeInfo.Read(reader.Node("PreConditionQuests"));
            __obj.PreConditionExclusiveQuests=(PreConditionExclusiveQuests)QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Read(reader.Node("PreConditionExclusiveQuests"));
            __obj.PreConditionNegativeQuests=(PreConditionNegativeQuests)QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Read(reader.Node("PreConditionNegativeQuests"));
            __obj.PreConditionExclusiveItems=(PreConditionExclusiveItems)QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Read(reader.Node("PreConditionExclusiveItems"));
            __obj.PreConditionLv=(PreConditionLv)QuestModelFormatter.PreConditionLvTypeInfo.Read(reader.Node("PreConditionLv"));
            __obj.PreConditionTime=(PreConditionTime)QuestModelFormatter.PreConditionTimeTypeInfo.Read(reader.Node("PreConditionTime"));
            __obj.IsNotRandom=ObjectType.ReadBoolean(reader.Node("IsNotRandom"));

            __obj.CD=(ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("CD"));
            __obj.LimitCount=ObjectType.ReadInt32(reader.Node("LimitCount"));
            __obj.Weight=ObjectType.ReadInt32(reader.Node("Weight"));
            __obj.ShowTime=(ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("ShowTime"));
            __obj.TriggerPoint=(ZalreRen.Models.MapModels.MapKeyPosInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Read(reader.Node("TriggerPoint"));
            __obj.PointIcon=ObjectType.ReadString(reader.Node("PointIcon"));
            __obj.PointEff=ObjectType.ReadString(reader.Node("PointEff"));
            // The enum is read through ReadEnum with the MapAreaType type and then cast, mirroring
            // WriteEnum in Write.
            __obj.TriggerArea=(ZalreRen.Models.MapModels.MapAreaType)ObjectType.ReadEnum(reader.Node("TriggerArea"),typeof(ZalreRen.Models.MapModels.MapAreaType));
            __obj.EventDialog=ObjectType.ReadString(reader.Node("EventDialog"));
            __obj.TipDialog=ObjectType.ReadString(reader.Node("TipDialog"));
            return __obj;
        }

        /// <summary>
        /// Uses the same node names in the same order as Read; renaming or adding a field has to
        /// change both, or data written by one is not found under that name by the other.
        /// </summary>
        public static void WriteAdventureEventInfo(IDataWriter writer, object value)
        {
            // The cast throws InvalidCastException for an object of another type, while null
            // passes and the next line then writes no nodes at all.
            AdventureEventInfo __obj = (AdventureEventInfo)value;
			if(__obj==null) return;
            ObjectType.WriteString(writer.Node("Title"), __obj.Title);
            QuestModelFormatter.PreConditionItemsTypeInfo.Write(writer.Node("PreConditionItems"), __obj.PreConditionItems);
            QuestModelFormatter.PreConditionQuestsTypeInfo.Write(writer.Node("PreConditionQuests"), __obj.PreConditionQuests);
            QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Write(writer.Node("PreConditionExclusiveQuests"), __obj.PreConditionExclusiveQuests);
            QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Write(writer.Node("PreConditionNegativeQuests"), __obj.PreConditionNegativeQuests);
            QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Write(writer.Node("PreConditionExclusiveItems"), __obj.PreConditionExclusiveItems);
            QuestModelFormatter.PreConditionLvTypeInfo.Write(writer.Node("PreConditionLv"), __obj.PreConditionLv);
            QuestModelFormatter.PreConditionTimeTypeInfo.Write(writer.Node("PreConditionTime"), __obj.PreConditionTime);
            ObjectType.WriteBoolean(writer.Node("IsNotRandom"), __obj.IsNotRandom);

            ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("CD"), __obj.CD);
            ObjectType.WriteInt32(writer.Node("LimitCount"), __obj.LimitCount);
            ObjectType.WriteInt32(writer.Node("Weight"), __obj.Weight);
            ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("ShowTime"), __obj.ShowTime);
            ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Write(writer.Node("TriggerPoint"), __obj.TriggerPoint);
            ObjectType.WriteString(writer.Node("PointIcon"), __obj.PointIcon);
            ObjectType.WriteString(writer.Node("PointEff"), __obj.PointEff);
            ObjectType.WriteEnum(writer.Node("TriggerArea"), __obj.TriggerArea);
            ObjectType.WriteString(writer.Node("EventDialog"), __obj.EventDialog);
            ObjectType.WriteString(writer.Node("TipDialog"), __obj.TipDialog);
        }

        /// <summary>
        /// With a null source, autoNew picks a new empty instance or null; otherwise fields go into
        /// the supplied target or a new one. Strings, ints, the bool and the enum are copied by
        /// assignment, and each nested object is passed to its type info's Clone with a null target
        /// and the same autoNew instead of being assigned.
        /// </summary>
        public static object CloneAdventureEventInfo(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new AdventureEventInfo();
                else return null;
            }

            AdventureEventInfo __obj = (AdventureEventInfo)source;
            var __newTarget = target != null ? (AdventureEventInfo)target : new AdventureEventInfo();
			__newTarget.Title=__obj.Title;
			// If the target had already built its Pres list, that list keeps the target's earlier
			// precondition objects, because these lines replace fields, not list entries.
			__newTarget.PreConditionItems=(PreConditionItems)QuestModelFormatter.PreConditionItemsTypeInfo.Clone(__obj.PreConditionItems,null,autoNew);
			__newTarget.PreConditionQuests=(PreConditionQuests)QuestModelFormatter.PreConditionQuestsTypeInfo.Clone(__obj.PreConditionQuests,null,autoNew);
			__newTarget.PreConditionExclusiveQuests=(PreConditionExclusiveQuests)QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Clone(__obj.PreConditionExclusiveQuests,null,autoNew);
			__newTarget.PreConditionNegativeQuests=(PreConditionNegativeQuests)QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Clone(__obj.PreConditionNegativeQuests,null,autoNew);
			__newTarget.PreConditionExclusiveItems=(PreConditionExclusiveItems)QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Clone(__obj.PreConditionExclusiveItems,null,autoNew);
			__newTarget.PreConditionLv=(PreConditionLv)QuestModelFormatter.PreConditionLvTypeInfo.Clone(__obj.PreConditionLv,null,autoNew);
			__newTarget.PreConditionTime=(PreConditionTime)QuestModelFormatter.PreConditionTimeTypeInfo.Clone(__obj.PreConditionTime,null,autoNew);
			__newTarget.IsNotRandom=__obj.IsNotRandom;

			__newTarget.CD=(ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Clone(__obj.CD,null,autoNew);
			__newTarget.LimitCount=__obj.LimitCount;
			__newTarget.Weight=__obj.Weight;
			__newTarget.ShowTime=(ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Clone(__obj.ShowTime,null,autoNew);
			__newTarget.TriggerPoint=(ZalreRen.Models.MapModels.MapKeyPosInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Clone(__obj.TriggerPoint,null,autoNew);
			__newTarget.PointIcon=__obj.PointIcon;
			__newTarget.PointEff=__obj.PointEff;
			__newTarget.TriggerArea=__obj.TriggerArea;
			__newTarget.EventDialog=__obj.EventDialog;
			__newTarget.TipDialog=__obj.TipDialog;
            return __newTarget;
        }

        /// <summary>
        /// Compares field by field in declaration order and returns false at the first difference,
        /// with strings compared by value and nested values through their type info's ObjectEquals.
        /// Two instances that differ only in Weight, say 5 and 6, pass every check up to Weight and
        /// return false there. The Pres cache is not part of the comparison.
        /// </summary>
        public static bool ObjectEqualsAdventureEventInfo(object obj1,object obj2)
        {
            AdventureEventInfo __obj1=(AdventureEventInfo)obj1;
            AdventureEventInfo __obj2=(AdventureEventInfo)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            if (__obj1.Title != __obj2.Title)  return false;
            if (!QuestModelFormatter.PreConditionItemsTypeInfo.ObjectEquals(__obj1.PreConditionItems,__obj2.PreConditionItems))  return false;
            if (!QuestModelFormatter.PreConditionQuestsTypeInfo.ObjectEquals(__obj1.PreConditionQuests,__obj2.PreConditionQuests))  return false;
            if (!QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.ObjectEquals(__obj1.PreConditionExclusiveQuests,__obj2.PreConditionExclusiveQuests))  return false;
            if (!QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.ObjectEquals(__obj1.PreConditionNegativeQuests,__obj2.PreConditionNegativeQuests))  return false;
            if (!QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.ObjectEquals(__obj1.PreConditionExclusiveItems,__obj2.PreConditionExclusiveItems))  return false;
            if (!QuestModelFormatter.PreConditionLvTypeInfo.ObjectEquals(__obj1.PreConditionLv,__obj2.PreConditionLv))  return false;
            if (!QuestModelFormatter.PreConditionTimeTypeInfo.ObjectEquals(__obj1.PreConditionTime,__obj2.PreConditionTime))  return false;
            if (__obj1.IsNotRandom != __obj2.IsNotRandom)  return false;

            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(__obj1.CD,__obj2.CD))  return false;
            if (__obj1.LimitCount != __obj2.LimitCount)  return false;
            if (__obj1.Weight != __obj2.Weight)  return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(__obj1.ShowTime,__obj2.ShowTime))  return false;
            if (!ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.ObjectEquals(__obj1.TriggerPoint,__obj2.TriggerPoint))  return false;
            if (__obj1.PointIcon != __obj2.PointIcon)  return false;
            if (__obj1.PointEff != __obj2.PointEff)  return false;
            if (__obj1.TriggerArea != __obj2.TriggerArea)  return false;
            if (__obj1.EventDialog != __obj2.EventDialog)  return false;
            if (__obj1.TipDialog != __obj2.TipDialog)  return false;
            return true;
        }

        /// <summary>
        /// Hands each field's current value to ex under its name and stores the returned object
        /// back, so the exchange can read or replace any field; each cast needs the returned object
        /// to match the field's type, for example a boxed int for LimitCount and Weight.
        /// </summary>
        public static void ExchangeAdventureEventInfo(object obj,IExchange ex)
        {
            AdventureEventInfo __obj = (AdventureEventInfo)obj;
            if(__obj==null) return;
			__obj.Title=(string)ex.Exchange("Title",__obj.Title);
			// A new precondition object assigned here is not reflected in a Pres list built
			// earlier.
			__obj.PreConditionItems=(PreConditionItems)ex.Exchange("PreConditionItems",__obj.PreConditionItems);
			__obj.PreConditionQuests=(PreConditionQuests)ex.Exchange("PreConditionQuests",__obj.PreConditionQuests);
			__obj.PreConditionExclusiveQuests=(PreConditionExclusiveQuests)ex.Exchange("PreConditionExclusiveQuests",__obj.PreConditionExclusiveQuests);
			__obj.PreConditionNegativeQuests=(PreConditionNegativeQuests)ex.Exchange("PreConditionNegativeQuests",__obj.PreConditionNegativeQuests);
			__obj.PreConditionExclusiveItems=(PreConditionExclusiveItems)ex.Exchange("PreConditionExclusiveItems",__obj.PreConditionExclusiveItems);
			__obj.PreConditionLv=(PreConditionLv)ex.Exchange("PreConditionLv",__obj.PreConditionLv);
			__obj.PreConditionTime=(PreConditionTime)ex.Exchange("PreConditionTime",__obj.PreConditionTime);
			__obj.IsNotRandom=(bool)ex.Exchange("IsNotRandom",__obj.IsNotRandom);

			__obj.CD=(ZalreRen.Models.CoreModels.ApTimeInfo)ex.Exchange("CD",__obj.CD);
			__obj.LimitCount=(int)ex.Exchange("LimitCount",__obj.LimitCount);
			__obj.Weight=(int)ex.Exchange("Weight",__obj.Weight);
			__obj.ShowTime=(ZalreRen.Models.CoreModels.ApTimeInfo)ex.Exchange("ShowTime",__obj.ShowTime);
			__obj.TriggerPoint=(ZalreRen.Models.MapModels.MapKeyPosInfo)ex.Exchange("TriggerPoint",__obj.TriggerPoint);
			__obj.PointIcon=(string)ex.Exchange("PointIcon",__obj.PointIcon);
			__obj.PointEff=(string)ex.Exchange("PointEff",__obj.PointEff);
			__obj.TriggerArea=(ZalreRen.Models.MapModels.MapAreaType)ex.Exchange("TriggerArea",__obj.TriggerArea);
			// EventDialog and TipDialog pass through as key strings; GetEventDialogObject and
			// GetTipDialogObject resolve whatever key is left after the exchange.
			__obj.EventDialog=(string)ex.Exchange("EventDialog",__obj.EventDialog);
			__obj.TipDialog=(string)ex.Exchange("TipDialog",__obj.TipDialog);
        }

    }
}
