/*
 * Holds a list of recipe keys and one separate recipe key; GetRecipeObject resolves the separate
 * key through DataStorage. Static routines read, write, clone, compare and exchange the list as an
 * array node named "Recipes" and the single key as a string node named "Recipe". In every routine
 * the list is handled before the single key.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("解锁图纸通知",
    Label2 = "XY",
    Description = "解锁图纸通知",
    GroupName = "MiniGames",
    Export = false)]
    public class UnlockNotifyRecipe
    {
        /// <summary>
        /// This list is built by the initializer, and Read appends to it, so it is not null after
        /// construction or a read.
        /// </summary>
        public List<string> Recipes = new List<string>();

        /// <summary>
        /// 解锁的图纸（这张图纸不属于新解锁的判定范畴，只是做的解锁标识）
        /// </summary>
        public string Recipe;
        /// <summary>
        /// The as-cast returns null when the stored object is not a RecipeInfo.
        /// </summary>
        public RecipeInfo GetRecipeObject()
        {
            return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo;
        }

        public static object ReadUnlockNotifyRecipe(IDataReader reader)
        {
            UnlockNotifyRecipe obj = new UnlockNotifyRecipe();
            foreach (IDataReader node in reader.Nodes("Recipes"))
            {
                obj.Recipes.Add(ObjectType.ReadString(node));
            }
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            return obj;
        }

        public static void WriteUnlockNotifyRecipe(IDataWriter writer, object value)
        {
            // A null value returns before either node is written.
            UnlockNotifyRecipe obj = (UnlockNotifyRecipe)value;
            if (obj == null)
            {
                return;
            }
            // A null list is written as an empty array node, so it reads back as an empty list.
            if (obj.Recipes != null)
            {
                IDataArrayWriter array = writer.Nodes("Recipes", obj.Recipes.Count);
                foreach (string item in obj.Recipes)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Recipes", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
        }

        public static object CloneUnlockNotifyRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockNotifyRecipe() : null;
            }
            UnlockNotifyRecipe sourceObj = (UnlockNotifyRecipe)source;
            UnlockNotifyRecipe targetObj = target != null ? (UnlockNotifyRecipe)target : new UnlockNotifyRecipe();
            // The target's list is emptied and refilled, and Recipe is copied afterward.
            targetObj.Recipes.Clear();
            foreach (string item in sourceObj.Recipes)
            {
                targetObj.Recipes.Add(item);
            }
            targetObj.Recipe = sourceObj.Recipe;
            return targetObj;
        }

        public static bool ObjectEqualsUnlockNotifyRecipe(object obj1, object obj2)
        {
            UnlockNotifyRecipe left = (UnlockNotifyRecipe)obj1;
            UnlockNotifyRecipe right = (UnlockNotifyRecipe)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Order counts: the keys are matched index by index before the single Recipe is
            // compared.
            if (left.Recipes.Count != right.Recipes.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Recipes.Count; i++)
            {
                if (left.Recipes[i] != right.Recipes[i])
                {
                    return false;
                }
            }
            return left.Recipe == right.Recipe;
        }

        public static void ExchangeUnlockNotifyRecipe(object obj, IExchange ex)
        {
            UnlockNotifyRecipe target = (UnlockNotifyRecipe)obj;
            if (target == null)
            {
                return;
            }
            // The list and the key are each replaced by the exchanger's result, and the casts fail
            // on any other type.
            target.Recipes = (List<string>)ex.Exchange("Recipes", target.Recipes);
            target.Recipe = (string)ex.Exchange("Recipe", target.Recipe);
        }
    }
}
