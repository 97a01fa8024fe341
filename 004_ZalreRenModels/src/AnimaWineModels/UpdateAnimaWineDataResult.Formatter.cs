/*
 * Holds an AnimaWine player float value and an ordered list of AccelerateEffects entries, with
 * five static routines that read the object from named data nodes, write it back, deep-copy it,
 * compare it and pass its fields through an IExchange. Nested values are not handled here
 * directly: each one goes through the matching type-info object of CoreModelFormatter or
 * AnimaWineModelFormatter. Read and Write use the same node names, "AnimaWine" and the array
 * "AccelerateEffects", so Read can rebuild what Write emits.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;
namespace ZalreRen.Models.AnimaWineModels
{
	public class UpdateAnimaWineDataResult
	{
		public PlayerValueFloat AnimaWine;
		/// <summary>
		/// The list starts empty, so Read only appends to it and Clone can clear it on a reused
		/// target.
		/// </summary>
		public List<AnimaWineEffectInfo> AccelerateEffects = new List<AnimaWineEffectInfo>();
		public static object ReadUpdateAnimaWineDataResult(IDataReader reader)
		{
			UpdateAnimaWineDataResult value = new UpdateAnimaWineDataResult();
			value.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Read(reader.Node("AnimaWine"));
			foreach (IDataReader node in reader.Nodes("AccelerateEffects"))
			{
				value.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(node));
			}
			return value;
		}
		public static void WriteUpdateAnimaWineDataResult(IDataWriter writer, object value0)
		{
			UpdateAnimaWineDataResult vobj = (UpdateAnimaWineDataResult)value0;
			// A null object writes nothing at all, not even empty nodes.
			if (vobj == null)
			{
				return;
			}
			CoreModelFormatter.PlayerValueFloatTypeInfo.Write(writer.Node("AnimaWine"), vobj.AnimaWine);
			// A null list is still written as an array with count 0, so a reader finds the node
			// and gets an empty list.
			if (vobj.AccelerateEffects != null)
			{
				IDataArrayWriter writerArray = writer.Nodes("AccelerateEffects", vobj.AccelerateEffects.Count);
				foreach (AnimaWineEffectInfo vvalue in vobj.AccelerateEffects)
				{
					AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Write(writerArray.Item(), vvalue);
				}
				writerArray.Finish();
			}
			else
			{
				writer.Nodes("AccelerateEffects", 0).Finish();
			}
		}
		public static object CloneUpdateAnimaWineDataResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UpdateAnimaWineDataResult();
				}
				else
				{
					return null;
				}
			}
			UpdateAnimaWineDataResult result = (UpdateAnimaWineDataResult)source;
			// A given target is filled in place and returned. Nested values are cloned with a null
			// target, so the copy shares no objects with the source.
			UpdateAnimaWineDataResult clone = ((target != null) ? ((UpdateAnimaWineDataResult)target) : new UpdateAnimaWineDataResult());
			clone.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Clone(result.AnimaWine, null, autoNew);
			// Clearing first stops a reused target from keeping its old effects.
			clone.AccelerateEffects.Clear();
			foreach (AnimaWineEffectInfo val in result.AccelerateEffects)
			{
				clone.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(val, null, autoNew));
			}
			return clone;
		}
		public static bool ObjectEqualsUpdateAnimaWineDataResult(object obj1, object obj2)
		{
			UpdateAnimaWineDataResult vobj1 = (UpdateAnimaWineDataResult)obj1;
			UpdateAnimaWineDataResult vobj2 = (UpdateAnimaWineDataResult)obj2;
			if (vobj1 == null && vobj2 == null)
			{
				return true;
			}
			if (vobj1 == null || vobj2 == null)
			{
				return false;
			}
			if (!CoreModelFormatter.PlayerValueFloatTypeInfo.ObjectEquals(vobj1.AnimaWine, vobj2.AnimaWine))
				return false;
			// The lists are compared in order, so the same effects in a different order make the
			// results unequal.
			if (vobj1.AccelerateEffects.Count != vobj2.AccelerateEffects.Count)
				return false;
			for (int i = 0; i < vobj1.AccelerateEffects.Count; i++)
			{
				if (!AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(vobj1.AccelerateEffects[i], vobj2.AccelerateEffects[i]))
					return false;
			}
			return true;
		}
		public static void ExchangeUpdateAnimaWineDataResult(object obj, IExchange ex)
		{
			UpdateAnimaWineDataResult vobj = (UpdateAnimaWineDataResult)obj;
			if (vobj == null)
			{
				return;
			}
			vobj.AnimaWine = (PlayerValueFloat)ex.Exchange("AnimaWine", vobj.AnimaWine);
			vobj.AccelerateEffects = (System.Collections.Generic.List<AnimaWineEffectInfo>)ex.Exchange("AccelerateEffects", vobj.AccelerateEffects);
		}
	}
}
