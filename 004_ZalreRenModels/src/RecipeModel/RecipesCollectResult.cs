/*
 * Wraps an ordered list of recipe keys and supplies static read, write, clone, equality and
 * exchange routines for it. The list is stored as an array node named "Recipe". Write emits one
 * string item per entry, and Read appends each item to the list built by the field initializer, so
 * the order of the keys survives a round trip.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("图纸收集结果",
    Label2 = "v1.0.7",
    Description = "图纸收集结果",
    GroupName = "MiniGames",
    Export = false)]
    public class RecipesCollectResult
    {
        [References(typeof(string), Serializer = typeof(RecipeInfo))]
        public List<string> Recipe = new List<string>();

        public static object ReadRecipesCollectResult(IDataReader reader)
        {
            RecipesCollectResult obj = new RecipesCollectResult();
            // Items are appended in array order to the list created by the initializer, so the
            // field is never null straight after a read.
            foreach (IDataReader node in reader.Nodes("Recipe"))
            {
                obj.Recipe.Add(ObjectType.ReadString(node));
            }
            return obj;
        }

        public static void WriteRecipesCollectResult(IDataWriter writer, object value)
        {
            RecipesCollectResult obj = (RecipesCollectResult)value;
            if (obj == null)
            {
                return;
            }
            // A null list is written as a zero-length array, so it comes back from a later read as
            // an empty list, not null.
            if (obj.Recipe != null)
            {
                // The array is opened with its item count before any item is written, and it is
                // closed by Finish after the loop.
                IDataArrayWriter array = writer.Nodes("Recipe", obj.Recipe.Count);
                foreach (string item in obj.Recipe)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Recipe", 0).Finish();
            }
        }

        public static object CloneRecipesCollectResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RecipesCollectResult() : null;
            }
            RecipesCollectResult sourceObj = (RecipesCollectResult)source;
            RecipesCollectResult targetObj = target != null ? (RecipesCollectResult)target : new RecipesCollectResult();
            // The target's list is emptied first, so a reused target ends up with exactly the
            // source's keys and no leftovers. The strings themselves are shared, which does no
            // harm because strings are immutable.
            targetObj.Recipe.Clear();
            foreach (string item in sourceObj.Recipe)
            {
                targetObj.Recipe.Add(item);
            }
            return targetObj;
        }

        public static bool ObjectEqualsRecipesCollectResult(object obj1, object obj2)
        {
            RecipesCollectResult left = (RecipesCollectResult)obj1;
            RecipesCollectResult right = (RecipesCollectResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Order matters: ["a","b"] and ["b","a"] have the same count, but they fail at index
            // 0. The == operator compares the strings by value.
            if (left.Recipe.Count != right.Recipe.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Recipe.Count; i++)
            {
                if (left.Recipe[i] != right.Recipe[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeRecipesCollectResult(object obj, IExchange ex)
        {
            RecipesCollectResult target = (RecipesCollectResult)obj;
            if (target == null)
            {
                return;
            }
            // The exchanger may return a different list instance, which then replaces the field
            // entirely.
            target.Recipe = (List<string>)ex.Exchange("Recipe", target.Recipe);
        }
    }
}
