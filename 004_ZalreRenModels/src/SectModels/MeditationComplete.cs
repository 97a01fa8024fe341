/*
 * Records a finished meditation for one character: the character key, the experience gained and a
 * list of item operations as cost. Scalar fields go through the ObjectType helpers, while each
 * cost entry is read, written, cloned and compared by
 * CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo, so this class only handles the list
 * around them.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class MeditationComplete
	{
		/// <summary>
		/// Key string that GetCharacterObject looks up in DataStorage as a
		/// CoreModels.CharacterInfo.
		/// </summary>
		public string Character = default(string);
		
		public int AddExp = 0;
		
		public List<CoreModels.ItemOperatorAgr> Cost = new List<CoreModels.ItemOperatorAgr>();
		
		/// <summary>
		/// Yields null whenever DataStorage returns null or an object that is not a CharacterInfo,
		/// because of the as cast.
		/// </summary>
		public CoreModels.CharacterInfo GetCharacterObject()
		{
			return DataStorage.GetObject(Character, typeof(CoreModels.CharacterInfo)) as CoreModels.CharacterInfo;
		}
		
		public static object ReadMeditationComplete(IDataReader reader)
		{
			MeditationComplete entity = new MeditationComplete();
			entity.Character = ReadString(reader.Node("Character"));
			entity.AddExp = ReadInt32(reader.Node("AddExp"));
			// Entries are appended in node order to the list created by the field initializer.
			foreach(IDataReader child in reader.Nodes("Cost"))
				entity.Cost.Add((CoreModels.ItemOperatorAgr)CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(child));
			return entity;
		}
		
		public static void WriteMeditationComplete(IDataWriter writer, object value)
		{
			MeditationComplete entity = (MeditationComplete)value;
			if(entity == null) return;
			WriteString(writer.Node("Character"), entity.Character);
			WriteInt32(writer.Node("AddExp"), entity.AddExp);
			// A null Cost is written as an empty array node, keeping the "Cost" node present.
			if(entity.Cost != null)
			{
				IDataArrayWriter w_Cost = writer.Nodes("Cost", entity.Cost.Count);
				foreach(CoreModels.ItemOperatorAgr item in entity.Cost)
				{
					CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(w_Cost.Item(), item);
				}
				w_Cost.Finish();
			}
			else
				writer.Nodes("Cost", 0).Finish();
		}
		
		public static object CloneMeditationComplete(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new MeditationComplete();
				}
				else
				{
					return null;
				}
			}
			
			MeditationComplete sourceValue = (MeditationComplete)source;
			MeditationComplete targetValue = (target != null) ? (MeditationComplete)target : new MeditationComplete();
			targetValue.Character = sourceValue.Character;
			targetValue.AddExp = sourceValue.AddExp;
			// The target's list is cleared and refilled, and each entry goes through the type
			// info's Clone with a null target, so none of the target's previous entries are
			// reused.
			targetValue.Cost.Clear();
			foreach(CoreModels.ItemOperatorAgr sItemsInCost in sourceValue.Cost)
			{
				targetValue.Cost.Add((CoreModels.ItemOperatorAgr)CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(sItemsInCost, null, autoNew));
			}
			return targetValue;
		}
		
		public static bool ObjectEqualsMeditationComplete(object obj1, object obj2)
		{
			MeditationComplete value1 = (MeditationComplete)obj1;
			MeditationComplete value2 = (MeditationComplete)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			if(value1.Character != value2.Character) return false;
			if(value1.AddExp != value2.AddExp) return false;
			if(value1.Cost.Count != value2.Cost.Count) return false;
			// Entries are compared pairwise by position through the type info, so the same costs
			// in a different order count as unequal.
			for(int i = 0; i < value1.Cost.Count; i++)
			{
				if(!CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(value1.Cost[i], value2.Cost[i])) return false;
			}
			return true;
		}
		
		public static void ExchangeMeditationComplete(object obj, IExchange ex)
		{
			MeditationComplete entity = (MeditationComplete)obj;
			if(entity == null) return;
			entity.Character = (string)ex.Exchange("Character", entity.Character);
			entity.AddExp = (int)ex.Exchange("AddExp", entity.AddExp);
			entity.Cost = (List<CoreModels.ItemOperatorAgr>)ex.Exchange("Cost", entity.Cost);
		}
	}
}
