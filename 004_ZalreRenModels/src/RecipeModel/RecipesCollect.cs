/*
 * Holds one recipe key and a boolean flag, with static routines that read, write, clone, compare
 * and exchange them. Each routine reaches the two fields through the node names "Recipe" and
 * "IsPut", so a renamed node has to change in all five routines together.
 */
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("图纸收集",
    Label2 = "XY",
    Description = "图纸收集",
    GroupName = "MiniGames",
    Export = false)]
    public class RecipesCollect
    {
        /// <summary>
        /// 图纸
        /// </summary>
        public string Recipe;
        /// <summary>
        /// Resolves the stored key through DataStorage; the as-cast gives null instead of throwing
        /// when the object found is not a RecipeInfo.
        /// </summary>
        public RecipeInfo GetRecipeObject()
        {
            return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo;
        }

        [Define(IsBoolean = true)]
        public bool IsPut;

        public static object ReadRecipesCollect(IDataReader reader)
        {
            // Always builds a new object and fills each field from the child node that bears its
            // name.
            RecipesCollect obj = new RecipesCollect();
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            obj.IsPut = ObjectType.ReadBoolean(reader.Node("IsPut"));
            return obj;
        }

        public static void WriteRecipesCollect(IDataWriter writer, object value)
        {
            RecipesCollect obj = (RecipesCollect)value;
            // A null value writes no nodes, so a later read finds neither child.
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
            ObjectType.WriteBoolean(writer.Node("IsPut"), obj.IsPut);
        }

        public static object CloneRecipesCollect(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew picks between a blank object and null, and any target
                // passed in is ignored.
                return autoNew ? new RecipesCollect() : null;
            }
            RecipesCollect sourceObj = (RecipesCollect)source;
            // A given target is overwritten in place and returned, so anyone holding it sees the
            // copied values.
            RecipesCollect targetObj = target != null ? (RecipesCollect)target : new RecipesCollect();
            targetObj.Recipe = sourceObj.Recipe;
            targetObj.IsPut = sourceObj.IsPut;
            return targetObj;
        }

        public static bool ObjectEqualsRecipesCollect(object obj1, object obj2)
        {
            RecipesCollect left = (RecipesCollect)obj1;
            RecipesCollect right = (RecipesCollect)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Recipe == right.Recipe && left.IsPut == right.IsPut;
        }

        public static void ExchangeRecipesCollect(object obj, IExchange ex)
        {
            RecipesCollect target = (RecipesCollect)obj;
            if (target == null)
            {
                return;
            }
            // Each field is replaced by whatever the exchanger returns for its name; the casts
            // throw if it returns another type.
            target.Recipe = (string)ex.Exchange("Recipe", target.Recipe);
            target.IsPut = (bool)ex.Exchange("IsPut", target.IsPut);
        }
    }
}
