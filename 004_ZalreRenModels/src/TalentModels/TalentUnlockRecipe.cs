/*
 * Extends TalentExInfo with a recipe key and supplies the read, write, clone, equality and
 * exchange routines the data layer calls for it. GetRecipeObject looks that key up in DataStorage
 * as a RecipeInfo. Read and Write both use the "Recipe" node, so a written object reads back with
 * the same key. Clone, equality and exchange handle Recipe alone.
 */
using Melvitor;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockRecipe : TalentExInfo
    {
        public string Recipe;

        public RecipeInfo GetRecipeObject()
        {
            // The as cast gives null when the stored object is not a RecipeInfo, so the result
            // must be checked.
            return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo;
        }

        public static object ReadTalentUnlockRecipe(IDataReader reader)
        {
            TalentUnlockRecipe obj = new TalentUnlockRecipe();
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            return obj;
        }

        public static void WriteTalentUnlockRecipe(IDataWriter writer, object value)
        {
            TalentUnlockRecipe obj = (TalentUnlockRecipe)value;
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
            }
        }

        public static object CloneTalentUnlockRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUnlockRecipe() : null;
            }

            TalentUnlockRecipe from = (TalentUnlockRecipe)source;
            // A given target is overwritten and returned; without one, a new instance receives the
            // key.
            TalentUnlockRecipe to = target != null ? (TalentUnlockRecipe)target : new TalentUnlockRecipe();
            to.Recipe = from.Recipe;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockRecipe(object obj1, object obj2)
        {
            TalentUnlockRecipe left = (TalentUnlockRecipe)obj1;
            TalentUnlockRecipe right = (TalentUnlockRecipe)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Compares the key strings by value, not the RecipeInfo objects they resolve to.
            return left.Recipe == right.Recipe;
        }

        public static void ExchangeTalentUnlockRecipe(object obj, IExchange ex)
        {
            TalentUnlockRecipe item = (TalentUnlockRecipe)obj;
            if (item != null)
            {
                item.Recipe = (string)ex.Exchange("Recipe", (object)item.Recipe);
            }
        }
    }
}
