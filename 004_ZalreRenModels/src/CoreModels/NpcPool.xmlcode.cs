/*
 * Describes a pool: NpcPoolInfo holds entries, a condition list and its own Min and Max, and each
 * NpcPoolItemInfo holds string keys sharing one Weight. The condition list's element type is the
 * abstract NpcPoolCondition, so its entries go through ObjectType's general object routines
 * instead of a type-specific formatter. NpcPoolLvCondition is the one subclass declared here and
 * carries its own Min and Max. Each class has static Read, Write, Clone, ObjectEquals and Exchange
 * routines that take object arguments and cast them to the class.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;


namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// Abstract base for the entries of NpcPoolInfo.Condition. It has no members of its own.
	/// </summary>
	public abstract class NpcPoolCondition
	{
		protected NpcPoolCondition()
		{
		}
	}
	public class NpcPoolInfo
	{
		/// <summary>
		/// Both lists start empty. Clone and ObjectEquals use their Count and items without null
		/// checks.
		/// </summary>
		public List<NpcPoolItemInfo> Item = new List<NpcPoolItemInfo>();
		public List<NpcPoolCondition> Condition = new List<NpcPoolCondition>();
		/// <summary>
		/// The pool's own Min and Max, separate fields from those on an NpcPoolLvCondition entry.
		/// </summary>
		public int Min;
		public int Max;

		#region IO

		/// <summary>
		/// Reads Item entries through the NpcPoolItemInfo type info and Condition entries through
		/// ReadObject. Each result is cast to NpcPoolCondition, so an entry of any other type
		/// throws there.
		/// </summary>
		public static object ReadNpcPoolInfo(IDataReader reader)
		{
			var value = new NpcPoolInfo();

			foreach (IDataReader cur in reader.Nodes("Item"))
			{
				
				value.Item.Add((NpcPoolItemInfo)CoreModelFormatter.NpcPoolItemInfoTypeInfo.Read(cur));
				
			}
			foreach (IDataReader cur in reader.Nodes("Condition"))
			{
				
				value.Condition.Add((NpcPoolCondition)ObjectType.ReadObject(cur, null));
				
			}
			value.Min = ObjectType.ReadInt32(reader.Node("Min"));
			value.Max = ObjectType.ReadInt32(reader.Node("Max"));

			return value;
		}

		/// <summary>
		/// A null pool writes nothing. Lists are written with their count first, and null lists are
		/// written as empty arrays. Condition entries go through the general WriteObject routine,
		/// just as Read uses ReadObject.
		/// </summary>
		public static void WriteNpcPoolInfo(IDataWriter writer, object value)
		{
			var obj = (NpcPoolInfo)value;
			if (obj == null) return;
			if (obj.Item != null)
			{
				var arrayWriter = writer.Nodes("Item", obj.Item.Count);
				foreach (var item in obj.Item)
				{
					
					CoreModelFormatter.NpcPoolItemInfoTypeInfo.Write(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("Item", 0).Finish();
			}
			if (obj.Condition != null)
			{
				var arrayWriter = writer.Nodes("Condition", obj.Condition.Count);
				foreach (var item in obj.Condition)
				{
					
					ObjectType.WriteObject(arrayWriter.Item(), item, false);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("Condition", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("Min"), obj.Min);
			ObjectType.WriteInt32(writer.Node("Max"), obj.Max);
		}

		/// <summary>
		/// Clears and refills the target's lists, cloning each Item through its type info and each
		/// Condition with ObjectType.Clone&lt;NpcPoolCondition&gt;, then copies Min and Max. With a
		/// null source, autoNew chooses between a new empty pool and null.
		/// </summary>
		public static object CloneNpcPoolInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcPoolInfo();
				else
					return null;
			}
			var src = (NpcPoolInfo)source;
			var value = target != null ? (NpcPoolInfo)target : new NpcPoolInfo();

			value.Item.Clear();
			foreach (var item in src.Item)
				value.Item.Add((NpcPoolItemInfo)CoreModelFormatter.NpcPoolItemInfoTypeInfo.Clone(item, null, autoNew));
			value.Condition.Clear();
			foreach (var item in src.Condition)
				value.Condition.Add(ObjectType.Clone<NpcPoolCondition>(item, null, autoNew));
			value.Min = src.Min;
			value.Max = src.Max;

			return value;
		}

		/// <summary>
		/// Order matters in both lists, so pools with the same two items in swapped positions
		/// compare unequal. Condition entries are compared with the general ObjectEquals.
		/// </summary>
		public static bool ObjectEqualsNpcPoolInfo(object obj1, object obj2)
		{
			var value1 = (NpcPoolInfo)obj1;
			var value2 = (NpcPoolInfo)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Item.Count != value2.Item.Count) return false;
			for (var i = 0; i < value1.Item.Count; i++) 
			{
				if (!CoreModelFormatter.NpcPoolItemInfoTypeInfo.ObjectEquals(value1.Item[i], value2.Item[i])) return false;
			}
			if(value1.Condition.Count != value2.Condition.Count) return false;
			for (var i = 0; i < value1.Condition.Count; i++) 
			{
				if (!ObjectType.ObjectEquals(value1.Condition[i], value2.Condition[i])) return false;
			}
			if(value1.Min != value2.Min) return false;
			if(value1.Max != value2.Max) return false;

			return true;
		}

		/// <summary>
		/// Stores whatever ex returns for each field, so the list fields can end up holding a
		/// different list or null.
		/// </summary>
		public static void ExchangeNpcPoolInfo(object obj, IExchange ex)
		{
			var value = (NpcPoolInfo)obj;
			if (value == null) return;

			value.Item = (List<NpcPoolItemInfo>)ex.Exchange("Item", value.Item);
			value.Condition = (List<NpcPoolCondition>)ex.Exchange("Condition", value.Condition);
			value.Min = (int)ex.Exchange("Min", value.Min);
			value.Max = (int)ex.Exchange("Max", value.Max);
		}

		#endregion

		public NpcPoolInfo()
		{
		}
	}
	/// <summary>
	/// One weighted entry of a pool: a list of string keys that share one Weight.
	/// </summary>
	public class NpcPoolItemInfo
	{
		public List<string> Npc = new List<string>();
		public int Weight;

		#region IO

		public static object ReadNpcPoolItemInfo(IDataReader reader)
		{
			var value = new NpcPoolItemInfo();

			foreach (IDataReader cur in reader.Nodes("Npc"))
			{
				
				value.Npc.Add(ObjectType.ReadString(cur));
				
			}
			value.Weight = ObjectType.ReadInt32(reader.Node("Weight"));

			return value;
		}

		/// <summary>
		/// A null Npc list is written as an empty array, so it reads back as an empty list.
		/// </summary>
		public static void WriteNpcPoolItemInfo(IDataWriter writer, object value)
		{
			var obj = (NpcPoolItemInfo)value;
			if (obj == null) return;
			if (obj.Npc != null)
			{
				var arrayWriter = writer.Nodes("Npc", obj.Npc.Count);
				foreach (var item in obj.Npc)
				{
					
					ObjectType.WriteString(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("Npc", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
		}

		/// <summary>
		/// Copying string references is enough because strings are immutable. The target's old keys
		/// are cleared first.
		/// </summary>
		public static object CloneNpcPoolItemInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcPoolItemInfo();
				else
					return null;
			}
			var src = (NpcPoolItemInfo)source;
			var value = target != null ? (NpcPoolItemInfo)target : new NpcPoolItemInfo();

			value.Npc.Clear();
			foreach (var item in src.Npc)
				value.Npc.Add(item);
			value.Weight = src.Weight;

			return value;
		}

		/// <summary>
		/// Keys compare by value and by position, so ["a","b"] and ["b","a"] are unequal.
		/// </summary>
		public static bool ObjectEqualsNpcPoolItemInfo(object obj1, object obj2)
		{
			var value1 = (NpcPoolItemInfo)obj1;
			var value2 = (NpcPoolItemInfo)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Npc.Count != value2.Npc.Count) return false;
			for (var i = 0; i < value1.Npc.Count; i++) 
			{
				if(value1.Npc[i] != value2.Npc[i]) return false;
			}
			if(value1.Weight != value2.Weight) return false;

			return true;
		}

		public static void ExchangeNpcPoolItemInfo(object obj, IExchange ex)
		{
			var value = (NpcPoolItemInfo)obj;
			if (value == null) return;

			value.Npc = (List<string>)ex.Exchange("Npc", value.Npc);
			value.Weight = (int)ex.Exchange("Weight", value.Weight);
		}

		#endregion

		public NpcPoolItemInfo()
		{
		}
	}
	/// <summary>
	/// The one NpcPoolCondition subclass declared here, holding a Min and a Max. Its routines
	/// handle those two integers the same way NpcPoolInfo handles its own.
	/// </summary>
	public class NpcPoolLvCondition : NpcPoolCondition
	{
		public int Min;
		public int Max;

		#region IO

		public static object ReadNpcPoolLvCondition(IDataReader reader)
		{
			var value = new NpcPoolLvCondition();

			value.Min = ObjectType.ReadInt32(reader.Node("Min"));
			value.Max = ObjectType.ReadInt32(reader.Node("Max"));

			return value;
		}

		public static void WriteNpcPoolLvCondition(IDataWriter writer, object value)
		{
			var obj = (NpcPoolLvCondition)value;
			if (obj == null) return;
			ObjectType.WriteInt32(writer.Node("Min"), obj.Min);
			ObjectType.WriteInt32(writer.Node("Max"), obj.Max);
		}

		public static object CloneNpcPoolLvCondition(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcPoolLvCondition();
				else
					return null;
			}
			var src = (NpcPoolLvCondition)source;
			var value = target != null ? (NpcPoolLvCondition)target : new NpcPoolLvCondition();

			value.Min = src.Min;
			value.Max = src.Max;

			return value;
		}

		/// <summary>
		/// Equal when both are null, or when both hold the same Min and the same Max.
		/// </summary>
		public static bool ObjectEqualsNpcPoolLvCondition(object obj1, object obj2)
		{
			var value1 = (NpcPoolLvCondition)obj1;
			var value2 = (NpcPoolLvCondition)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Min != value2.Min) return false;
			if(value1.Max != value2.Max) return false;

			return true;
		}

		public static void ExchangeNpcPoolLvCondition(object obj, IExchange ex)
		{
			var value = (NpcPoolLvCondition)obj;
			if (value == null) return;

			value.Min = (int)ex.Exchange("Min", value.Min);
			value.Max = (int)ex.Exchange("Max", value.Max);
		}

		#endregion

		public NpcPoolLvCondition()
		{
		}
	}
}
