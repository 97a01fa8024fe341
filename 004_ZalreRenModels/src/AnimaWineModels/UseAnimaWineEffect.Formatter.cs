/*
 * Holds three integers, Index, NumRid and Count, with static routines to read and write them as
 * named Int32 nodes, copy them, compare them and pass them through an IExchange. These are the
 * same five routines the other formatter types supply, so callers handle this type through the
 * same read, write, clone, equality and exchange steps.
 */
using Melvitor;
using System;
using ZalreRen.Models.AnimaWineModels;
namespace ZalreRen.Models.AnimaWineModels
{
	public class UseAnimaWineEffect
	{
		public int Index;
		public int NumRid;
		public int Count;
		public static object ReadUseAnimaWineEffect(IDataReader reader)
		{
			UseAnimaWineEffect value = new UseAnimaWineEffect();
			value.Index = (int)ObjectType.ReadInt32(reader.Node("Index"));
			value.NumRid = (int)ObjectType.ReadInt32(reader.Node("NumRid"));
			value.Count = (int)ObjectType.ReadInt32(reader.Node("Count"));
			return value;
		}
		public static void WriteUseAnimaWineEffect(IDataWriter writer, object value0)
		{
			UseAnimaWineEffect vobj = (UseAnimaWineEffect)value0;
			// A null object produces no nodes.
			if (vobj == null)
			{
				return;
			}
			ObjectType.WriteInt32(writer.Node("Index"), vobj.Index);
			ObjectType.WriteInt32(writer.Node("NumRid"), vobj.NumRid);
			ObjectType.WriteInt32(writer.Node("Count"), vobj.Count);
		}
		public static object CloneUseAnimaWineEffect(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// With no source, autoNew decides between a fresh instance with all three fields
				// at 0 and null.
				if (autoNew)
				{
					return new UseAnimaWineEffect();
				}
				else
				{
					return null;
				}
			}
			UseAnimaWineEffect result = (UseAnimaWineEffect)source;
			// The fields are plain ints, so copying them gives a full copy. A given target is
			// overwritten and returned.
			UseAnimaWineEffect clone = ((target != null) ? ((UseAnimaWineEffect)target) : new UseAnimaWineEffect());
			clone.Index = result.Index;
			clone.NumRid = result.NumRid;
			clone.Count = result.Count;
			return clone;
		}
		public static bool ObjectEqualsUseAnimaWineEffect(object obj1, object obj2)
		{
			UseAnimaWineEffect vobj1 = (UseAnimaWineEffect)obj1;
			UseAnimaWineEffect vobj2 = (UseAnimaWineEffect)obj2;
			if (vobj1 == null && vobj2 == null)
			{
				return true;
			}
			if (vobj1 == null || vobj2 == null)
			{
				return false;
			}
			if (vobj1.Index != vobj2.Index)
				return false;
			if (vobj1.NumRid != vobj2.NumRid)
				return false;
			if (vobj1.Count != vobj2.Count)
				return false;
			return true;
		}
		public static void ExchangeUseAnimaWineEffect(object obj, IExchange ex)
		{
			UseAnimaWineEffect vobj = (UseAnimaWineEffect)obj;
			if (vobj == null)
			{
				return;
			}
			vobj.Index = (int)ex.Exchange("Index", vobj.Index);
			vobj.NumRid = (int)ex.Exchange("NumRid", vobj.NumRid);
			vobj.Count = (int)ex.Exchange("Count", vobj.Count);
		}
	}
}
