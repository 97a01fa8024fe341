/*
 * Holds an index/weight pair with five static routines that take Melvitor reader, writer and
 * exchange objects. Read builds a fresh instance from the "Index" and "Weight" nodes, and write
 * emits the same two nodes. Clone copies into a supplied or new instance, equality compares both
 * fields, and exchange passes each field through an IExchange and stores what comes back. The node
 * name strings are the keys in both directions, so renaming one means changing it in every
 * routine.
 */
using System;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class RandomWeightCellInfo
	{
		public int Index;
		public int Weight;

		public static object ReadRandomWeightCellInfo(IDataReader reader)
		{
			RandomWeightCellInfo dataNode = new RandomWeightCellInfo();
			dataNode.Index = ObjectType.ReadInt32(reader.Node("Index"));
			dataNode.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
			return dataNode;
		}
		public static void WriteRandomWeightCellInfo(IDataWriter writer, object value)
		{
			RandomWeightCellInfo dataNode = (RandomWeightCellInfo)value;
			if (dataNode == null)
				return;
			ObjectType.WriteInt32(writer.Node("Index"), dataNode.Index);
			ObjectType.WriteInt32(writer.Node("Weight"), dataNode.Weight);
		}
		public static object CloneRandomWeightCellInfo(object source, object target, bool autoNew)
		{
			// A null source gives a blank instance only when autoNew is set; otherwise the result
			// is null.
			if (source == null)
			{
				if (autoNew) return new RandomWeightCellInfo();
				else return null;
			}
			RandomWeightCellInfo src = (RandomWeightCellInfo)source;
			RandomWeightCellInfo dest = (target != null) ? (RandomWeightCellInfo)target : new RandomWeightCellInfo();
			dest.Index = src.Index;
			dest.Weight = src.Weight;
			return dest; 
		}
		public static bool ObjectEqualsRandomWeightCellInfo(object obj1, object obj2)
		{
			RandomWeightCellInfo a = (RandomWeightCellInfo)obj1;
			RandomWeightCellInfo b = (RandomWeightCellInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.Index != b.Index) return false;
			if (a.Weight != b.Weight) return false;
			return true; 
		}
		public static void ExchangeRandomWeightCellInfo(object obj, IExchange ex)
		{
			RandomWeightCellInfo dataNode = (RandomWeightCellInfo)obj;
			if (dataNode == null)
				return;
			dataNode.Index = (int)ex.Exchange("Index", dataNode.Index);
			dataNode.Weight = (int)ex.Exchange("Weight", dataNode.Weight);
		}
	}
}
