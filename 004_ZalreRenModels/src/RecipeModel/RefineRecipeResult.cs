/*
 * Carries a single recipe key and supplies static routines that read, write, copy, compare and
 * exchange that one string under the node name "RecipeId".
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("精炼配方结果",
    Label2 = "XY",
    Description = "精炼配方结果",
    GroupName = "MiniGames")]
    public class RefineRecipeResult
    {
        /// <summary>
        /// 配方名
        /// </summary>
        [References(typeof(string), Serializer = typeof(RecipeInfo))]
        public string RecipeId;

        public static object ReadRefineRecipeResult(IDataReader reader)
        {
            // Each read builds a new object, and RecipeId is the only node it looks at.
            RefineRecipeResult obj = new RefineRecipeResult();
            obj.RecipeId = ObjectType.ReadString(reader.Node("RecipeId"));
            return obj;
        }

        public static void WriteRefineRecipeResult(IDataWriter writer, object value)
        {
            RefineRecipeResult obj = (RefineRecipeResult)value;
            // A null value writes nothing, so no RecipeId node is produced.
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("RecipeId"), obj.RecipeId);
        }

        public static object CloneRefineRecipeResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew picks between a blank object and null.
                return autoNew ? new RefineRecipeResult() : null;
            }
            RefineRecipeResult sourceObj = (RefineRecipeResult)source;
            // A given target is reused, and its key is overwritten.
            RefineRecipeResult targetObj = target != null ? (RefineRecipeResult)target : new RefineRecipeResult();
            targetObj.RecipeId = sourceObj.RecipeId;
            return targetObj;
        }

        public static bool ObjectEqualsRefineRecipeResult(object obj1, object obj2)
        {
            RefineRecipeResult left = (RefineRecipeResult)obj1;
            RefineRecipeResult right = (RefineRecipeResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The == operator compares the keys by value, and two null keys count as equal.
            return left.RecipeId == right.RecipeId;
        }

        public static void ExchangeRefineRecipeResult(object obj, IExchange ex)
        {
            RefineRecipeResult target = (RefineRecipeResult)obj;
            if (target == null)
            {
                return;
            }
            // The exchanger's return value replaces the key, and a non-string result fails the
            // cast.
            target.RecipeId = (string)ex.Exchange("RecipeId", target.RecipeId);
        }
    }
}
