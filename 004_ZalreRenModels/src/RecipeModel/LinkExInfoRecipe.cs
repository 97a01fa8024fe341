/*
 * Works like LinkExInfoMaterial but holds one string key naming a RecipeInfo. Static helpers read,
 * write, clone, compare and exchange it, and the class derives from the empty MaterialLinkExInfo
 * base.
 */
namespace ZalreRen.Models.RecipeModel
{
    using Melvitor;

    public class LinkExInfoRecipe : MaterialLinkExInfo
    {
        public string Recipe;
        /// <summary>
        /// Fetches the RecipeInfo stored under the Recipe key; the as cast turns an object of any
        /// other type into null.
        /// </summary>
        public ZalreRen.Models.RecipeModel.RecipeInfo GetRecipeObject()
        {
            return Melvitor.DataStorage.GetObject(Recipe, typeof(ZalreRen.Models.RecipeModel.RecipeInfo)) as ZalreRen.Models.RecipeModel.RecipeInfo;
        }

        public static object ReadLinkExInfoRecipe(IDataReader reader)
        {
            LinkExInfoRecipe obj = new LinkExInfoRecipe();
            obj.Recipe = ObjectType.ReadString(reader.Node("Recipe"));
            return obj;
        }

        public static void WriteLinkExInfoRecipe(IDataWriter writer, object value)
        {
            // Writing a null value emits nothing, so no Recipe node appears.
            LinkExInfoRecipe obj = (LinkExInfoRecipe)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Recipe"), obj.Recipe);
        }

        /// <summary>
        /// A null source gives a new blank link only when autoNew is true. Copying the string
        /// reference is a full copy, since strings cannot be changed in place.
        /// </summary>
        public static object CloneLinkExInfoRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new LinkExInfoRecipe();
                }
                else
                {
                    return null;
                }
            }

            LinkExInfoRecipe obj1 = (LinkExInfoRecipe)source;
            LinkExInfoRecipe obj2 = target != null ? (LinkExInfoRecipe)target : new LinkExInfoRecipe();
            obj2.Recipe = obj1.Recipe;
            return obj2;
        }

        public static bool ObjectEqualsLinkExInfoRecipe(object obj1, object obj2)
        {
            LinkExInfoRecipe v1 = (LinkExInfoRecipe)obj1;
            LinkExInfoRecipe v2 = (LinkExInfoRecipe)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            // Keys are compared by content, not by reference.
            if (v1.Recipe != v2.Recipe)
                return false;
            return true;
        }

        public static void ExchangeLinkExInfoRecipe(object obj, Melvitor.IExchange ex)
        {
            LinkExInfoRecipe v = (LinkExInfoRecipe)obj;
            if (v == null)
            {
                return;
            }

            // The value handed back by the exchange replaces Recipe after a cast to string.
            v.Recipe = (string)ex.Exchange("Recipe", v.Recipe);
        }
    }
}
