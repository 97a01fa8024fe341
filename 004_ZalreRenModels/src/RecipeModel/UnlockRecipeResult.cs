/*
 * Defines a data object with no fields, so each static routine deals only with null and type.
 * Reading yields a blank object, writing and exchanging store nothing, and cloning returns a blank
 * or reused object without copying anything.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("解锁图纸结果",
    Label2 = "XY",
    Description = "解锁图纸结果",
    GroupName = "MiniGames")]
    public class UnlockRecipeResult
    {
        public static object ReadUnlockRecipeResult(IDataReader reader)
        {
            // The reader is not consulted, because there are no fields to fill.
            return new UnlockRecipeResult();
        }

        public static void WriteUnlockRecipeResult(IDataWriter writer, object value)
        {
            // The cast throws for a value of another type, and no node is written.
            UnlockRecipeResult obj = (UnlockRecipeResult)value;
        }

        public static object CloneUnlockRecipeResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockRecipeResult() : null;
            }
            UnlockRecipeResult sourceObj = (UnlockRecipeResult)source;
            // Nothing is copied: the target is returned as given, or a new object is created in
            // its place.
            return target != null ? (UnlockRecipeResult)target : new UnlockRecipeResult();
        }

        public static bool ObjectEqualsUnlockRecipeResult(object obj1, object obj2)
        {
            UnlockRecipeResult left = (UnlockRecipeResult)obj1;
            UnlockRecipeResult right = (UnlockRecipeResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            // With no fields to compare, any two non-null objects are equal, while one null
            // against an object is not.
            return left != null && right != null;
        }

        public static void ExchangeUnlockRecipeResult(object obj, IExchange ex)
        {
            // The cast throws for an object of another type, and the exchanger is never called.
            UnlockRecipeResult target = (UnlockRecipeResult)obj;
        }
    }
}
