/*
 * Maps nine break levels to their meditation settings, one MeditationInfo per field Lv1 through
 * Lv9. GetMeditationInfo picks a field from a CoreModels.CharacterBreakLvType value, and the
 * static routines process the nine fields in order, each under a node key equal to the field name,
 * handing every field to SectModelFormatter.MeditationInfoTypeInfo for reading, writing, cloning
 * and comparing. No field is required to be set, so any of them may be null after construction.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
	public class MeditationLvInfo
	{
		/// <summary>
		/// All nine start as null; a level holds a value only after Read, Clone or Exchange assigns
		/// it.
		/// </summary>
		public MeditationInfo Lv1 = default(MeditationInfo);
		public MeditationInfo Lv2 = default(MeditationInfo);
		public MeditationInfo Lv3 = default(MeditationInfo);
		public MeditationInfo Lv4 = default(MeditationInfo);
		public MeditationInfo Lv5 = default(MeditationInfo);
		public MeditationInfo Lv6 = default(MeditationInfo);
		public MeditationInfo Lv7 = default(MeditationInfo);
		public MeditationInfo Lv8 = default(MeditationInfo);
		public MeditationInfo Lv9 = default(MeditationInfo);
		
		/// <summary>
		/// A direct switch, so the result is the field itself, not a copy: for
		/// CharacterBreakLvType.Lv3 it returns Lv3, and changes made through that reference show up
		/// in this object.
		/// </summary>
		public MeditationInfo GetMeditationInfo(CoreModels.CharacterBreakLvType type)
		{
			switch(type)
			{
			case CoreModels.CharacterBreakLvType.Lv1:
				return Lv1;
			case CoreModels.CharacterBreakLvType.Lv2:
				return Lv2;
			case CoreModels.CharacterBreakLvType.Lv3:
				return Lv3;
			case CoreModels.CharacterBreakLvType.Lv4:
				return Lv4;
			case CoreModels.CharacterBreakLvType.Lv5:
				return Lv5;
			case CoreModels.CharacterBreakLvType.Lv6:
				return Lv6;
			case CoreModels.CharacterBreakLvType.Lv7:
				return Lv7;
			case CoreModels.CharacterBreakLvType.Lv8:
				return Lv8;
			case CoreModels.CharacterBreakLvType.Lv9:
				return Lv9;
			// Any enum value outside Lv1 to Lv9 returns null, just as an unset level does, so a
			// null result cannot tell the two cases apart.
			default:
				return null;
			}
		}
		
		
		/// <summary>
		/// Each level is read from its own child node by the MeditationInfo type info; this method
		/// adds no checks of its own.
		/// </summary>
		public static object ReadMeditationLvInfo(IDataReader reader)
		{
			MeditationLvInfo entity = new MeditationLvInfo();
			entity.Lv1 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv1"));
			entity.Lv2 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv2"));
			entity.Lv3 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv3"));
			entity.Lv4 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv4"));
			entity.Lv5 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv5"));
			entity.Lv6 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv6"));
			entity.Lv7 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv7"));
			entity.Lv8 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv8"));
			entity.Lv9 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Read(reader.Node("Lv9"));
			return entity;
		}
		
		/// <summary>
		/// Every slot is passed to the type info, null ones included, so how an unset level is
		/// written is left to MeditationInfoTypeInfo.Write.
		/// </summary>
		public static void WriteMeditationLvInfo(IDataWriter writer, object value)
		{
			MeditationLvInfo entity = (MeditationLvInfo)value;
			if(entity == null) return;
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv1"), entity.Lv1);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv2"), entity.Lv2);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv3"), entity.Lv3);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv4"), entity.Lv4);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv5"), entity.Lv5);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv6"), entity.Lv6);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv7"), entity.Lv7);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv8"), entity.Lv8);
			SectModelFormatter.MeditationInfoTypeInfo.Write(writer.Node("Lv9"), entity.Lv9);
		}
		
		/// <summary>
		/// With a non-null source, each slot is replaced rather than filled in place, so the
		/// target's existing MeditationInfo objects are dropped.
		/// </summary>
		public static object CloneMeditationLvInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new MeditationLvInfo();
				}
				else
				{
					return null;
				}
			}
			
			MeditationLvInfo sourceValue = (MeditationLvInfo)source;
			MeditationLvInfo targetValue = (target != null) ? (MeditationLvInfo)target : new MeditationLvInfo();
			// A null target is passed and autoNew is forwarded, so how a null source slot turns
			// out depends on the type info's Clone under that flag.
			targetValue.Lv1 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv1, null, autoNew);
			targetValue.Lv2 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv2, null, autoNew);
			targetValue.Lv3 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv3, null, autoNew);
			targetValue.Lv4 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv4, null, autoNew);
			targetValue.Lv5 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv5, null, autoNew);
			targetValue.Lv6 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv6, null, autoNew);
			targetValue.Lv7 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv7, null, autoNew);
			targetValue.Lv8 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv8, null, autoNew);
			targetValue.Lv9 = (MeditationInfo)SectModelFormatter.MeditationInfoTypeInfo.Clone(sourceValue.Lv9, null, autoNew);
			return targetValue;
		}
		
		/// <summary>
		/// Each slot pair goes to the type info's ObjectEquals in order from Lv1 to Lv9, and the
		/// first mismatch returns false without checking the rest.
		/// </summary>
		public static bool ObjectEqualsMeditationLvInfo(object obj1, object obj2)
		{
			MeditationLvInfo value1 = (MeditationLvInfo)obj1;
			MeditationLvInfo value2 = (MeditationLvInfo)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv1, value2.Lv1)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv2, value2.Lv2)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv3, value2.Lv3)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv4, value2.Lv4)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv5, value2.Lv5)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv6, value2.Lv6)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv7, value2.Lv7)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv8, value2.Lv8)) return false;
			if(!SectModelFormatter.MeditationInfoTypeInfo.ObjectEquals(value1.Lv9, value2.Lv9)) return false;
			return true;
		}
		
		/// <summary>
		/// Each slot is replaced by what Exchange returns for its key, and the cast throws if that
		/// value is neither a MeditationInfo nor null.
		/// </summary>
		public static void ExchangeMeditationLvInfo(object obj, IExchange ex)
		{
			MeditationLvInfo entity = (MeditationLvInfo)obj;
			if(entity == null) return;
			entity.Lv1 = (MeditationInfo)ex.Exchange("Lv1", entity.Lv1);
			entity.Lv2 = (MeditationInfo)ex.Exchange("Lv2", entity.Lv2);
			entity.Lv3 = (MeditationInfo)ex.Exchange("Lv3", entity.Lv3);
			entity.Lv4 = (MeditationInfo)ex.Exchange("Lv4", entity.Lv4);
			entity.Lv5 = (MeditationInfo)ex.Exchange("Lv5", entity.Lv5);
			entity.Lv6 = (MeditationInfo)ex.Exchange("Lv6", entity.Lv6);
			entity.Lv7 = (MeditationInfo)ex.Exchange("Lv7", entity.Lv7);
			entity.Lv8 = (MeditationInfo)ex.Exchange("Lv8", entity.Lv8);
			entity.Lv9 = (MeditationInfo)ex.Exchange("Lv9", entity.Lv9);
		}
	}
}
