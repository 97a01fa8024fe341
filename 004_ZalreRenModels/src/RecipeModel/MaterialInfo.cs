/*
 * Groups an item key, an ItemType value, an integer Value and a recipe key. Static helpers read,
 * write, clone, compare and exchange these four fields. All four are strings, an int or an enum,
 * so cloning copies them directly with no nested type info. Field names double as node names,
 * including the lowercase itemType and recipe.
 */
namespace ZalreRen.Models.RecipeModel
{
    using Melvitor;
    using ZalreRen.Models.InventoryModels;

    public class MaterialInfo
    {
        public string ItemExId;
        public ZalreRen.Models.InventoryModels.ItemType itemType;
        public int Value;
        public string recipe;
        /// <summary>
        /// Resolves the recipe key through DataStorage; a stored object that is not a RecipeInfo
        /// comes back as null because of the as cast.
        /// </summary>
        public ZalreRen.Models.RecipeModel.RecipeInfo GetrecipeObject()
        {
            return Melvitor.DataStorage.GetObject(recipe, typeof(ZalreRen.Models.RecipeModel.RecipeInfo)) as ZalreRen.Models.RecipeModel.RecipeInfo;
        }

        public static object ReadMaterialInfo(IDataReader reader)
        {
            MaterialInfo obj = new MaterialInfo();
            obj.ItemExId = ObjectType.ReadString(reader.Node("ItemExId"));
            // The enum is read with its type passed in, and the boxed result is cast back to
            // ItemType.
            obj.itemType = (ZalreRen.Models.InventoryModels.ItemType)ObjectType.ReadEnum(reader.Node("itemType"), typeof(ZalreRen.Models.InventoryModels.ItemType));
            obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
            obj.recipe = ObjectType.ReadString(reader.Node("recipe"));
            return obj;
        }

        public static void WriteMaterialInfo(IDataWriter writer, object value)
        {
            MaterialInfo obj = (MaterialInfo)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("ItemExId"), obj.ItemExId);
            ObjectType.WriteEnum(writer.Node("itemType"), (obj.itemType));
            ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
            ObjectType.WriteString(writer.Node("recipe"), obj.recipe);
        }

        /// <summary>
        /// A null source yields a new empty MaterialInfo only if autoNew is true, else null; with a
        /// target supplied, its four fields are overwritten in place.
        /// </summary>
        public static object CloneMaterialInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MaterialInfo();
                }
                else
                {
                    return null;
                }
            }

            MaterialInfo obj1 = (MaterialInfo)source;
            MaterialInfo obj2 = target != null ? (MaterialInfo)target : new MaterialInfo();
            obj2.ItemExId = obj1.ItemExId;
            obj2.itemType = obj1.itemType;
            obj2.Value = obj1.Value;
            obj2.recipe = obj1.recipe;
            return obj2;
        }

        public static bool ObjectEqualsMaterialInfo(object obj1, object obj2)
        {
            MaterialInfo v1 = (MaterialInfo)obj1;
            MaterialInfo v2 = (MaterialInfo)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            // Comparison stops at the first differing field; strings compare by content and the
            // enum by its underlying value.
            if (v1.ItemExId != v2.ItemExId)
                return false;
            if (!(v1.itemType == v2.itemType))
                return false;
            if (!(v1.Value == v2.Value))
                return false;
            if (v1.recipe != v2.recipe)
                return false;
            return true;
        }

        public static void ExchangeMaterialInfo(object obj, Melvitor.IExchange ex)
        {
            MaterialInfo v = (MaterialInfo)obj;
            if (v == null)
            {
                return;
            }

            v.ItemExId = (string)ex.Exchange("ItemExId", v.ItemExId);
            // The returned object is unboxed to ItemType, so it must hold a value of that enum
            // type or its underlying integer type.
            v.itemType = (ZalreRen.Models.InventoryModels.ItemType)ex.Exchange("itemType", v.itemType);
            v.Value = (int)ex.Exchange("Value", v.Value);
            v.recipe = (string)ex.Exchange("recipe", v.recipe);
        }
    }
}
