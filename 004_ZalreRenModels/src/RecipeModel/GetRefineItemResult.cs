/*
 * Holds one refine result: an inventory item, two integers and a recipe key. Static helpers read
 * it from named data nodes, write it back, copy it, compare it field by field and pass each field
 * through an exchange. The item always goes through the PlayerInventoryItem type info, while the
 * ints and the recipe key are handled directly. A field added or renamed here has to be changed in
 * all five helpers to keep them matching.
 */
namespace ZalreRen.Models.RecipeModel
{
    using Melvitor;
    using ZalreRen.Models.InventoryModels;

    public class GetRefineItemResult
    {
        public PlayerInventoryItem Item;
        public int Talent;
        public int Exp;
        public string RecipeId;
        /// <summary>
        /// Resolves RecipeId to a RecipeInfo through DataStorage; the as cast gives null when the
        /// stored object is not a RecipeInfo.
        /// </summary>
        public ZalreRen.Models.RecipeModel.RecipeInfo GetRecipeIdObject()
        {
            return Melvitor.DataStorage.GetObject(RecipeId, typeof(ZalreRen.Models.RecipeModel.RecipeInfo)) as ZalreRen.Models.RecipeModel.RecipeInfo;
        }

        /// <summary>
        /// Builds a fresh object and fills each field from the reader node of the same name; the
        /// item is delegated to its own type info.
        /// </summary>
        public static object ReadGetRefineItemResult(IDataReader reader)
        {
            GetRefineItemResult obj = new GetRefineItemResult();
            obj.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read((reader.Node("Item")));
            obj.Talent = ObjectType.ReadInt32(reader.Node("Talent"));
            obj.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
            obj.RecipeId = ObjectType.ReadString(reader.Node("RecipeId"));
            return obj;
        }

        public static void WriteGetRefineItemResult(IDataWriter writer, object value)
        {
            GetRefineItemResult obj = (GetRefineItemResult)value;
            // A null value writes no nodes at all and returns quietly.
            if (obj == null)
            {
                return;
            }

            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write((writer.Node("Item")), (obj.Item));
            ObjectType.WriteInt32(writer.Node("Talent"), obj.Talent);
            ObjectType.WriteInt32(writer.Node("Exp"), obj.Exp);
            ObjectType.WriteString(writer.Node("RecipeId"), obj.RecipeId);
        }

        /// <summary>
        /// With a null source, autoNew decides between a blank instance and null. Otherwise the
        /// given target is overwritten in place, or a new one is made if none is given. The item is
        /// cloned with a null target rather than into the target's existing item.
        /// </summary>
        public static object CloneGetRefineItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetRefineItemResult();
                }
                else
                {
                    return null;
                }
            }

            GetRefineItemResult obj1 = (GetRefineItemResult)source;
            GetRefineItemResult obj2 = target != null ? (GetRefineItemResult)target : new GetRefineItemResult();
            obj2.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone((obj1.Item), null, autoNew);
            obj2.Talent = obj1.Talent;
            obj2.Exp = obj1.Exp;
            obj2.RecipeId = obj1.RecipeId;
            return obj2;
        }

        public static bool ObjectEqualsGetRefineItemResult(object obj1, object obj2)
        {
            GetRefineItemResult v1 = (GetRefineItemResult)obj1;
            GetRefineItemResult v2 = (GetRefineItemResult)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((v1.Item), (v2.Item)))
                return false;
            if (!(v1.Talent == v2.Talent))
                return false;
            if (!(v1.Exp == v2.Exp))
                return false;
            if (v1.RecipeId != v2.RecipeId)
                return false;
            return true;
        }

        public static void ExchangeGetRefineItemResult(object obj, Melvitor.IExchange ex)
        {
            GetRefineItemResult v = (GetRefineItemResult)obj;
            if (v == null)
            {
                return;
            }

            v.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Item", v.Item);
            v.Talent = (int)ex.Exchange("Talent", v.Talent);
            v.Exp = (int)ex.Exchange("Exp", v.Exp);
            v.RecipeId = (string)ex.Exchange("RecipeId", v.RecipeId);
        }
    }
}
