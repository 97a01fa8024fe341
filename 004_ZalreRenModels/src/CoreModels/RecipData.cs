/*
 * Tracks one recipe's star level and the experience held toward the next star. The level
 * thresholds are looked up from the RecipeInfo whose id is RecipeId. AddExp is the only shown path
 * that raises the level. IsMaxLv, MaxLv and UpdateLv each fetch the RecipeInfo again instead of
 * caching it. The static routines after them read, write, clone, compare and exchange the three
 * fields by name.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class RecipData
    {
		public string RecipeId;
		public int Exp;
		public int StarLv;

        public RecipData() 
        {
			RecipeId = "";
			Exp = 0;
			StarLv = 0;
        }
        public RecipData(string recipeId)
        {
            RecipeId = recipeId;
            Exp = 0;
            StarLv = 0;
        }

        /// <summary>
        /// Experience is added first, so it keeps piling up at max level. Example with StarLvExps
        /// [100, 200], StarLv 0 and Exp 0: AddExp(350) makes Exp 350, then UpdateLv spends 100 to
        /// reach StarLv 1 and leaves Exp 250, even though 250 already covers the next 200.
        /// </summary>
        public void AddExp(int exp)
        {
            Exp += exp;
            if (!IsMaxLv())
            {
                //多余的经验不转换了
                UpdateLv();
            }
        }

		private void UpdateLv()
		{
            ZalreRen.Models.RecipeModel.RecipeInfo recipeinfo = GetRecipeIdObject();
            // StarLvExps[StarLv] is the cost of the next star, so the list is indexed only while
            // StarLv is below its count; a recipe with an empty list never levels up.
            if(recipeinfo.StarLvExps.Count > StarLv && recipeinfo.StarLvExps.Count > 0)
            {
                int spExp = recipeinfo.StarLvExps[StarLv];
                if(Exp >= spExp)
                {
                    StarLv++;
                    Exp -= spExp;
                }
            }
        }

        /// <summary>
        /// True when StarLv has reached the list count, so a level equal to the count
        /// reports true.
        /// </summary>
        public bool IsMaxLv()
        {
            ZalreRen.Models.RecipeModel.RecipeInfo recipeinfo = GetRecipeIdObject();
            return (int)StarLv >= recipeinfo.StarLvExps.Count;
        }

        public int MaxLv() 
        {
            ZalreRen.Models.RecipeModel.RecipeInfo recipeinfo = GetRecipeIdObject();
            return recipeinfo.StarLvExps.Count;
        }

        /// <summary>
        /// The as cast gives null when the object stored under RecipeId is not a RecipeInfo.
        /// </summary>
        public ZalreRen.Models.RecipeModel.RecipeInfo GetRecipeIdObject()
        {
            return DataStorage.GetObject(RecipeId, typeof(ZalreRen.Models.RecipeModel.RecipeInfo)) as ZalreRen.Models.RecipeModel.RecipeInfo;
        }

		public static object ReadRecipData(IDataReader reader)
		{
			RecipData dataNode = new RecipData();
			dataNode.RecipeId = ObjectType.ReadString(reader.Node("RecipeId"));
			dataNode.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
			dataNode.StarLv = ObjectType.ReadInt32(reader.Node("StarLv"));
			return dataNode;
		}
		public static void WriteRecipData(IDataWriter writer, object value)
		{
			RecipData dataNode = (RecipData)value;
			if (dataNode == null)
				return;
			ObjectType.WriteString(writer.Node("RecipeId"), dataNode.RecipeId);
			ObjectType.WriteInt32(writer.Node("Exp"), dataNode.Exp);
			ObjectType.WriteInt32(writer.Node("StarLv"), dataNode.StarLv);
		}
		/// <summary>
		/// With a null source and autoNew, the default constructor runs, so RecipeId comes back as
		/// an empty string, not null.
		/// </summary>
		public static object CloneRecipData(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RecipData();
				else return null;
			}
			RecipData src = (RecipData)source;
			RecipData dest = (target != null) ? (RecipData)target : new RecipData();
			dest.RecipeId = src.RecipeId;
			dest.Exp = src.Exp;
			dest.StarLv = src.StarLv;
			return dest; 
		}
		public static bool ObjectEqualsRecipData(object obj1, object obj2)
		{
			RecipData a = (RecipData)obj1;
			RecipData b = (RecipData)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.RecipeId != b.RecipeId) return false;
			if (a.Exp != b.Exp) return false;
			if (a.StarLv != b.StarLv) return false;
			return true; 
		}
		public static void ExchangeRecipData(object obj, IExchange ex)
		{
			RecipData dataNode = (RecipData)obj;
			if (dataNode == null)
				return;
			dataNode.RecipeId = (string)ex.Exchange("RecipeId", dataNode.RecipeId);
			dataNode.Exp = (int)ex.Exchange("Exp", dataNode.Exp);
			dataNode.StarLv = (int)ex.Exchange("StarLv", dataNode.StarLv);
		}
	}
}
