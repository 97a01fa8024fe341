/*
 * Four plain data classes, each with static Read, Write, Clone, ObjectEquals and Exchange
 * functions that work field by field on named nodes. These functions are the delegates a formatter
 * registers so the serialization layer can handle each type. AnimaWineEffectInfo holds a
 * PlayerInventoryItem, and AddAnimaWineEffectNotify holds a list of AnimaWineEffectInfo. Each
 * level hands its nested fields to the registered type info of the child type rather than handling
 * them inline. Write does nothing for a null value, Read always builds a new object, and Clone
 * fills a given target in place or creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using Melvitor.Rex;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// Holds an inventory item with a use time, an end time and a lock flag. The constructor sets
    /// nothing, so Item stays null until Read, Clone, Exchange or FixData assigns it.
    /// </summary>
    public class AnimaWineEffectInfo
    {
        public AnimaWineEffectInfo()
        {
        }
    
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem Item;
        
        public DateTime UseTime;
        
        public DateTime EndTime;

        public bool IsLock;
		
		/// <summary>
		/// Makes sure Item is non-null and then lets the item fix its own data. Read does not call
		/// this, so an object read from data keeps whatever Item the item reader returned until
		/// FixData runs.
		/// </summary>
		public void FixData()
        {
            if (Item == null) { Item = new ZalreRen.Models.InventoryModels.PlayerInventoryItem(); }
			Item.FixData();
        }

        public static object ReadAnimaWineEffectInfo(IDataReader reader)
        {
            AnimaWineEffectInfo av = new AnimaWineEffectInfo();
            // The item is read through the registered PlayerInventoryItem type info rather than
            // field by field, so its layout stays with its own formatter. The node names here must
            // match the ones in WriteAnimaWineEffectInfo.
            av.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
			av.UseTime = ObjectType.ReadDateTime(reader.Node("UseTime"));
            av.EndTime = ObjectType.ReadDateTime(reader.Node("EndTime"));
            av.IsLock = ObjectType.ReadBoolean(reader.Node("IsLock"));
            return av;
        }

        public static void WriteAnimaWineEffectInfo(IDataWriter writer, object value)
        {
            AnimaWineEffectInfo av = (AnimaWineEffectInfo)value;
            // A null value writes no nodes at all.
            if (av == null)
            {
                return;
            }
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), av.Item);
			ObjectType.WriteDateTime(writer.Node("UseTime"), av.UseTime);
            ObjectType.WriteDateTime(writer.Node("EndTime"), av.EndTime);
            ObjectType.WriteBoolean(writer.Node("IsLock"), av.IsLock);
        }

        /// <summary>
        /// Copies source into target when a target is given, otherwise into a new instance, and
        /// returns the result. A null source yields a fresh empty instance only when autoNew is
        /// true, and null otherwise.
        /// </summary>
        public static object CloneAnimaWineEffectInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new AnimaWineEffectInfo() : null;
            }

            AnimaWineEffectInfo s1 = (AnimaWineEffectInfo)source;
            AnimaWineEffectInfo s2 = target != null ? (AnimaWineEffectInfo)target : new AnimaWineEffectInfo();
            // The item is cloned with a null target, so the copy gets its own item object and any
            // item already in target is replaced, not overwritten in place. autoNew is passed on,
            // so a null source item becomes a new empty item when autoNew is true.
            s2.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(s1.Item, null, autoNew);
			s2.UseTime = s1.UseTime;
            s2.EndTime = s1.EndTime;
            s2.IsLock = s1.IsLock;
            return s2;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise Item is compared through its
        /// type info and the other fields by value, returning false at the first difference.
        /// </summary>
        public static bool ObjectEqualsAnimaWineEffectInfo(object obj1, object obj2)
        {
            AnimaWineEffectInfo s1 = (AnimaWineEffectInfo)obj1;
            AnimaWineEffectInfo s2 = (AnimaWineEffectInfo)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(s1.Item, s2.Item)) return false;
			// DateTime inequality compares ticks only, so a UTC time and a local time with the
			// same tick count are treated as equal.
			if (s1.UseTime != s2.UseTime) return false;
            if (s1.EndTime != s2.EndTime) return false;
            if (s1.IsLock != s2.IsLock) return false;
            return true;
        }

        /// <summary>
        /// Passes each field with its name to the exchanger and stores back what it returns, in the
        /// same field order as the other functions. Each result is cast to the field's type, so it
        /// must be of that type.
        /// </summary>
        public static void ExchangeAnimaWineEffectInfo(object obj, IExchange ex)
        {
            AnimaWineEffectInfo s = (AnimaWineEffectInfo)obj;
            if (s == null)
            {
                return;
            }
            s.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Item", s.Item);
			s.UseTime = (DateTime)ex.Exchange("UseTime", s.UseTime);
            s.EndTime = (DateTime)ex.Exchange("EndTime", s.EndTime);
            s.IsLock = (bool)ex.Exchange("IsLock", s.IsLock);
        }
	}

    /// <summary>
    /// Pairs a float player value with a list of effect infos. The constructor creates the list so
    /// that Read and Clone can append to it directly.
    /// </summary>
    public class AddAnimaWineEffectNotify
    {
        public AddAnimaWineEffectNotify()
        {
            AccelerateEffects = new System.Collections.Generic.List<AnimaWineEffectInfo>();
        }
    
        public ZalreRen.Models.CoreModels.PlayerValueFloat AnimaWine;
        
        public List<AnimaWineEffectInfo> AccelerateEffects;
		

        public static object ReadAddAnimaWineEffectNotify(IDataReader reader)
        {
            AddAnimaWineEffectNotify av = new AddAnimaWineEffectNotify();
            av.AnimaWine = (ZalreRen.Models.CoreModels.PlayerValueFloat)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerValueFloatTypeInfo.Read(reader.Node("AnimaWine"));

            // Each array node becomes one effect, read through the AnimaWineEffectInfo type info
            // and appended in node order to the list the constructor created.
            foreach (IDataReader reader1 in reader.Nodes("AccelerateEffects"))
            {
                av.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(reader1));
            }
            return av;
        }

        public static void WriteAddAnimaWineEffectNotify(IDataWriter writer, object value)
        {
            AddAnimaWineEffectNotify av = (AddAnimaWineEffectNotify)value;
            if (av == null)
            {
                return;
            }
            ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerValueFloatTypeInfo.Write(writer.Node("AnimaWine"), av.AnimaWine);

            // A null list is written as an array of zero items, so after a write and read it comes
            // back as an empty list rather than null.
            if (av.AccelerateEffects != null)
            {
                // The array writer is opened with the element count up front, and Finish closes it
                // once every item is written.
                IDataArrayWriter arrayWriter = writer.Nodes("AccelerateEffects", av.AccelerateEffects.Count);
                foreach (AnimaWineEffectInfo item1 in av.AccelerateEffects)
                {
                    AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Write(arrayWriter.Item(), item1);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("AccelerateEffects", 0).Finish();
            }
		}

        public static object CloneAddAnimaWineEffectNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new AddAnimaWineEffectNotify() : null;
            }

            AddAnimaWineEffectNotify s1 = (AddAnimaWineEffectNotify)source;
            AddAnimaWineEffectNotify s2 = target != null ? (AddAnimaWineEffectNotify)target : new AddAnimaWineEffectNotify();
            s2.AnimaWine = (ZalreRen.Models.CoreModels.PlayerValueFloat)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerValueFloatTypeInfo.Clone(s1.AnimaWine, null, autoNew);

            // Target's list is emptied and refilled with clones, so effects already in target are
            // dropped and no effect instance is shared. For example, a source with 2 effects and a
            // target with 3 leaves target holding the 2 clones.
            s2.AccelerateEffects.Clear();
            foreach(var item in s1.AccelerateEffects)
            {
                s2.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(item, null, autoNew));
            }
            return s2;
        }

        public static bool ObjectEqualsAddAnimaWineEffectNotify(object obj1, object obj2)
        {
            AddAnimaWineEffectNotify s1 = (AddAnimaWineEffectNotify)obj1;
            AddAnimaWineEffectNotify s2 = (AddAnimaWineEffectNotify)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerValueFloatTypeInfo.ObjectEquals(s1.AnimaWine, s2.AnimaWine)) return false;

            // Lists are compared by length and then position by position, so the same effects in a
            // different order count as unequal.
            if (s1.AccelerateEffects.Count != s2.AccelerateEffects.Count) return false;
            for (int i1 = 0; i1 < s1.AccelerateEffects.Count; i1++)
            {
                if (!AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(s1.AccelerateEffects[i1], s2.AccelerateEffects[i1])) return false;
            }
            return true;
        }

        public static void ExchangeAddAnimaWineEffectNotify(object obj, IExchange ex)
        {
            AddAnimaWineEffectNotify s = (AddAnimaWineEffectNotify)obj;
            if (s == null)
            {
                return;
            }
            s.AnimaWine = (ZalreRen.Models.CoreModels.PlayerValueFloat)ex.Exchange("AnimaWine", s.AnimaWine);
            // The whole list passes through the exchanger as one value, so any per-item handling
            // is left to the exchanger.
            s.AccelerateEffects = (List<AnimaWineEffectInfo>)ex.Exchange("AccelerateEffects", s.AccelerateEffects);
        }
	}

    /// <summary>
    /// Adds one float to the inherited effect class. These functions read, write, clone, compare
    /// and exchange only Value, so no inherited field is handled here.
    /// </summary>
    public class AnimaWineEffectExInfo: ZalreRen.Models.InventoryModels.PropertyEffectExInfo
    {
        public AnimaWineEffectExInfo()
        {
        }
    
        public float Value;
		

        public static object ReadAnimaWineEffectExInfo(IDataReader reader)
        {
            AnimaWineEffectExInfo av = new AnimaWineEffectExInfo();
            av.Value = ObjectType.ReadSingle(reader.Node("Value"));
            return av;
        }

        public static void WriteAnimaWineEffectExInfo(IDataWriter writer, object value)
        {
            AnimaWineEffectExInfo av = (AnimaWineEffectExInfo)value;
            if (av == null)
            {
                return;
            }
            ObjectType.WriteSingle(writer.Node("Value"), av.Value);
        }

        public static object CloneAnimaWineEffectExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new AnimaWineEffectExInfo() : null;
            }

            AnimaWineEffectExInfo s1 = (AnimaWineEffectExInfo)source;
            AnimaWineEffectExInfo s2 = target != null ? (AnimaWineEffectExInfo)target : new AnimaWineEffectExInfo();
            s2.Value = s1.Value;
            return s2;
        }

        public static bool ObjectEqualsAnimaWineEffectExInfo(object obj1, object obj2)
        {
            AnimaWineEffectExInfo s1 = (AnimaWineEffectExInfo)obj1;
            AnimaWineEffectExInfo s2 = (AnimaWineEffectExInfo)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            // Exact float comparison: values that differ only by rounding count as different.
            if (s1.Value != s2.Value) return false;
            return true;
        }

        public static void ExchangeAnimaWineEffectExInfo(object obj, IExchange ex)
        {
            AnimaWineEffectExInfo s = (AnimaWineEffectExInfo)obj;
            if (s == null)
            {
                return;
            }
            s.Value = (float)ex.Exchange("Value", s.Value);
        }
	}

    /// <summary>
    /// Holds a role id string, an int experience amount and a full flag. Clone copies the string
    /// reference, so both objects share the same immutable string.
    /// </summary>
    public class AnimaWineExpResult
    {
        public AnimaWineExpResult()
        {
        }
    
        public string RoleId;
        
        public int Exp;

        public bool IsFull;
		

        public static object ReadAnimaWineExpResult(IDataReader reader)
        {
            AnimaWineExpResult av = new AnimaWineExpResult();
            av.RoleId = ObjectType.ReadString(reader.Node("RoleId"));
            av.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
            av.IsFull = ObjectType.ReadBoolean(reader.Node("IsFull"));
            return av;
        }

        public static void WriteAnimaWineExpResult(IDataWriter writer, object value)
        {
            AnimaWineExpResult av = (AnimaWineExpResult)value;
            if (av == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("RoleId"), av.RoleId);
            ObjectType.WriteInt32(writer.Node("Exp"), av.Exp);
            ObjectType.WriteBoolean(writer.Node("IsFull"), av.IsFull);
        }

        public static object CloneAnimaWineExpResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new AnimaWineExpResult() : null;
            }

            AnimaWineExpResult s1 = (AnimaWineExpResult)source;
            AnimaWineExpResult s2 = target != null ? (AnimaWineExpResult)target : new AnimaWineExpResult();
            s2.RoleId = s1.RoleId;
            s2.Exp = s1.Exp;
            s2.IsFull = s1.IsFull;
            return s2;
        }

        public static bool ObjectEqualsAnimaWineExpResult(object obj1, object obj2)
        {
            AnimaWineExpResult s1 = (AnimaWineExpResult)obj1;
            AnimaWineExpResult s2 = (AnimaWineExpResult)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            // String inequality compares contents ordinally, so equal ids from different string
            // instances match, and two null ids are equal.
            if (s1.RoleId != s2.RoleId) return false;
            if (s1.Exp != s2.Exp) return false;
            if (s1.IsFull != s2.IsFull) return false;
            return true;
        }

        public static void ExchangeAnimaWineExpResult(object obj, IExchange ex)
        {
            AnimaWineExpResult s = (AnimaWineExpResult)obj;
            if (s == null)
            {
                return;
            }
            s.RoleId = (string)ex.Exchange("RoleId", s.RoleId);
            s.Exp = (int)ex.Exchange("Exp", s.Exp);
            s.IsFull = (bool)ex.Exchange("IsFull", s.IsFull);
        }
	}
}
