/*
 * Reads, writes, copies, compares and exchanges a result that combines seven fields. Six of them
 * are lists: game system enum values, recipe records, three string lists and anima wine effect
 * entries. The seventh is a single refine value object. Every method visits the fields in the same
 * order: GameSystems, Recipes, Talents, UnlockTalents, RecipesCollect, RefineValue,
 * AnimaWineSlots. Enums and strings go through Melvitor.ObjectType helpers, and the object types
 * go through the type info of their own formatter. Read and Write match fields by node name, so
 * the name strings must agree between the two methods.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetTalentAllDataResult
	{
		/// <summary>
		/// All six lists are created with the instance, so Read and Clone can append to them
		/// directly.
		/// </summary>
		public System.Collections.Generic.List<GameSystemType> GameSystems = new System.Collections.Generic.List<GameSystemType>();
		public System.Collections.Generic.List<ZalreRen.Models.CoreModels.RecipData> Recipes = new System.Collections.Generic.List<ZalreRen.Models.CoreModels.RecipData>();
		public System.Collections.Generic.List<string> Talents = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> UnlockTalents = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> RecipesCollect = new System.Collections.Generic.List<string>();
		/// <summary>
		/// RefineValue is the only field without an initializer, so it stays null on a new instance
		/// until Read or Clone assigns it.
		/// </summary>
		public ZalreRen.Models.RefineEffectModel.AllRefineValue RefineValue;
		public System.Collections.Generic.List<ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo> AnimaWineSlots = new System.Collections.Generic.List<ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo>();

		public static object ReadGetTalentAllDataResult(Melvitor.IDataReader reader)
		{
			GetTalentAllDataResult result;
			result = new GetTalentAllDataResult();
			foreach(var _a0 in reader.Nodes("GameSystems"))
			{
				// ReadEnum is given the enum type so it can build a GameSystemType value, and the
				// result is cast back to that type.
				result.@GameSystems.Add((GameSystemType)Melvitor.ObjectType.ReadEnum(_a0, typeof(GameSystemType)));
			}
			foreach(var _a0 in reader.Nodes("Recipes"))
			{
				result.@Recipes.Add((ZalreRen.Models.CoreModels.RecipData)CoreModelFormatter.RecipDataTypeInfo.Read(_a0));
			}
			foreach(var _a0 in reader.Nodes("Talents"))
			{
				// Strings are read one per node and appended in order. The same pattern fills
				// UnlockTalents and RecipesCollect.
				result.@Talents.Add((string)Melvitor.ObjectType.ReadString(_a0));
			}
			foreach(var _a0 in reader.Nodes("UnlockTalents"))
			{
				result.@UnlockTalents.Add((string)Melvitor.ObjectType.ReadString(_a0));
			}
			foreach(var _a0 in reader.Nodes("RecipesCollect"))
			{
				result.@RecipesCollect.Add((string)Melvitor.ObjectType.ReadString(_a0));
			}
			// RefineValue is read from a single node rather than an array, and sits between the
			// string lists and the wine slots.
			result.@RefineValue = (ZalreRen.Models.RefineEffectModel.AllRefineValue)ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter.AllRefineValueTypeInfo.Read(reader.Node("RefineValue"));
			foreach(var _a0 in reader.Nodes("AnimaWineSlots"))
			{
				// Wine slot entries are read by their own formatter's type info and appended in
				// stored order.
				result.@AnimaWineSlots.Add((ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo)ZalreRen.Models.AnimaWineModels.AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(_a0));
			}
			return result;
		}
		public static void WriteGetTalentAllDataResult(Melvitor.IDataWriter writer, object value)
		{
			GetTalentAllDataResult data;
			data = (GetTalentAllDataResult)value;
			if(data == null)
			{
				// A null result writes nothing at all.
				return;
			}
			// Every list follows the same rule: a null list is written as a zero-length array, so
			// after a round trip it reads back as an empty list rather than null.
			if(data.GameSystems != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("GameSystems", data.GameSystems.Count);
				foreach(var _a0 in data.GameSystems)
				{
					// Each enum value is written through WriteEnum into its own array item.
					Melvitor.ObjectType.WriteEnum(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				writer.Nodes("GameSystems", 0).Finish();
			}
			if(data.Recipes != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("Recipes", data.Recipes.Count);
				foreach(var _a0 in data.Recipes)
				{
					CoreModelFormatter.RecipDataTypeInfo.Write(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				writer.Nodes("Recipes", 0).Finish();
			}
			if(data.Talents != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("Talents", data.Talents.Count);
				foreach(var _a0 in data.Talents)
				{
					// Each string goes into its own array item. A null entry in the list is passed
					// to WriteString as it is.
					Melvitor.ObjectType.WriteString(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				writer.Nodes("Talents", 0).Finish();
			}
			if(data.UnlockTalents != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("UnlockTalents", data.UnlockTalents.Count);
				foreach(var _a0 in data.UnlockTalents)
				{
					Melvitor.ObjectType.WriteString(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				writer.Nodes("UnlockTalents", 0).Finish();
			}
			if(data.RecipesCollect != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("RecipesCollect", data.RecipesCollect.Count);
				foreach(var _a0 in data.RecipesCollect)
				{
					Melvitor.ObjectType.WriteString(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				writer.Nodes("RecipesCollect", 0).Finish();
			}
			// RefineValue is handed to its type info whether or not it is null; this method makes
			// no null check for it.
			ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter.AllRefineValueTypeInfo.Write(writer.Node("RefineValue"), data.@RefineValue);
			if(data.AnimaWineSlots != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("AnimaWineSlots", data.AnimaWineSlots.Count);
				foreach(var _a0 in data.AnimaWineSlots)
				{
					ZalreRen.Models.AnimaWineModels.AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Write(_w0.Item(), _a0);
				}
				_w0.Finish();
			}
			else
			{
				// An absent wine slot list is written as an empty array like the others, so every
				// list node is present in the output.
				writer.Nodes("AnimaWineSlots", 0).Finish();
			}
		}
		public static object CloneGetTalentAllDataResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a null source, autoNew decides between a fully empty result, whose
				// RefineValue is null, and null.
				return autoNew ? new GetTalentAllDataResult() : null;
			}
			GetTalentAllDataResult sourceObj;
			GetTalentAllDataResult targetObj;
			sourceObj = (GetTalentAllDataResult)source;
			targetObj = target != null ? ((GetTalentAllDataResult)target) : new GetTalentAllDataResult();
			// Each list on a reused target is cleared before copying, so it ends up holding
			// exactly the source's entries.
			targetObj.@GameSystems.Clear();
			foreach(var _a0 in sourceObj.@GameSystems)
			{
				// Enum values are copied by value.
				targetObj.@GameSystems.Add(_a0);
			}
			targetObj.@Recipes.Clear();
			foreach(var _a0 in sourceObj.@Recipes)
			{
				// Recipe entries are cloned with a null target, so the copy holds recipe objects
				// returned by the recipe type info rather than the source's list entries.
				targetObj.@Recipes.Add((ZalreRen.Models.CoreModels.RecipData)CoreModelFormatter.RecipDataTypeInfo.Clone(_a0, null, autoNew));
			}
			targetObj.@Talents.Clear();
			foreach(var _a0 in sourceObj.@Talents)
			{
				// Strings are copied by reference. Sharing them is possible because C# strings
				// cannot be changed in place.
				targetObj.@Talents.Add(_a0);
			}
			targetObj.@UnlockTalents.Clear();
			foreach(var _a0 in sourceObj.@UnlockTalents)
			{
				targetObj.@UnlockTalents.Add(_a0);
			}
			targetObj.@RecipesCollect.Clear();
			foreach(var _a0 in sourceObj.@RecipesCollect)
			{
				targetObj.@RecipesCollect.Add(_a0);
			}
			// RefineValue is cloned with a null target rather than into the target's existing
			// value.
			targetObj.@RefineValue = (ZalreRen.Models.RefineEffectModel.AllRefineValue)ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter.AllRefineValueTypeInfo.Clone(sourceObj.@RefineValue, null, autoNew);
			targetObj.@AnimaWineSlots.Clear();
			foreach(var _a0 in sourceObj.@AnimaWineSlots)
			{
				// Wine slot entries are cloned one by one through their formatter, with no target.
				targetObj.@AnimaWineSlots.Add((ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo)ZalreRen.Models.AnimaWineModels.AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(_a0, null, autoNew));
			}
			return targetObj;
		}
		public static bool ObjectEqualsGetTalentAllDataResult(object obj1, object obj2)
		{
			GetTalentAllDataResult data1;
			GetTalentAllDataResult data2;
			data1 = (GetTalentAllDataResult)obj1;
			data2 = (GetTalentAllDataResult)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// Each list is checked for length and then element by element, in field order. The
			// first mismatch returns false at once.
			if(data1.@GameSystems.Count != data2.@GameSystems.Count)
				return false;
			for(int _i = 0; _i < data1.@GameSystems.Count; _i++)
			{
				// Enum inequality compares the underlying numeric values.
				if(data1.@GameSystems[_i] != data2.@GameSystems[_i])
					return false;
			}
			if(data1.@Recipes.Count != data2.@Recipes.Count)
				return false;
			for(int _i = 0; _i < data1.@Recipes.Count; _i++)
			{
				if(!CoreModelFormatter.RecipDataTypeInfo.ObjectEquals(data1.@Recipes[_i], data2.@Recipes[_i]))
					return false;
			}
			if(data1.@Talents.Count != data2.@Talents.Count)
				return false;
			for(int _i = 0; _i < data1.@Talents.Count; _i++)
			{
				// String inequality in C# compares characters ordinally, so "Fire" and "fire"
				// count as different.
				if(data1.@Talents[_i] != data2.@Talents[_i])
					return false;
			}
			if(data1.@UnlockTalents.Count != data2.@UnlockTalents.Count)
				return false;
			for(int _i = 0; _i < data1.@UnlockTalents.Count; _i++)
			{
				if(data1.@UnlockTalents[_i] != data2.@UnlockTalents[_i])
					return false;
			}
			if(data1.@RecipesCollect.Count != data2.@RecipesCollect.Count)
				return false;
			for(int _i = 0; _i < data1.@RecipesCollect.Count; _i++)
			{
				if(data1.@RecipesCollect[_i] != data2.@RecipesCollect[_i])
					return false;
			}
			// The refine value check runs between the string lists and the wine slots, so a
			// mismatch here returns before AnimaWineSlots is looked at.
			if(!ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter.AllRefineValueTypeInfo.ObjectEquals(data1.@RefineValue, data2.@RefineValue))
				return false;
			if(data1.@AnimaWineSlots.Count != data2.@AnimaWineSlots.Count)
				return false;
			for(int _i = 0; _i < data1.@AnimaWineSlots.Count; _i++)
			{
				// Wine slots are compared by position. The same entries in a different order make
				// the results unequal.
				if(!ZalreRen.Models.AnimaWineModels.AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(data1.@AnimaWineSlots[_i], data2.@AnimaWineSlots[_i]))
					return false;
			}
			return true;
		}
		public static void ExchangeGetTalentAllDataResult(object obj, Melvitor.IExchange ex)
		{
			GetTalentAllDataResult data;
			data = (GetTalentAllDataResult)obj;
			if(data == null)
			{
				return;
			}
			// Each field is passed to the exchanger under its node name, and the returned value
			// replaces it. This includes RefineValue, which may be null.
			data.@GameSystems = (System.Collections.Generic.List<GameSystemType>)ex.Exchange("GameSystems", data.@GameSystems);
			data.@Recipes = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.RecipData>)ex.Exchange("Recipes", data.@Recipes);
			data.@Talents = (System.Collections.Generic.List<string>)ex.Exchange("Talents", data.@Talents);
			data.@UnlockTalents = (System.Collections.Generic.List<string>)ex.Exchange("UnlockTalents", data.@UnlockTalents);
			data.@RecipesCollect = (System.Collections.Generic.List<string>)ex.Exchange("RecipesCollect", data.@RecipesCollect);
			data.@RefineValue = (ZalreRen.Models.RefineEffectModel.AllRefineValue)ex.Exchange("RefineValue", data.@RefineValue);
			data.@AnimaWineSlots = (System.Collections.Generic.List<ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo>)ex.Exchange("AnimaWineSlots", data.@AnimaWineSlots);
		}
	}
}
