/*
 * Effect record that names a recipe by a string key and resolves it to a RecipeInfo on demand
 * through DataStorage. Its static read, write, clone, equality and exchange handlers all key the
 * field as "Recipe", so a rename must touch every one of them for stored data to stay readable.
 */
using Melvitor;
using System;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    /// <summary>
    /// 学习配方
    /// </summary>
    public class LearnRecipeExInfo : EffectExInfo
    {
        public string Recipe;

        public RecipeInfo GetRecipeObject()
        {
            // The as cast yields null instead of throwing when the looked-up object is not a
            // RecipeInfo, so callers must check the result.
            return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo;
        }




        public static Object ReadLearnRecipeExInfo(IDataReader reader)
        {
            LearnRecipeExInfo obj = new LearnRecipeExInfo();
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            return obj;
        }

        public static void WriteLearnRecipeExInfo(IDataWriter writer, Object value)
        {
            LearnRecipeExInfo obj = (LearnRecipeExInfo)value;
            // A null value writes nothing at all, not even an empty Recipe node.
            if (obj == null)
                return;
            ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
        }

        public static Object CloneLearnRecipeExInfo(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new LearnRecipeExInfo();
                return null;
            }
            LearnRecipeExInfo s = (LearnRecipeExInfo)source;
            // With a target, the copy is written into it and that same instance is returned;
            // otherwise a new one is made.
            LearnRecipeExInfo t = target != null ? (LearnRecipeExInfo)target : new LearnRecipeExInfo();
            t.Recipe = s.Recipe;
            return t;
        }

        public static bool ObjectEqualsLearnRecipeExInfo(Object obj1, Object obj2)
        {
            LearnRecipeExInfo a = (LearnRecipeExInfo)obj1;
            LearnRecipeExInfo b = (LearnRecipeExInfo)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Recipe != b.Recipe)
                return false;
            return true;
        }

        public static void ExchangeLearnRecipeExInfo(Object obj, IExchange ex)
        {
            LearnRecipeExInfo m = (LearnRecipeExInfo)obj;
            if (m == null)
                return;
            m.Recipe = (string)ex.Exchange("Recipe", m.Recipe);
        }
    }
}
