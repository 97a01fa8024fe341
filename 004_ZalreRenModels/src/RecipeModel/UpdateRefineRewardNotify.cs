/*
 * Carries a recipe key and a RefineItemInfo, with static routines that read, write, clone, compare
 * and exchange the two. Read, Write, Clone and ObjectEquals handle the item through
 * RecipeModelFormatter.RefineItemInfoTypeInfo, and GetRecipeObject resolves the key into a
 * RecipeInfo through DataStorage.
 */
using Melvitor;

namespace ZalreRen.Models.RecipeModel
{
    public class UpdateRefineRewardNotify
    {
        public string Recipe;
        public RefineItemInfo Item;

        /// <summary>
        /// Looks up the Recipe key in DataStorage on each call; the as-cast gives null when the
        /// stored object is not a RecipeInfo.
        /// </summary>
        public RecipeInfo GetRecipeObject() { return DataStorage.GetObject(Recipe, typeof(RecipeInfo)) as RecipeInfo; }

        public static object ReadUpdateRefineRewardNotify(IDataReader reader)
        {
            var __obj = new UpdateRefineRewardNotify();
            __obj.Recipe=ObjectType.ReadString(reader.Node("Recipe"));
            __obj.Item=(RefineItemInfo)RecipeModelFormatter.RefineItemInfoTypeInfo.Read(reader.Node("Item"));
            return __obj;
        }

        public static void WriteUpdateRefineRewardNotify(IDataWriter writer, object value)
        {
            UpdateRefineRewardNotify __obj = (UpdateRefineRewardNotify)value;
			if(__obj==null) return;
            ObjectType.WriteString(writer.Node("Recipe"), __obj.Recipe);
            RecipeModelFormatter.RefineItemInfoTypeInfo.Write(writer.Node("Item"), __obj.Item);
        }

        public static object CloneUpdateRefineRewardNotify(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new UpdateRefineRewardNotify();
                else return null;
            }

            UpdateRefineRewardNotify __obj = (UpdateRefineRewardNotify)source;
            var __newTarget = target != null ? (UpdateRefineRewardNotify)target : new UpdateRefineRewardNotify();
			__newTarget.Recipe=__obj.Recipe;
			// The item is cloned through its type info with a null target and the same autoNew,
			// while the recipe key string is assigned directly.
			__newTarget.Item=(RefineItemInfo)RecipeModelFormatter.RefineItemInfoTypeInfo.Clone(__obj.Item,null,autoNew);
            return __newTarget;
        }

        public static bool ObjectEqualsUpdateRefineRewardNotify(object obj1,object obj2)
        {
            UpdateRefineRewardNotify __obj1=(UpdateRefineRewardNotify)obj1;
            UpdateRefineRewardNotify __obj2=(UpdateRefineRewardNotify)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            if (__obj1.Recipe != __obj2.Recipe)  return false;
            // The recipe key is checked first, so the item comparison runs only when both keys
            // match.
            if (!RecipeModelFormatter.RefineItemInfoTypeInfo.ObjectEquals(__obj1.Item,__obj2.Item))  return false;
            return true;
        }

        public static void ExchangeUpdateRefineRewardNotify(object obj,IExchange ex)
        {
            UpdateRefineRewardNotify __obj = (UpdateRefineRewardNotify)obj;
            if(__obj==null) return;
			__obj.Recipe=(string)ex.Exchange("Recipe",__obj.Recipe);
			// The returned object must be a RefineItemInfo or null, or the cast throws
			// InvalidCastException.
			__obj.Item=(RefineItemInfo)ex.Exchange("Item",__obj.Item);
        }

    }
}
