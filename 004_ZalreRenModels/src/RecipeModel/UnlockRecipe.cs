/*
 * Carries one recipe key, which GetRecipeObject resolves to a RecipeInfo, along with static
 * routines that read, write, copy, compare and exchange the key under the node name "Recipe".
 */
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("解锁图纸",
    Label2 = "XY",
    Description = "解锁图纸",
    GroupName = "MiniGames")]
    public class UnlockRecipe
    {
        /// <summary>
        /// 解锁的图纸
        /// </summary>
        public string Recipe;
        /// <summary>
        /// The as-cast yields null when the stored object is not a RecipeInfo.
        /// </summary>
        public RecipeInfo GetRecipeObject()
        {
            return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo;
        }

        public static object ReadUnlockRecipe(IDataReader reader)
        {
            // Each read builds a new object and fills only Recipe.
            UnlockRecipe obj = new UnlockRecipe();
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            return obj;
        }

        public static void WriteUnlockRecipe(IDataWriter writer, object value)
        {
            // A null value returns without writing the "Recipe" node.
            UnlockRecipe obj = (UnlockRecipe)value;
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
        }

        public static object CloneUnlockRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockRecipe() : null;
            }
            UnlockRecipe sourceObj = (UnlockRecipe)source;
            // A given target is overwritten in place, and otherwise a new object receives the key.
            UnlockRecipe targetObj = target != null ? (UnlockRecipe)target : new UnlockRecipe();
            targetObj.Recipe = sourceObj.Recipe;
            return targetObj;
        }

        public static bool ObjectEqualsUnlockRecipe(object obj1, object obj2)
        {
            UnlockRecipe left = (UnlockRecipe)obj1;
            UnlockRecipe right = (UnlockRecipe)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The keys are compared by value, and two null keys count as equal.
            return left.Recipe == right.Recipe;
        }

        public static void ExchangeUnlockRecipe(object obj, IExchange ex)
        {
            UnlockRecipe target = (UnlockRecipe)obj;
            if (target == null)
            {
                return;
            }
            // A non-string result from the exchanger fails the cast.
            target.Recipe = (string)ex.Exchange("Recipe", target.Recipe);
        }
    }
}
